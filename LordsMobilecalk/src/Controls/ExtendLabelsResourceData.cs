/*
 * Adds three title labels (type, piece count, piece points) to the base's nine resource labels,
 * built with the same caller-supplied factory, and resets the two numeric ones together with the
 * base's labels. One of the creation methods must run before SetDataZero, or the labels it writes
 * are still null.
 */
using System;
using Xamarin.Forms;

namespace LordsMobile_calk.Controls
{
    class ExtendLabelsResourceData: UsualyLabelsResourceData
    {
        public override void CreateDefaultTitleLabels(Func<string, Label> actionCreateLabel)
        {
            // The base call fills the nine resource labels first, so both overloads leave all
            // twelve labels set.
            base.CreateDefaultTitleLabels(actionCreateLabel);
            NameLBL = actionCreateLabel.Invoke(UserData.LanguageApp.Controls.Page_Text_ParametrsType);
            CountEntityLBL = actionCreateLabel.Invoke(UserData.LanguageApp.Controls.Page_Text_ParametrsCountPieces);
            PointsLBL = actionCreateLabel.Invoke(UserData.LanguageApp.Controls.Page_Text_ParametrsPointsPieces);
        }

        public override void CreateDefaultTitleLabels(Func<string, int, Label> actionCreateLabel, int textSize)
        {
            base.CreateDefaultTitleLabels(actionCreateLabel, textSize);
            NameLBL = actionCreateLabel.Invoke(UserData.LanguageApp.Controls.Page_Text_ParametrsType, textSize);
            CountEntityLBL = actionCreateLabel.Invoke(UserData.LanguageApp.Controls.Page_Text_ParametrsCountPieces, textSize);
            PointsLBL = actionCreateLabel.Invoke(UserData.LanguageApp.Controls.Page_Text_ParametrsPointsPieces, textSize);
        }

        public Label NameLBL { set; get; }
        public Label CountEntityLBL { set; get; }
        public Label PointsLBL { set; get; }

        public override void SetDataZero()
        {
            base.SetDataZero();
            // NameLBL is left as it is, because it holds a type title rather than a number.
            CountEntityLBL.Text = "0";
            PointsLBL.Text = "0";
        }
    }
}

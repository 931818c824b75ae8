/*
 * Holds one Label for each of nine resources, each made by a factory the caller supplies from that
 * resource's name in the current language. The caller chooses the overload: with the one-argument
 * factory the factory decides the size, and with the two-argument one it receives a text size. One
 * of the creation methods must run before SetDataZero, which writes "0" into all nine labels and
 * would throw on a null label. All three methods are virtual, so a subclass can extend them after
 * calling the base.
 */
using System;
using Xamarin.Forms;

namespace LordsMobile_calk.Controls
{
    class UsualyLabelsResourceData
    {
        /// <summary>
        /// Each text is read from UserData.LanguageApp when this runs, so labels made before a
        /// language change keep the old text until the method is called again.
        /// </summary>
        public virtual void CreateDefaultTitleLabels(Func<string,Label> actionCreateLabel)
        {
            Res_eatLBL = actionCreateLabel.Invoke(UserData.LanguageApp.Controls.Page_Text_NameResources_Eat);
            Res_stoneLBL = actionCreateLabel.Invoke(UserData.LanguageApp.Controls.Page_Text_NameResources_Stone);
            Res_woodLBL = actionCreateLabel.Invoke(UserData.LanguageApp.Controls.Page_Text_NameResources_Wood);
            Res_oreLBL = actionCreateLabel.Invoke(UserData.LanguageApp.Controls.Page_Text_NameResources_Ore);
            Res_goldLBL = actionCreateLabel.Invoke(UserData.LanguageApp.Controls.Page_Text_NameResources_Gold);
            Res_timeLBL = actionCreateLabel.Invoke(UserData.LanguageApp.Controls.Page_Text_NameResources_Time);
            Res_powerLBL = actionCreateLabel.Invoke(UserData.LanguageApp.Controls.Page_Text_NameResources_Power);
            Res_animaLBL = actionCreateLabel.Invoke(UserData.LanguageApp.Controls.Page_Text_NameResources_Anima);
            Res_booksLBL = actionCreateLabel.Invoke(UserData.LanguageApp.Controls.Page_Text_NameResources_Books);
        }

        /// <summary>
        /// Creates the same nine labels in the same order, and passes textSize unchanged to every
        /// factory call.
        /// </summary>
        public virtual void CreateDefaultTitleLabels(Func<string,int, Label> actionCreateLabel, int textSize)
        {
            Res_eatLBL = actionCreateLabel.Invoke(UserData.LanguageApp.Controls.Page_Text_NameResources_Eat, textSize);
            Res_stoneLBL = actionCreateLabel.Invoke(UserData.LanguageApp.Controls.Page_Text_NameResources_Stone, textSize);
            Res_woodLBL = actionCreateLabel.Invoke(UserData.LanguageApp.Controls.Page_Text_NameResources_Wood, textSize);
            Res_oreLBL = actionCreateLabel.Invoke(UserData.LanguageApp.Controls.Page_Text_NameResources_Ore, textSize);
            Res_goldLBL = actionCreateLabel.Invoke(UserData.LanguageApp.Controls.Page_Text_NameResources_Gold, textSize);
            Res_timeLBL = actionCreateLabel.Invoke(UserData.LanguageApp.Controls.Page_Text_NameResources_Time, textSize);
            Res_powerLBL = actionCreateLabel.Invoke(UserData.LanguageApp.Controls.Page_Text_NameResources_Power, textSize);
            Res_animaLBL = actionCreateLabel.Invoke(UserData.LanguageApp.Controls.Page_Text_NameResources_Anima, textSize);
            Res_booksLBL = actionCreateLabel.Invoke(UserData.LanguageApp.Controls.Page_Text_NameResources_Books, textSize);
        }

        public Label Res_eatLBL { set; get; }
        public Label Res_stoneLBL { set; get; }
        public Label Res_woodLBL { set; get; }
        public Label Res_oreLBL { set; get; }
        public Label Res_goldLBL { set; get; }
        public Label Res_timeLBL { set; get; }
        public Label Res_powerLBL { set; get; }
        public Label Res_animaLBL { set; get; }
        public Label Res_booksLBL { set; get; }

        /// <summary>
        /// Only Text changes here; the Label objects, and wherever the caller has placed them, stay
        /// as they are.
        /// </summary>
        public virtual void SetDataZero()
        {
            Res_eatLBL.Text = "0";
            Res_stoneLBL.Text = "0";
            Res_woodLBL.Text = "0";
            Res_oreLBL.Text = "0";
            Res_goldLBL.Text = "0";
            Res_timeLBL.Text = "0";
            Res_powerLBL.Text = "0";
            Res_animaLBL.Text = "0";
            Res_booksLBL.Text = "0";
        }
    }
}

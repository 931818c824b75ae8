/*
 * Research line that adds labels for the current level and a level difference, plus add and remove
 * ButtonRefResearch buttons; all four stay null until assigned.
 */
using Xamarin.Forms;

namespace LordsMobile_calk.Controls
{
    class LineUpgradeResearch : LineResearchData
    {
        public Xamarin.Forms.Label LabelCurrentLVL
        {
            set;
            get;
        }

        public Xamarin.Forms.Label LabelDifferenceLVL
        {
            set;
            get;
        }

        public ButtonRefResearch Button_AddLVL
        {
            set;
            get;
        }

        public ButtonRefResearch Button_RemoveLVL
        {
            set;
            get;
        }
    }
}

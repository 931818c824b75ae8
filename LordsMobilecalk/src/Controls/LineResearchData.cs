/*
 * Extends LineResearch with three Label properties for the next research's name, time and power;
 * each stays null until assigned.
 */
namespace LordsMobile_calk.Controls
{
    class LineResearchData : LineResearch
    {
        public Xamarin.Forms.Label LabelData_NameNextResearch
        {
            set;
            get;
        }

        public Xamarin.Forms.Label LabelData_TimeNextResearch
        {
            set;
            get;
        }

        public Xamarin.Forms.Label LabelData_PowerNextResearch
        {
            set;
            get;
        }
    }
}

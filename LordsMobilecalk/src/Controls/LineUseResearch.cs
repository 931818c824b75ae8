/*
 * Research line that adds a ButtonRefUseResearch delete button to the three inherited
 * next-research labels.
 */
using Xamarin.Forms;

namespace LordsMobile_calk.Controls
{
    class LineUseResearch : LineResearchData
    {
        public ButtonRefUseResearch Btn_DeleteUseResearch
        {
            set;
            get;
        }
    }
}

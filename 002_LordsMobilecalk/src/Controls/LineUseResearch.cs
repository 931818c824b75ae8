using Xamarin.Forms;

namespace Controls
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

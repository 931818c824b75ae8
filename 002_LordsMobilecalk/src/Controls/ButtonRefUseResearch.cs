using Xamarin.Forms;

namespace Controls
{
    class ButtonRefUseResearch : ButtonRefResearch
    {
        public int CurrentLVLResearch
        {
            get;
            set;
        }
    }
}

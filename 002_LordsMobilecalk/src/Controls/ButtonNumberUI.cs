using Xamarin.Forms;

namespace Controls
{
    class ButtonNumberUI : Button
    {
        public int NumberUI
        {
            set;
            get;
        }
    }
}

using Xamarin.Forms;

namespace Controls
{
    class ButtonRefResearch : Button
    {
        public string NameCategoryResearch
        {
            set;
            get;
        }

        public string NameResearch
        {
            set;
            get;
        }
    }
}

using Xamarin.Forms;

namespace Controls
{
    class ImageRefResearch : Image
    {
        public string NameCategoryResearch
        {
            set;
            get;
        }
    }
}

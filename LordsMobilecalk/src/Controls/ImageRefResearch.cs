/*
 * Image that stores a research category name as a string property.
 */
using Xamarin.Forms;

namespace LordsMobile_calk.Controls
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

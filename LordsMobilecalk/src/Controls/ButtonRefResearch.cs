/*
 * Button that stores a research category name and a research name as plain strings.
 */
using Xamarin.Forms;

namespace LordsMobile_calk.Controls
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

using System;
using Xamarin.Forms;

namespace Controls
{
    class ImageCategoryEvent : Image, INavigationContol
    {
        public Enum IdEvent
        {
            set;
            get;
        }
    }
}

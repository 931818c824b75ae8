/*
 * Image counterpart of ButtonCategoryEvent, carrying an enum IdEvent to satisfy INavigationContol.
 */
using System;
using Xamarin.Forms;

namespace LordsMobile_calk.Controls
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

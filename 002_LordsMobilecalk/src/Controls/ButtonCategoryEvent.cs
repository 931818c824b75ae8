using System;
using Xamarin.Forms;

namespace Controls
{
    class ButtonCategoryEvent : Button, INavigationContol
    {
        public Enum IdEvent
        {
            set;
            get;
        }
    }
}

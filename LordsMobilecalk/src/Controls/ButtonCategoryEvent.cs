/*
 * Button that carries an enum IdEvent, which satisfies INavigationContol.
 */
using System;
using Xamarin.Forms;

namespace LordsMobile_calk.Controls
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

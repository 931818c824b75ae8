/*
 * Button that keeps references to an EntryRefButtonAccelerate and a StackLayout, both of which
 * outside code assigns and reads.
 */
using Xamarin.Forms;

namespace LordsMobile_calk.Controls
{
    class ButtonDelete_LineEntryAccelerate : Button
    {
        public EntryRefButtonAccelerate EntryAccelerate
        {
            set;get;
        }

        public StackLayout CurrentLineAccelerate
        {
            set;
            get;
        }
    }
}

/*
 * Entry that keeps a reference back to a ButtonAccelerate, which outside code assigns and reads.
 */
using Xamarin.Forms;

namespace LordsMobile_calk.Controls
{
    class EntryRefButtonAccelerate : Entry
    {
        public ButtonAccelerate ReferenceButtonParent
        {
            set;
            get;
        }
    }
}

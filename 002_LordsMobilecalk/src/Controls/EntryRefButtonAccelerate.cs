using Xamarin.Forms;

namespace Controls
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

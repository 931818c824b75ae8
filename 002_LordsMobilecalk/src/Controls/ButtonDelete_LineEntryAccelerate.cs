using Xamarin.Forms;

namespace Controls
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

using Xamarin.Forms;

namespace Controls
{
    class LineResearch : StackLayout
    {
        public LineResearch() : base()
        {
        }
    }
}

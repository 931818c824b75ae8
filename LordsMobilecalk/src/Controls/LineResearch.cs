/*
 * StackLayout subclass that adds no members and serves as the base of the research line types.
 */
using Xamarin.Forms;

namespace LordsMobile_calk.Controls
{
    class LineResearch : StackLayout
    {
        public LineResearch() : base()
        {
        }
    }
}

/*
 * Extends ButtonRefResearch with an integer CurrentLVLResearch next to its two inherited name
 * strings.
 */
using Xamarin.Forms;

namespace LordsMobile_calk.Controls
{
    class ButtonRefUseResearch : ButtonRefResearch
    {
        public int CurrentLVLResearch
        {
            get;
            set;
        }
    }
}

/*
 * Button subclass that carries an integer NumberUI alongside its normal Button behaviour.
 */
using Xamarin.Forms;

namespace LordsMobile_calk.Controls
{
    class ButtonNumberUI : Button
    {
        public int NumberUI
        {
            set;
            get;
        }
    }
}

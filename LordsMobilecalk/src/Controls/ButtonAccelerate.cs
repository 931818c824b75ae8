/*
 * Button that keeps a duration in whole seconds, set from a days:hours:minutes:seconds string and
 * read through GetTime, alongside a name, a label reference and a click count.
 */
using System;
using Xamarin.Forms;

namespace LordsMobile_calk.Controls
{
    class ButtonAccelerate : Button
    {
        private uint _seconds;

        public uint GetTime
        {
            get
            {
                return _seconds;
            }
        }

        public string SetTime
        {
            set
            {
                string[] valSplits = value.Split(':');

                uint valDays = uint.Parse(valSplits[0]);
                uint valHours = uint.Parse(valSplits[1]);

                uint valMinutes = uint.Parse(valSplits[2]);
                uint valSeconds = uint.Parse(valSplits[3]);

                // Folds the parts into seconds: "1:02:03:04" gives ((1*24+2)*60+3)*60+4 = 93784.
                // Fewer than four parts throws, and parts after the fourth are ignored.
                _seconds = ((((((valDays) * 24) + valHours) * 60) + valMinutes) * 60) + valSeconds;
            }
        }

        public string NameTime
        {
            set;get;
        }

        public Label LBLCountCreate
        {
            set;
            get;
        }

        public int CountClick
        {
            set;
            get;
        }
    }
}

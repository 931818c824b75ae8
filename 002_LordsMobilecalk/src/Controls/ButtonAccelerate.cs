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

                uint valHour = uint.Parse(valSplits[0]);
                uint valMinute = uint.Parse(valSplits[1]);

                uint valSeconds = uint.Parse(valSplits[2]);
                uint valMiliseconds = uint.Parse(valSplits[3]);

                _seconds = ((((((valHour) * 24) + valMinute) * 60) + valSeconds) * 60) + valMiliseconds;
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

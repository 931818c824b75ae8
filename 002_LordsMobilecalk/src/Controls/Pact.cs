using System;
using Xamarin.Forms;

namespace LordsMobile_calk.Controls
{
    class Pact
    {
        private uint _seconds;

        public string Name
        {
            set;get;
        }

        public uint Res_eat
        {
            set;
            get;
        }

        public uint Res_stone
        {
            set;
            get;
        }

        public uint Res_wood
        {
            set;
            get;
        }

        public uint Res_ore
        {
            set;
            get;
        }

        public uint Res_gold
        {
            set;
            get;
        }

        public uint Res_anima
        {
            set;
            get;
        }

        public float CostReduction
        {
            set;
            get;
        }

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

        public uint Points { set; get; }

        public ExtendLabelsResourceData LabelsResourceShowing
        {
            set;
            get;
        }
    }
}

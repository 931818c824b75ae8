/*
 * Plain data object for a pact: a name, six uint resource amounts, a float cost reduction, a point
 * count, a duration in seconds and an ExtendLabelsResourceData reference. The duration is written
 * as a days:hours:minutes:seconds string and read back as a number of seconds.
 */
using System;
using Xamarin.Forms;

namespace LordsMobile_calk.Controls
{
    class Pact
    {
        /// <summary>
        /// Only SetTime writes this, so it stays 0 until a time is set.
        /// </summary>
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

                uint valDays = uint.Parse(valSplits[0]);
                uint valHours = uint.Parse(valSplits[1]);

                uint valMinutes = uint.Parse(valSplits[2]);
                uint valSeconds = uint.Parse(valSplits[3]);

                // Uses the same folding as ButtonAccelerate: "0:01:30:00" gives
                // ((0*24+1)*60+30)*60+0 = 5400. Fewer than four parts throws, and a non-numeric
                // part makes uint.Parse throw.
                _seconds = ((((((valDays) * 24) + valHours) * 60) + valMinutes) * 60) + valSeconds;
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

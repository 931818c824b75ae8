/*
 * Data model for one research: its name, description, maximum level and one LVL entry per level.
 * Each LVL records the resource, power and time figures, plus two dictionaries of minimum levels
 * keyed by name.
 */
using LordsMobile_calk.settings;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Xamarin.Forms;

namespace LordsMobile_calk
{
    public class Research
    {
        /// <summary>
        /// Name in english variant
        /// </summary>
        public string Name { get; set; }
        public string Description { get; set; }

        public int Max_lvl { get; set; }
        /// <summary>
        /// Indexed by zero-based level. ItemResearchPage reads lvl[lvl] for the level after the
        /// current one and shows Max_lvl beside it.
        /// </summary>
        public LVL[] lvl { get; set; }

        public int BiginLVLResearch { get; set; }
        public int CurrentLVLResearch { get; set; }
    }

    public class LVL
    {
        private string resultResearch;
        /// <summary>
        /// Write-only: the assigned value is kept in the private field but cannot be read back
        /// through this property.
        /// </summary>
        public string ResultResearch { set { resultResearch = value; } }
        public uint Res_eat { get; set; }
        public uint Res_stone { get; set; }
        public uint Res_wood { get; set; }
        public uint Res_ore { get; set; }
        public uint Res_gold { get; set; }
        public uint Res_power { get; set; }

        public uint Res_time { get; set; }

        public uint Res_anima { get; set; }
        public uint Res_book { get; set; }

        public Dictionary<string, int> MinBuildLVL { get; set; }
        public Dictionary<string, int> MinResearchLVL { get; set; }
    }
}

/*
 * Process-wide static settings: the chosen language, a research speed multiplier starting at 1, an
 * academy level starting at 0, and a total per resource.
 */
using System.Collections.Generic;

namespace LordsMobile_calk
{
    public static class UserData
    {
        //configs
        public static LocalizationLanguage.Language.NameLanguage CurrentLanguageApp { get; set; }
        public static LocalizationLanguage.Language LanguageApp { get; set; }

        public static float SpeedResearch { get; set; } = 1;
        public static int AcademyLVL { get; set; } = 0;
        /// <summary>
        /// Keys here are bare names such as "eat", unlike the "res_" prefixed label keys, and every
        /// total starts at zero.
        /// </summary>
        public static Dictionary<string, uint> ResearchResourse = new Dictionary<string, uint>
        {
            {"eat", 0},
            {"stone", 0},
            {"wood", 0},
            {"ore", 0},
            {"gold", 0},
            {"power", 0},
            {"time", 0},
            {"book", 0},
            {"anima", 0}
        };
    }
}

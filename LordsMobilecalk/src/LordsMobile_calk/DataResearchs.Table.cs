/*
 * Builds the research table the calculator works on: categories keyed by name, each holding
 * researches keyed by name, and each research carrying an array of per-level costs and
 * prerequisites. Two static dictionaries map category keys and building keys to display text.
 * GetDataResearchs builds a new table on every call and passes it through
 * UpdateLanguageTextResearch before returning it. Keys link the parts: MinBuildLVL keys name
 * buildings from _descriptionBuildings, MinResearchLVL keys name researches from any category, and
 * the saved-state code in OtherMethods looks researches up by category key and research key.
 */
using System.Collections.Generic;

namespace LordsMobile_calk
{
    static partial class DataResearchs
    {
        /// <summary>
        /// Maps each category key to its display text. The three category keys the table fills
        /// (economic, arm, protection) all appear here, alongside keys for categories the table
        /// does not fill.
        /// </summary>
        public static Dictionary<string, string> _descriptionCategoryResearch = new Dictionary<string, string> {
            { "arm", "Войска" },
            { "battleMiracles", "Битва за чудеса" },
            { "commandArm", "Командование армией" },
            { "economic", "Экономика" },
            { "familiars", "Фамильяры" },
            { "huntMonsters", "Охота на монстров" },
            { "militaryDomination", "Военное доминирование" },
            { "protection", "Защита" },
            { "sigils", "Сигилы" },
            { "updateArm", "Улучшение Армии" },
            { "updateProtection", "Улучшение Защиты" },
            { "битва фамильяров", "Битва фамильяров" }
        };

        /// <summary>
        /// Maps building keys to display text; "academy" is the only building that any MinBuildLVL
        /// in the table refers to.
        /// </summary>
        public static Dictionary<string, string> _descriptionBuildings = new Dictionary<string, string>
        {
            { "academy", "Академия" }
        };

        /// <summary>
        /// Each call allocates new dictionaries, Research objects and LVL arrays, so a caller that
        /// changes levels on its copy does not affect the table another call returns. In every
        /// research here, Max_lvl equals the length of its lvl array and the inner key equals
        /// Research.Name; keep both true when adding entries. Prerequisites can cross categories:
        /// infantryAttack level 1 needs foodProduction at 2. MinResearchLVL is an empty dictionary,
        /// never null, when there is none. Worked example: raising foodProduction from level 1 to 3
        /// takes lvl[1] then lvl[2], costing 200000 and then 300000 Res_eat, with academy at 2 and
        /// then 4.
        /// </summary>
        public static Dictionary<string, Dictionary<string, Research>> GetDataResearchs()
        {
            // a sample of the game's table: lvl[i] is the cost and the requirements of going from
            // level i to i + 1
            Dictionary<string, Dictionary<string, Research>> dataResearchs = new Dictionary<string, Dictionary<string, Research>>
            {
                { "economic", new Dictionary<string, Research>
                {
                    { "foodProduction", new Research { Name = "foodProduction", Description = "Производство еды", Max_lvl = 4, lvl = new LVL[]
                        {
                            new LVL { Res_eat = 100000, Res_stone = 200000, Res_wood = 300000, Res_ore = 400000, Res_gold = 500000, Res_power = 600000, Res_time = 600, Res_book = 1, Res_anima = 700000, MinBuildLVL = new Dictionary<string, int> { { "academy", 1 } }, MinResearchLVL = new Dictionary<string, int>() },
                            new LVL { Res_eat = 200000, Res_stone = 400000, Res_wood = 600000, Res_ore = 800000, Res_gold = 1000000, Res_power = 1200000, Res_time = 2400, Res_book = 2, Res_anima = 1400000, MinBuildLVL = new Dictionary<string, int> { { "academy", 2 } }, MinResearchLVL = new Dictionary<string, int>() },
                            new LVL { Res_eat = 300000, Res_stone = 600000, Res_wood = 900000, Res_ore = 1200000, Res_gold = 1500000, Res_power = 1800000, Res_time = 5400, Res_book = 3, Res_anima = 2100000, MinBuildLVL = new Dictionary<string, int> { { "academy", 4 } }, MinResearchLVL = new Dictionary<string, int>() },
                            new LVL { Res_eat = 400000, Res_stone = 800000, Res_wood = 1200000, Res_ore = 1600000, Res_gold = 2000000, Res_power = 2400000, Res_time = 9600, Res_book = 4, Res_anima = 2800000, MinBuildLVL = new Dictionary<string, int> { { "academy", 6 } }, MinResearchLVL = new Dictionary<string, int>() }
                        } } },
                    { "stoneProduction", new Research { Name = "stoneProduction", Description = "Добыча камня", Max_lvl = 3, lvl = new LVL[]
                        {
                            new LVL { Res_eat = 120000, Res_stone = 240000, Res_wood = 360000, Res_ore = 480000, Res_gold = 600000, Res_power = 720000, Res_time = 600, Res_book = 1, Res_anima = 700000, MinBuildLVL = new Dictionary<string, int> { { "academy", 1 } }, MinResearchLVL = new Dictionary<string, int> { { "foodProduction", 1 } } },
                            new LVL { Res_eat = 240000, Res_stone = 480000, Res_wood = 720000, Res_ore = 960000, Res_gold = 1200000, Res_power = 1440000, Res_time = 2400, Res_book = 2, Res_anima = 1400000, MinBuildLVL = new Dictionary<string, int> { { "academy", 3 } }, MinResearchLVL = new Dictionary<string, int>() },
                            new LVL { Res_eat = 360000, Res_stone = 720000, Res_wood = 1080000, Res_ore = 1440000, Res_gold = 1800000, Res_power = 2160000, Res_time = 5400, Res_book = 3, Res_anima = 2100000, MinBuildLVL = new Dictionary<string, int> { { "academy", 5 } }, MinResearchLVL = new Dictionary<string, int>() }
                        } } }
                } },
                { "arm", new Dictionary<string, Research>
                {
                    { "infantryAttack", new Research { Name = "infantryAttack", Description = "Атака пехоты", Max_lvl = 5, lvl = new LVL[]
                        {
                            new LVL { Res_eat = 200000, Res_stone = 400000, Res_wood = 600000, Res_ore = 800000, Res_gold = 1000000, Res_power = 1200000, Res_time = 600, Res_book = 1, Res_anima = 1400000, MinBuildLVL = new Dictionary<string, int> { { "academy", 2 } }, MinResearchLVL = new Dictionary<string, int> { { "foodProduction", 2 } } },
                            new LVL { Res_eat = 400000, Res_stone = 800000, Res_wood = 1200000, Res_ore = 1600000, Res_gold = 2000000, Res_power = 2400000, Res_time = 2400, Res_book = 2, Res_anima = 2800000, MinBuildLVL = new Dictionary<string, int> { { "academy", 3 } }, MinResearchLVL = new Dictionary<string, int>() },
                            new LVL { Res_eat = 600000, Res_stone = 1200000, Res_wood = 1800000, Res_ore = 2400000, Res_gold = 3000000, Res_power = 3600000, Res_time = 5400, Res_book = 3, Res_anima = 4200000, MinBuildLVL = new Dictionary<string, int> { { "academy", 4 } }, MinResearchLVL = new Dictionary<string, int>() },
                            new LVL { Res_eat = 800000, Res_stone = 1600000, Res_wood = 2400000, Res_ore = 3200000, Res_gold = 4000000, Res_power = 4800000, Res_time = 9600, Res_book = 4, Res_anima = 5600000, MinBuildLVL = new Dictionary<string, int> { { "academy", 5 } }, MinResearchLVL = new Dictionary<string, int>() },
                            new LVL { Res_eat = 1000000, Res_stone = 2000000, Res_wood = 3000000, Res_ore = 4000000, Res_gold = 5000000, Res_power = 6000000, Res_time = 15000, Res_book = 5, Res_anima = 7000000, MinBuildLVL = new Dictionary<string, int> { { "academy", 6 } }, MinResearchLVL = new Dictionary<string, int>() }
                        } } },
                    { "infantryHealth", new Research { Name = "infantryHealth", Description = "Здоровье пехоты", Max_lvl = 3, lvl = new LVL[]
                        {
                            new LVL { Res_eat = 220000, Res_stone = 440000, Res_wood = 660000, Res_ore = 880000, Res_gold = 1100000, Res_power = 1320000, Res_time = 600, Res_book = 1, Res_anima = 1400000, MinBuildLVL = new Dictionary<string, int> { { "academy", 2 } }, MinResearchLVL = new Dictionary<string, int> { { "infantryAttack", 1 } } },
                            new LVL { Res_eat = 440000, Res_stone = 880000, Res_wood = 1320000, Res_ore = 1760000, Res_gold = 0, Res_power = 2640000, Res_time = 2400, Res_book = 2, Res_anima = 2800000, MinBuildLVL = new Dictionary<string, int> { { "academy", 4 } }, MinResearchLVL = new Dictionary<string, int>() },
                            new LVL { Res_eat = 660000, Res_stone = 1320000, Res_wood = 1980000, Res_ore = 2640000, Res_gold = 3300000, Res_power = 3960000, Res_time = 5400, Res_book = 3, Res_anima = 4200000, MinBuildLVL = new Dictionary<string, int> { { "academy", 6 } }, MinResearchLVL = new Dictionary<string, int>() }
                        } } }
                } },
                { "protection", new Dictionary<string, Research>
                {
                    { "wallDefense", new Research { Name = "wallDefense", Description = "Оборона стены", Max_lvl = 3, lvl = new LVL[]
                        {
                            new LVL { Res_eat = 150000, Res_stone = 300000, Res_wood = 450000, Res_ore = 600000, Res_gold = 750000, Res_power = 900000, Res_time = 600, Res_book = 1, Res_anima = 700000, MinBuildLVL = new Dictionary<string, int> { { "academy", 1 } }, MinResearchLVL = new Dictionary<string, int>() },
                            new LVL { Res_eat = 300000, Res_stone = 600000, Res_wood = 900000, Res_ore = 1200000, Res_gold = 1500000, Res_power = 1800000, Res_time = 2400, Res_book = 2, Res_anima = 2100000, MinBuildLVL = new Dictionary<string, int> { { "academy", 2 } }, MinResearchLVL = new Dictionary<string, int>() },
                            new LVL { Res_eat = 450000, Res_stone = 900000, Res_wood = 1350000, Res_ore = 1800000, Res_gold = 2250000, Res_power = 2700000, Res_time = 5400, Res_book = 3, Res_anima = 2800000, MinBuildLVL = new Dictionary<string, int> { { "academy", 3 } }, MinResearchLVL = new Dictionary<string, int>() }
                        } } },
                    { "trapAttack", new Research { Name = "trapAttack", Description = "Атака ловушек", Max_lvl = 3, lvl = new LVL[]
                        {
                            new LVL { Res_eat = 160000, Res_stone = 320000, Res_wood = 480000, Res_ore = 640000, Res_gold = 800000, Res_power = 960000, Res_time = 600, Res_book = 1, Res_anima = 700000, MinBuildLVL = new Dictionary<string, int> { { "academy", 1 } }, MinResearchLVL = new Dictionary<string, int>() },
                            new LVL { Res_eat = 320000, Res_stone = 640000, Res_wood = 960000, Res_ore = 1280000, Res_gold = 1600000, Res_power = 1920000, Res_time = 2400, Res_book = 2, Res_anima = 2100000, MinBuildLVL = new Dictionary<string, int> { { "academy", 2 } }, MinResearchLVL = new Dictionary<string, int> { { "wallDefense", 2 } } },
                            new LVL { Res_eat = 480000, Res_stone = 960000, Res_wood = 1440000, Res_ore = 1920000, Res_gold = 2400000, Res_power = 2880000, Res_time = 5400, Res_book = 3, Res_anima = 2800000, MinBuildLVL = new Dictionary<string, int> { { "academy", 3 } }, MinResearchLVL = new Dictionary<string, int>() }
                        } } }
                } }
            };

            // The table is passed by ref, so the call can replace the whole object as well as edit
            // its entries; the caller gets whatever it leaves in dataResearchs. It runs after
            // every entry is built, so any text it writes takes the place of the Description
            // literals above.
            UpdateLanguageTextResearch(ref dataResearchs);

            // Returns the fresh table. DeserializeListResearchData fills saved levels into a table
            // like this one, and every category:research pair in the saved text must exist in it,
            // or that lookup throws KeyNotFoundException.
            return dataResearchs;
        }
    }

}

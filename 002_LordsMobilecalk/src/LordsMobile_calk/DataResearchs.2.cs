using System.Collections.Generic;

namespace LordsMobile_calk
{
    static partial class DataResearchs
    {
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

        public static Dictionary<string, string> _descriptionBuildings = new Dictionary<string, string>
        {
            { "academy", "Академия" }
        };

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
                            new LVL { Res_eat = 1000, Res_stone = 1000, Res_wood = 1000, Res_ore = 500, Res_gold = 200, Res_power = 10, Res_time = 600, Res_book = 1, Res_anima = 1, MinBuildLVL = new Dictionary<string, int> { { "academy", 1 } }, MinResearchLVL = new Dictionary<string, int>() },
                            new LVL { Res_eat = 2000, Res_stone = 2000, Res_wood = 2000, Res_ore = 1000, Res_gold = 400, Res_power = 20, Res_time = 2400, Res_book = 2, Res_anima = 2, MinBuildLVL = new Dictionary<string, int> { { "academy", 2 } }, MinResearchLVL = new Dictionary<string, int>() },
                            new LVL { Res_eat = 3000, Res_stone = 3000, Res_wood = 3000, Res_ore = 1500, Res_gold = 600, Res_power = 30, Res_time = 5400, Res_book = 3, Res_anima = 3, MinBuildLVL = new Dictionary<string, int> { { "academy", 4 } }, MinResearchLVL = new Dictionary<string, int>() },
                            new LVL { Res_eat = 4000, Res_stone = 4000, Res_wood = 4000, Res_ore = 2000, Res_gold = 800, Res_power = 40, Res_time = 9600, Res_book = 4, Res_anima = 4, MinBuildLVL = new Dictionary<string, int> { { "academy", 6 } }, MinResearchLVL = new Dictionary<string, int>() }
                        } } },
                    { "stoneProduction", new Research { Name = "stoneProduction", Description = "Добыча камня", Max_lvl = 3, lvl = new LVL[]
                        {
                            new LVL { Res_eat = 1200, Res_stone = 1200, Res_wood = 1200, Res_ore = 600, Res_gold = 240, Res_power = 12, Res_time = 600, Res_book = 1, Res_anima = 1, MinBuildLVL = new Dictionary<string, int> { { "academy", 1 } }, MinResearchLVL = new Dictionary<string, int> { { "foodProduction", 1 } } },
                            new LVL { Res_eat = 2400, Res_stone = 2400, Res_wood = 2400, Res_ore = 1200, Res_gold = 480, Res_power = 24, Res_time = 2400, Res_book = 2, Res_anima = 2, MinBuildLVL = new Dictionary<string, int> { { "academy", 3 } }, MinResearchLVL = new Dictionary<string, int>() },
                            new LVL { Res_eat = 3600, Res_stone = 3600, Res_wood = 3600, Res_ore = 1800, Res_gold = 720, Res_power = 36, Res_time = 5400, Res_book = 3, Res_anima = 3, MinBuildLVL = new Dictionary<string, int> { { "academy", 5 } }, MinResearchLVL = new Dictionary<string, int>() }
                        } } }
                } },
                { "arm", new Dictionary<string, Research>
                {
                    { "infantryAttack", new Research { Name = "infantryAttack", Description = "Атака пехоты", Max_lvl = 5, lvl = new LVL[]
                        {
                            new LVL { Res_eat = 2000, Res_stone = 2000, Res_wood = 2000, Res_ore = 1000, Res_gold = 400, Res_power = 20, Res_time = 600, Res_book = 1, Res_anima = 2, MinBuildLVL = new Dictionary<string, int> { { "academy", 2 } }, MinResearchLVL = new Dictionary<string, int> { { "foodProduction", 2 } } },
                            new LVL { Res_eat = 4000, Res_stone = 4000, Res_wood = 4000, Res_ore = 2000, Res_gold = 800, Res_power = 40, Res_time = 2400, Res_book = 2, Res_anima = 4, MinBuildLVL = new Dictionary<string, int> { { "academy", 3 } }, MinResearchLVL = new Dictionary<string, int>() },
                            new LVL { Res_eat = 6000, Res_stone = 6000, Res_wood = 6000, Res_ore = 3000, Res_gold = 1200, Res_power = 60, Res_time = 5400, Res_book = 3, Res_anima = 6, MinBuildLVL = new Dictionary<string, int> { { "academy", 4 } }, MinResearchLVL = new Dictionary<string, int>() },
                            new LVL { Res_eat = 8000, Res_stone = 8000, Res_wood = 8000, Res_ore = 4000, Res_gold = 1600, Res_power = 80, Res_time = 9600, Res_book = 4, Res_anima = 8, MinBuildLVL = new Dictionary<string, int> { { "academy", 5 } }, MinResearchLVL = new Dictionary<string, int>() },
                            new LVL { Res_eat = 10000, Res_stone = 10000, Res_wood = 10000, Res_ore = 5000, Res_gold = 2000, Res_power = 100, Res_time = 15000, Res_book = 5, Res_anima = 10, MinBuildLVL = new Dictionary<string, int> { { "academy", 6 } }, MinResearchLVL = new Dictionary<string, int>() }
                        } } },
                    { "infantryHealth", new Research { Name = "infantryHealth", Description = "Здоровье пехоты", Max_lvl = 3, lvl = new LVL[]
                        {
                            new LVL { Res_eat = 2200, Res_stone = 2200, Res_wood = 2200, Res_ore = 1100, Res_gold = 440, Res_power = 22, Res_time = 600, Res_book = 1, Res_anima = 2, MinBuildLVL = new Dictionary<string, int> { { "academy", 2 } }, MinResearchLVL = new Dictionary<string, int> { { "infantryAttack", 1 } } },
                            new LVL { Res_eat = 4400, Res_stone = 4400, Res_wood = 4400, Res_ore = 2200, Res_gold = 0, Res_power = 44, Res_time = 2400, Res_book = 2, Res_anima = 4, MinBuildLVL = new Dictionary<string, int> { { "academy", 4 } }, MinResearchLVL = new Dictionary<string, int>() },
                            new LVL { Res_eat = 6600, Res_stone = 6600, Res_wood = 6600, Res_ore = 3300, Res_gold = 1320, Res_power = 66, Res_time = 5400, Res_book = 3, Res_anima = 6, MinBuildLVL = new Dictionary<string, int> { { "academy", 6 } }, MinResearchLVL = new Dictionary<string, int>() }
                        } } }
                } },
                { "protection", new Dictionary<string, Research>
                {
                    { "wallDefense", new Research { Name = "wallDefense", Description = "Оборона стены", Max_lvl = 3, lvl = new LVL[]
                        {
                            new LVL { Res_eat = 1500, Res_stone = 1500, Res_wood = 1500, Res_ore = 750, Res_gold = 300, Res_power = 15, Res_time = 600, Res_book = 1, Res_anima = 1, MinBuildLVL = new Dictionary<string, int> { { "academy", 1 } }, MinResearchLVL = new Dictionary<string, int>() },
                            new LVL { Res_eat = 3000, Res_stone = 3000, Res_wood = 3000, Res_ore = 1500, Res_gold = 600, Res_power = 30, Res_time = 2400, Res_book = 2, Res_anima = 3, MinBuildLVL = new Dictionary<string, int> { { "academy", 2 } }, MinResearchLVL = new Dictionary<string, int>() },
                            new LVL { Res_eat = 4500, Res_stone = 4500, Res_wood = 4500, Res_ore = 2250, Res_gold = 900, Res_power = 45, Res_time = 5400, Res_book = 3, Res_anima = 4, MinBuildLVL = new Dictionary<string, int> { { "academy", 3 } }, MinResearchLVL = new Dictionary<string, int>() }
                        } } },
                    { "trapAttack", new Research { Name = "trapAttack", Description = "Атака ловушек", Max_lvl = 3, lvl = new LVL[]
                        {
                            new LVL { Res_eat = 1600, Res_stone = 1600, Res_wood = 1600, Res_ore = 800, Res_gold = 320, Res_power = 16, Res_time = 600, Res_book = 1, Res_anima = 1, MinBuildLVL = new Dictionary<string, int> { { "academy", 1 } }, MinResearchLVL = new Dictionary<string, int>() },
                            new LVL { Res_eat = 3200, Res_stone = 3200, Res_wood = 3200, Res_ore = 1600, Res_gold = 640, Res_power = 32, Res_time = 2400, Res_book = 2, Res_anima = 3, MinBuildLVL = new Dictionary<string, int> { { "academy", 2 } }, MinResearchLVL = new Dictionary<string, int> { { "wallDefense", 2 } } },
                            new LVL { Res_eat = 4800, Res_stone = 4800, Res_wood = 4800, Res_ore = 2400, Res_gold = 960, Res_power = 48, Res_time = 5400, Res_book = 3, Res_anima = 4, MinBuildLVL = new Dictionary<string, int> { { "academy", 3 } }, MinResearchLVL = new Dictionary<string, int>() }
                        } } }
                } }
            };

            UpdateLanguageTextResearch(ref dataResearchs);

            return dataResearchs;
        }
    }

}

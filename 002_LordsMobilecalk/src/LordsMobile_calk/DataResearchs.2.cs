using System.Collections.Generic;

namespace LordsMobile_calk
{
    static class DataResearchs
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
    }

}

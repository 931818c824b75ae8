/*
 * Holds localized strings shared by the calculator controls: headings for the parameter type,
 * piece count and piece points, plus display names for nine resources. Each member is a plain
 * auto-property with no default, so any text that is never assigned stays null.
 */
namespace LordsMobile_calk.LocalizationLanguage
{
    public class TextsPage_Controls
    {
        public string Page_Text_ParametrsType { get; set; }
        public string Page_Text_ParametrsCountPieces { get; set; }
        public string Page_Text_ParametrsPointsPieces { get; set; }
        public string Page_Text_NameResources_Eat { get; set; }
        public string Page_Text_NameResources_Stone { get; set; }
        public string Page_Text_NameResources_Wood { get; set; }
        public string Page_Text_NameResources_Ore { get; set; }
        public string Page_Text_NameResources_Gold { get; set; }
        public string Page_Text_NameResources_Time { get; set; }
        public string Page_Text_NameResources_Power { get; set; }
        public string Page_Text_NameResources_Anima { get; set; }
        public string Page_Text_NameResources_Books { get; set; }
    }
}

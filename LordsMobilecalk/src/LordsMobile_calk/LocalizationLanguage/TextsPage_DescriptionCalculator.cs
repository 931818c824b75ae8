/*
 * Holds the localized strings for the page that describes the calculators: its title, the buttons
 * that switch between sections, and the paragraphs of each section's help panel. Names follow a
 * prefix scheme: Button_Text_ for the section buttons and Page_Text_Panel followed by a section
 * name for each panel's paragraphs. The class has no logic. Every member is a string with no
 * initial value, so any text left unassigned reads as null.
 */
namespace LordsMobile_calk.LocalizationLanguage
{
    public class TextsPage_DescriptionCalculator
    {
        /// <summary>
        /// This is the backing field for Page_TitleText. The hand-written property around it only
        /// reads and writes this field, so it behaves like the auto-properties below.
        /// </summary>
        private string _Page_TitleText;

        public string Page_TitleText { get { return _Page_TitleText; } set { _Page_TitleText = value; } }
        /// <summary>
        /// There are five section buttons: Description, Research, Accelerate, Pacts and Arm. Each
        /// has a matching Page_Text_Panel group of paragraphs further down.
        /// </summary>
        public string Button_Text_Description { get; set; }
        public string Button_Text_Research { get; set; }
        public string Button_Text_Accelerate { get; set; }
        public string Button_Text_Pacts { get; set; }
        public string Button_Text_Arm { get; set; }
        /// <summary>
        /// These are the texts for the general description panel, running from its title to a
        /// closing paragraph.
        /// </summary>
        public string Page_Text_PanelDescription_Title { get; set; }
        public string Page_Text_PanelDescription_Description { get; set; }
        public string Page_Text_PanelDescription_ExampleHund { get; set; }
        public string Page_Text_PanelDescription_ListCalculators { get; set; }
        public string Page_Text_PanelDescription_DescriptionPanelNavigation { get; set; }
        public string Page_Text_PanelDescription_DescriptionPanelHelp { get; set; }
        public string Page_Text_PanelDescription_DontHaveData { get; set; }
        public string Page_Text_PanelDescription_FinishDescription { get; set; }
        /// <summary>
        /// These are the help texts for the research calculator. They cover data entry and levels,
        /// saving and loading, the plus and minus buttons with their yellow mode, the gray button,
        /// and the resource panel with its red background.
        /// </summary>
        public string Page_Text_PanelCalcResearch_Title { get; set; }
        public string Page_Text_PanelCalcResearch_Description { get; set; }
        public string Page_Text_PanelCalcResearch_BeginEnteryData { get; set; }
        public string Page_Text_PanelCalcResearch_DescriptionParametrs { get; set; }
        public string Page_Text_PanelCalcResearch_DescriptionEnteryLVL { get; set; }
        public string Page_Text_PanelCalcResearch_SaveAndLoadData { get; set; }
        public string Page_Text_PanelCalcResearch_PSDataSave { get; set; }
        public string Page_Text_PanelCalcResearch_FinishEntryData { get; set; }
        public string Page_Text_PanelCalcResearch_ComponentsResearch { get; set; }
        public string Page_Text_PanelCalcResearch_ButtonsPlusAndMinus { get; set; }
        public string Page_Text_PanelCalcResearch_ButtonPlusModYellow { get; set; }
        public string Page_Text_PanelCalcResearch_ButtonMinusModYellow { get; set; }
        public string Page_Text_PanelCalcResearch_ModeYellowExample { get; set; }
        public string Page_Text_PanelCalcResearch_ButtonGray { get; set; }
        public string Page_Text_PanelCalcResearch_PanelResources { get; set; }
        public string Page_Text_PanelCalcResearch_RedBackground { get; set; }
        public string Page_Text_PanelCalcResearch_ButtonList { get; set; }
        /// <summary>
        /// These are the help texts for the accelerate calculator. They cover choosing a type,
        /// counts, entering data, the result and removing a type.
        /// </summary>
        public string Page_Text_PanelCalcAccelerate_Title { get; set; }
        public string Page_Text_PanelCalcAccelerate_Description { get; set; }
        public string Page_Text_PanelCalcAccelerate_SelectAccelereate { get; set; }
        public string Page_Text_PanelCalcAccelerate_CountTypeAccelerate { get; set; }
        public string Page_Text_PanelCalcAccelerate_EntryData { get; set; }
        public string Page_Text_PanelCalcAccelerate_Result { get; set; }
        public string Page_Text_PanelCalcAccelerate_RemoveType { get; set; }
        /// <summary>
        /// These are the help texts for the pacts calculator. Its two modes, points and count, each
        /// get three strings: a mode description, a working text and a result text.
        /// </summary>
        public string Page_Text_PanelCalcPacts_Title { get; set; }
        public string Page_Text_PanelCalcPacts_Description { get; set; }
        public string Page_Text_PanelCalcPacts_CalclulationResource { get; set; }
        public string Page_Text_PanelCalcPacts_ParametrsSpeed { get; set; }
        public string Page_Text_PanelCalcPacts_DescriptionMode { get; set; }
        public string Page_Text_PanelCalcPacts_ModePoints { get; set; }
        public string Page_Text_PanelCalcPacts_ModePointsWorking { get; set; }
        public string Page_Text_PanelCalcPacts_ModePointsResult { get; set; }
        public string Page_Text_PanelCalcPacts_ModeCount { get; set; }
        public string Page_Text_PanelCalcPacts_ModeCountWorking { get; set; }
        public string Page_Text_PanelCalcPacts_ModeCountResult { get; set; }
        public string Page_Text_PanelCalcPacts_PanelResult { get; set; }
        public string Page_Text_PanelCalcPacts_UserData { get; set; }
        public string Page_Text_PanelCalcPacts_FieldUserPoints { get; set; }
        public string Page_Text_PanelCalcPacts_UserDataResult { get; set; }
        /// <summary>
        /// These are the help texts for the arm calculator. PanelSubsidies has a companion entry
        /// with a _hide suffix, and it is the only property in the class with that suffix.
        /// </summary>
        public string Page_Text_PanelCalcArm_Title { get; set; }
        public string Page_Text_PanelCalcArm_Description { get; set; }
        public string Page_Text_PanelCalcArm_DescriptionResource { get; set; }
        public string Page_Text_PanelCalcArm_EnumPanels { get; set; }
        public string Page_Text_PanelCalcArm_PanelParametrs { get; set; }
        public string Page_Text_PanelCalcArm_SpeedTraning { get; set; }
        public string Page_Text_PanelCalcArm_CountPoints { get; set; }
        public string Page_Text_PanelCalcArm_PanelResult { get; set; }
        public string Page_Text_PanelCalcArm_PanelSubsidies { get; set; }
        public string Page_Text_PanelCalcArm_PanelSubsidies_hide { get; set; }
        public string Page_Text_PanelCalcArm_ButtonReset { get; set; }
        public string Page_Text_PanelCalcArm_PanelCreateArm { get; set; }
        public string Page_Text_PanelCalcArm_PanelResultResource { get; set; }
        public string Page_Text_PanelCalcArm_UnitManifest { get; set; }
        public string Page_Text_PanelCalcArm_PanelAllResourceResult { get; set; }
    }
}

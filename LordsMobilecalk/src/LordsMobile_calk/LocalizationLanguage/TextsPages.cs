/*
 * Plain holders for the localized strings of each screen: one class per page, with one settable
 * string property per text. Language creates them through object initializers, filling each
 * property from the text key of the same name in the matching page section of the resource. When
 * the resource loads, the constructor assigns each property declared in these classes, with "***"
 * for texts the resource lacks. A property left out of that initializer would stay null.
 */
namespace LordsMobile_calk.LocalizationLanguage
{
   


    /// <summary>
    /// Texts for the start page, read from the "PageStart" section; they include the texts of the
    /// language-switch message and its two buttons.
    /// </summary>
    public class TextsPageStart
    {
        public string Page_TitleText_NameApp {get;set;}

        public string Button_Text_CalculatorResearch { get; set; }
        public string Button_Text_CalculatorAccelerate { get; set; }
        public string Button_Text_CalculatorPacts { get; set; }
        public string Button_Text_CalculatorArm { get; set; }
        public string Button_Text_HelpInfo { get; set; }
        public string Button_Text_Exit { get; set; }
 
        public string Page_Text_Instriction { get; set; }

        public string Message_Text_SwapLanguage { get; set; }
        public string Message_ButtonText_Continue  { get; set; }
        public string Message_ButtonText_Cansel { get; set; }

    }

    /// <summary>
    /// Holds only a title and an instruction, read from the "PageCalculatorAccelerate" section.
    /// </summary>
    public class TextsPage_CalculatorAccelerate
    {
        private string pageTitleText;

        /// <summary>
        /// The explicit backing field pageTitleText behaves the same as the auto-properties
        /// elsewhere: the getter and setter only read and write it.
        /// </summary>
        public string Page_TitleText
        {
            get { return pageTitleText; }
            set { pageTitleText = value; }
        }

        public string Page_Text_Instruction {get;set;}
    }

    /// <summary>
    /// Texts for the army calculator, read from the "PageCalculatorArm" section. The names are kept
    /// as spelled, such as Swith_Text_ModeCalculator and Page_Text_Parametrs_Cavalery, and each
    /// must match its key string in the Language constructor and in the resources.
    /// </summary>
    public class TextsPage_CalculatorArm
    {
        public string Page_TitleText {get;set;}
        public string Page_Text_Parametrs {get;set;}
        public string Page_Text_SpeedTrainingArm {get;set;}
        public string Page_Text_MinCountTask {get;set;}

        public string Swith_Text_PanelSubsidies {get;set;}
        public string Swith_Text_ModeCalculator {get;set;}
        public string Page_Text_ModeCount { get; set; }
        public string Page_Text_ModePoints { get; set; }

        public string Page_Text_SwapMode_ModePoints { get; set; }
        public string Page_Text_SwapMode_ModeCountArm { get; set; }

        public string Page_Text_TitlePanelSubsidies { get; set; }

        public string Page_Text_Parametrs_Type {get;set;}
        public string Page_Text_Parametrs_Infantry { get; set; }
        public string Page_Text_Parametrs_Shooter { get; set; }
        public string Page_Text_Parametrs_Cavalery { get; set; }
        public string Page_Text_Parametrs_Catapult { get; set; }

        public string Button_Text_Reset {get;set;}

        public string Page_Text_TitlePanel_ResultWorkingMod {get;set;}
        public string Page_Text_ParametrsPanelResultWorkingMod_Points { get; set; }
        public string Page_Text_ParametrsPanelResultWorkingMod_Time { get; set; }
        public string Page_Text_ParametrsPanelResultWorkingMod_Count { get; set; }


        public string Page_Text_TitlePanelTrainingCountArm { get; set; }
        public string Page_Text_TitlePanelResultTrainingArm { get; set; }

        public string Page_Text_Parametrs_Points { get; set; }

        public string Page_Text_TitlePanelResultAllDesription { get; set; }
        public string Page_Text_ParametrsPanelResultAllDesription_NameResources { get; set; }
        public string Page_Text_ParametrsPanelResultAllDesription_CountResources { get; set; }

        public string Page_Text_Parametrs_Total { get; set; }

    }

    /// <summary>
    /// Texts for the pacts calculator, read from the "PageCalculatorPacts" section. The four
    /// Page_Text_ParametrsPact properties are separate keys, not a list.
    /// </summary>
    public class TextsPage_CalculatorPacts
    {
        public string Page_TitleText { get; set; }
        public string Page_Text_Parametrs { get; set; }
        public string Page_Text_SpeedCreatePacts { get; set; }
        public string Page_Text_MinCountPoints { get; set; }

        public string Swith_Text_BonusSpeedCreate { get; set; }

        public string Page_Text_TitlePanelCostReduction { get; set; }
        public string Page_Text_ParametrsPact1 { get; set; }
        public string Page_Text_ParametrsPact2 { get; set; }
        public string Page_Text_ParametrsPact3 { get; set; }
        public string Page_Text_ParametrsPact4 { get; set; }

        public string Page_Text_Instriction { get; set; }
        public string Page_Text_TitleResult { get; set; }
        public string Page_Text_ParametrsPointInPact { get; set; }
        public string Page_Text_ParametrsUserTimeOnePact { get; set; }

        public string Page_Text_ModeCalculator { get; set; }
        public string Page_Text_ModeCount { get; set; }
        public string Page_Text_ModePoints { get; set; }
        public string Page_Text_ParametrsPointsModPoint { get; set; }
        public string Page_Text_ParametrsPactsModCount { get; set; }

        public string Page_Text_ParametrsNotData { get; set; }
    }

    /// <summary>
    /// Texts for the research page, which Language exposes as CalculatorResearch and reads from the
    /// section keyed "PageResearch".
    /// </summary>
    public class TextsPage_Research
    {

        public string Page_TextMessage_NotSetData {get;set;}


        public string Button_Text_Settings { get; set; }
        public string Page_Text_SpeedResearch { get; set; }

        public string Page_Text_PanelSetData_Instruction { get; set; }
        public string Button_Text_SaveData  { get; set; }
        public string Button_Text_LoadData { get; set; }
        /// <summary>
        /// The load and save outcome messages come in error and success pairs, each a separate key
        /// in the resource.
        /// </summary>
        public string Page_TextMessage_ErrorLoadData { get; set; }
        public string Page_TextMessage_CorrectLoadData { get; set; }
        public string Page_TextMessage_CorrectSaveData { get; set; }
        public string Page_TextMessage_ErrorSaveData { get; set; }

        public string Button_Text_Menu { get; set; }
        public string Page_Text_ResearchMaxLVL { get; set; }
        public string Page_Text_PatametrsTimeNotData { get; set; }
        public string Page_Text_PatametrsPowerNotData { get; set; }
        public string Page_Text_ParametrsTimeResearch { get; set; }

    }

    


}

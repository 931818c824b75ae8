/*
 * Loads the interface texts for one of two languages from an embedded JSON resource and exposes
 * them as one object per page. The constructor records the chosen language, builds the resource
 * name and passes it to LoadTextFromFile. LoadTextFromFile is a small hand-written parser that
 * turns a two-level object of quoted strings into nested dictionaries; SplitTextOnProperty cuts
 * each page body into "name":"value" entries and TrimMark strips their quotes. The constructor
 * then fills each page object through GetTextForControl, which falls back to "***" for anything
 * absent. If the resource can't be found, the constructor returns early and every page property
 * stays null.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;


namespace LordsMobile_calk.LocalizationLanguage
{
    public class Language
    {
        /// <summary>
        /// Each of the two values selects one resource name in the constructor's switch; a value
        /// outside them, for example one made by a cast, gets no file suffix.
        /// </summary>
        public enum NameLanguage
        { ru_RU, en_US }

        /// <summary>
        /// These page objects are created only in the constructor and only after the resource has
        /// loaded; if loading returns null they all stay null, so callers see null rather than
        /// "***" texts.
        /// </summary>
        public TextsPageStart PageStart { get; private set; }
        public TextsPage_CalculatorAccelerate CalculatorAccelerate { get; private set; }
        public TextsPage_CalculatorArm CalculatorArm { get; private set; }
        public TextsPage_CalculatorPacts CalculatorPacts { get; private set; }
        public TextsPage_Research CalculatorResearch { get; private set; }
        public TextsPage_DescriptionCalculator DescriptionCalculator { get; private set; }
        public TextsPage_Controls Controls { get; private set; }


        public Language(NameLanguage nameLanguage)
        {
            // The language is recorded before anything is loaded, so it is set even when the
            // resource is missing and the constructor returns early.
            UserData.CurrentLanguageApp = nameLanguage;
            // определение файла c текстом для выбранного языка
            string pathTextLoad = "LordsMobile_calk.LocalizationLanguage";
            // There is no default branch: for a value other than ru_RU or en_US the name stays the
            // bare namespace prefix, and the load succeeds only if a resource with exactly that
            // name exists.
            switch (nameLanguage)
            {
                case NameLanguage.ru_RU:
                    pathTextLoad += ".TextsAppRU_ru.json"; break;
                case NameLanguage.en_US:
                    pathTextLoad += ".TextsAppUS_en.json"; break;
            }
            // The result is null only when the embedded resource is not found; a resource that is
            // found but laid out differently from what the parser expects is not reported as null
            // and may throw instead.
            Dictionary<string, Dictionary<string, string>> textsDictionary = LoadTextFromFile(pathTextLoad);
            if (textsDictionary == null)
                return;
            // ключи для страниц
            string keyPageStart = "PageStart";
            // Each key must match a top-level name in the resource exactly, since the dictionary
            // compares keys case-sensitively; a mismatch doesn't fail but turns every text of that
            // page into "***".
            string keyPageCalculatorAccelerate = "PageCalculatorAccelerate";
            string keyPageCalculatorArm = "PageCalculatorArm";
            string keyPageCalculatorPacts = "PageCalculatorPacts";
            string keyPageResearch = "PageResearch";
            string keyPageDescriptionCalculators = "PageDescriptionCalculators";
            string keyControls = "Controls";
            // Each property reads one text key inside the page section; a key missing from the
            // resource gives "***" for that control only, while the rest of the page still loads.
            PageStart = new TextsPageStart ()
            {
                Page_TitleText_NameApp = GetTextForControl(textsDictionary, keyPageStart, "Page_TitleText_NameApp"),

                Button_Text_CalculatorResearch = GetTextForControl(textsDictionary, keyPageStart, "Button_Text_CalculatorResearch"),
                Button_Text_CalculatorAccelerate = GetTextForControl(textsDictionary, keyPageStart, "Button_Text_CalculatorAccelerate"),
                Button_Text_CalculatorPacts = GetTextForControl(textsDictionary, keyPageStart, "Button_Text_CalculatorPacts"),
                Button_Text_CalculatorArm = GetTextForControl(textsDictionary, keyPageStart, "Button_Text_CalculatorArm"),
                Button_Text_HelpInfo = GetTextForControl(textsDictionary, keyPageStart, "Button_Text_HelpInfo"),
                Button_Text_Exit = GetTextForControl(textsDictionary, keyPageStart, "Button_Text_Exit"),

                Page_Text_Instriction = GetTextForControl(textsDictionary, keyPageStart, "Page_Text_Instriction"),

                Message_Text_SwapLanguage = GetTextForControl(textsDictionary, keyPageStart, "Message_Text_SwapLanguage"),
                Message_ButtonText_Continue = GetTextForControl(textsDictionary, keyPageStart, "Message_ButtonText_Continue"),
                Message_ButtonText_Cansel = GetTextForControl(textsDictionary, keyPageStart, "Message_ButtonText_Cansel"),
            };

            // Reads two texts from the "PageCalculatorAccelerate" section.
            CalculatorAccelerate = new TextsPage_CalculatorAccelerate()
            {
                Page_TitleText = GetTextForControl(textsDictionary, keyPageCalculatorAccelerate, "Page_TitleText"),
                Page_Text_Instruction = GetTextForControl (textsDictionary, keyPageCalculatorAccelerate, "Page_Text_Instruction"),
            };

            // The key strings are the same as the property names they fill, so adding a text means
            // adding the property, the line here and the matching entry in each language resource.
            CalculatorArm = new TextsPage_CalculatorArm()
            {
                Page_TitleText = GetTextForControl(textsDictionary, keyPageCalculatorArm, "Page_TitleText"),
                Page_Text_Parametrs = GetTextForControl(textsDictionary, keyPageCalculatorArm, "Page_Text_Parametrs"),
                Page_Text_SpeedTrainingArm = GetTextForControl(textsDictionary, keyPageCalculatorArm, "Page_Text_SpeedTrainingArm"),
                Page_Text_MinCountTask = GetTextForControl(textsDictionary, keyPageCalculatorArm, "Page_Text_MinCountTask"),
                Swith_Text_PanelSubsidies = GetTextForControl(textsDictionary, keyPageCalculatorArm, "Swith_Text_PanelSubsidies"),
                Swith_Text_ModeCalculator = GetTextForControl(textsDictionary, keyPageCalculatorArm, "Swith_Text_ModeCalculator"),
                Page_Text_ModeCount = GetTextForControl(textsDictionary, keyPageCalculatorArm, "Page_Text_ModeCount"),
                Page_Text_ModePoints = GetTextForControl(textsDictionary, keyPageCalculatorArm, "Page_Text_ModePoints"),
                Page_Text_SwapMode_ModePoints = GetTextForControl(textsDictionary, keyPageCalculatorArm, "Page_Text_SwapMode_ModePoints"),
                Page_Text_SwapMode_ModeCountArm = GetTextForControl(textsDictionary, keyPageCalculatorArm, "Page_Text_SwapMode_ModeCountArm"),
                Page_Text_TitlePanelSubsidies = GetTextForControl(textsDictionary, keyPageCalculatorArm, "Page_Text_TitlePanelSubsidies"),
                Page_Text_Parametrs_Type = GetTextForControl(textsDictionary, keyPageCalculatorArm, "Page_Text_Parametrs_Type"),
                Page_Text_Parametrs_Infantry = GetTextForControl(textsDictionary, keyPageCalculatorArm, "Page_Text_Parametrs_Infantry"),
                Page_Text_Parametrs_Shooter = GetTextForControl(textsDictionary, keyPageCalculatorArm, "Page_Text_Parametrs_Shooter"),
                Page_Text_Parametrs_Cavalery = GetTextForControl(textsDictionary, keyPageCalculatorArm, "Page_Text_Parametrs_Cavalery"),
                Page_Text_Parametrs_Catapult = GetTextForControl(textsDictionary, keyPageCalculatorArm, "Page_Text_Parametrs_Catapult"),
                Button_Text_Reset = GetTextForControl(textsDictionary, keyPageCalculatorArm, "Button_Text_Reset"),
                Page_Text_TitlePanel_ResultWorkingMod = GetTextForControl(textsDictionary, keyPageCalculatorArm, "Page_Text_TitlePanel_ResultWorkingMod"),
                Page_Text_ParametrsPanelResultWorkingMod_Points = GetTextForControl(textsDictionary, keyPageCalculatorArm, "Page_Text_ParametrsPanelResultWorkingMod_Points"),
                Page_Text_ParametrsPanelResultWorkingMod_Time = GetTextForControl(textsDictionary, keyPageCalculatorArm, "Page_Text_ParametrsPanelResultWorkingMod_Time"),
                Page_Text_ParametrsPanelResultWorkingMod_Count = GetTextForControl(textsDictionary, keyPageCalculatorArm, "Page_Text_ParametrsPanelResultWorkingMod_Count"),
                Page_Text_TitlePanelTrainingCountArm = GetTextForControl(textsDictionary, keyPageCalculatorArm, "Page_Text_TitlePanelTrainingCountArm"),
                Page_Text_TitlePanelResultTrainingArm = GetTextForControl(textsDictionary, keyPageCalculatorArm, "Page_Text_TitlePanelResultTrainingArm"),
                Page_Text_Parametrs_Points = GetTextForControl(textsDictionary, keyPageCalculatorArm, "Page_Text_Parametrs_Points"),
                Page_Text_TitlePanelResultAllDesription = GetTextForControl(textsDictionary, keyPageCalculatorArm, "Page_Text_TitlePanelResultAllDesription"),
                Page_Text_ParametrsPanelResultAllDesription_NameResources = GetTextForControl(textsDictionary, keyPageCalculatorArm, "Page_Text_ParametrsPanelResultAllDesription_NameResources"),
                Page_Text_ParametrsPanelResultAllDesription_CountResources = GetTextForControl(textsDictionary, keyPageCalculatorArm, "Page_Text_ParametrsPanelResultAllDesription_CountResources"),
                Page_Text_Parametrs_Total = GetTextForControl(textsDictionary, keyPageCalculatorArm, "Page_Text_Parametrs_Total"),
            };

            // Reads the "PageCalculatorPacts" section; the keys are looked up by name, so their
            // order here need not follow the order in the resource.
            CalculatorPacts = new TextsPage_CalculatorPacts()
            {
                Page_TitleText = GetTextForControl(textsDictionary, keyPageCalculatorPacts, "Page_TitleText"),
                Page_Text_Parametrs = GetTextForControl(textsDictionary, keyPageCalculatorPacts, "Page_Text_Parametrs"),
                Page_Text_SpeedCreatePacts = GetTextForControl(textsDictionary, keyPageCalculatorPacts, "Page_Text_SpeedCreatePacts"),
                Page_Text_MinCountPoints = GetTextForControl(textsDictionary, keyPageCalculatorPacts, "Page_Text_MinCountPoints"),
                Swith_Text_BonusSpeedCreate = GetTextForControl(textsDictionary, keyPageCalculatorPacts, "Swith_Text_BonusSpeedCreate"),
                Page_Text_TitlePanelCostReduction = GetTextForControl(textsDictionary, keyPageCalculatorPacts, "Page_Text_TitlePanelCostReduction"),
                Page_Text_ParametrsPact1 = GetTextForControl(textsDictionary, keyPageCalculatorPacts, "Page_Text_ParametrsPact1"),
                Page_Text_ParametrsPact2 = GetTextForControl(textsDictionary, keyPageCalculatorPacts, "Page_Text_ParametrsPact2"),
                Page_Text_ParametrsPact3 = GetTextForControl(textsDictionary, keyPageCalculatorPacts, "Page_Text_ParametrsPact3"),
                Page_Text_ParametrsPact4 = GetTextForControl(textsDictionary, keyPageCalculatorPacts, "Page_Text_ParametrsPact4"),
                Page_Text_ParametrsUserTimeOnePact = GetTextForControl(textsDictionary, keyPageCalculatorPacts, "Page_Text_ParametrsUserTimeOnePact"),
                Page_Text_Instriction = GetTextForControl(textsDictionary, keyPageCalculatorPacts, "Page_Text_Instriction"),
                Page_Text_TitleResult = GetTextForControl(textsDictionary, keyPageCalculatorPacts, "Page_Text_TitleResult"),
                Page_Text_ParametrsPointInPact = GetTextForControl(textsDictionary, keyPageCalculatorPacts, "Page_Text_ParametrsPointInPact"),
                Page_Text_ModeCalculator = GetTextForControl(textsDictionary, keyPageCalculatorPacts, "Page_Text_ModeCalculator"),
                Page_Text_ModeCount = GetTextForControl(textsDictionary, keyPageCalculatorPacts, "Page_Text_ModeCount"),
                Page_Text_ModePoints = GetTextForControl(textsDictionary, keyPageCalculatorPacts, "Page_Text_ModePoints"),
                Page_Text_ParametrsPointsModPoint = GetTextForControl(textsDictionary, keyPageCalculatorPacts, "Page_Text_ParametrsPointsModPoint"),
                Page_Text_ParametrsPactsModCount = GetTextForControl(textsDictionary, keyPageCalculatorPacts, "Page_Text_ParametrsPactsModCount"),
                Page_Text_ParametrsNotData = GetTextForControl(textsDictionary, keyPageCalculatorPacts, "Page_Text_ParametrsNotData"),
            };

            // The property is named CalculatorResearch but reads the section keyed "PageResearch",
            // and its type is TextsPage_Research.
            CalculatorResearch = new TextsPage_Research()
            {
                Page_TextMessage_NotSetData = GetTextForControl(textsDictionary, keyPageResearch, "Page_TextMessage_NotSetData"),
                
                Button_Text_Settings = GetTextForControl(textsDictionary, keyPageResearch, "Button_Text_Settings"),
                Page_Text_SpeedResearch = GetTextForControl(textsDictionary, keyPageResearch, "Page_Text_SpeedResearch"),

                Page_Text_PanelSetData_Instruction = GetTextForControl(textsDictionary, keyPageResearch, "Page_Text_PanelSetData_Instruction"),
                Button_Text_SaveData = GetTextForControl(textsDictionary, keyPageResearch, "Button_Text_SaveData"),
                Button_Text_LoadData = GetTextForControl(textsDictionary, keyPageResearch, "Button_Text_LoadData"),
                Page_TextMessage_ErrorLoadData = GetTextForControl(textsDictionary, keyPageResearch, "Page_TextMessage_ErrorLoadData"),
                Page_TextMessage_CorrectLoadData = GetTextForControl(textsDictionary, keyPageResearch, "Page_TextMessage_CorrectLoadData"),
                Page_TextMessage_CorrectSaveData = GetTextForControl(textsDictionary, keyPageResearch, "Page_TextMessage_CorrectSaveData"),
                Page_TextMessage_ErrorSaveData = GetTextForControl(textsDictionary, keyPageResearch, "Page_TextMessage_ErrorSaveData"),
                
                Button_Text_Menu = GetTextForControl(textsDictionary, keyPageResearch, "Button_Text_Menu"),
                Page_Text_ResearchMaxLVL = GetTextForControl(textsDictionary, keyPageResearch, "Page_Text_ResearchMaxLVL"),
                Page_Text_PatametrsTimeNotData = GetTextForControl(textsDictionary, keyPageResearch, "Page_Text_PatametrsTimeNotData"),
                Page_Text_PatametrsPowerNotData = GetTextForControl(textsDictionary, keyPageResearch, "Page_Text_PatametrsPowerNotData"),
                Page_Text_ParametrsTimeResearch = GetTextForControl(textsDictionary, keyPageResearch, "Page_Text_ParametrsTimeResearch"),



            };


            // Reads the section keyed "PageDescriptionCalculators", with the plural in the key,
            // while the property is DescriptionCalculator.
            DescriptionCalculator = new TextsPage_DescriptionCalculator()
            {
                Page_TitleText = GetTextForControl(textsDictionary, keyPageDescriptionCalculators, "Page_TitleText"),

                Button_Text_Description = GetTextForControl(textsDictionary, keyPageDescriptionCalculators, "Button_Text_Description"),
                Button_Text_Research = GetTextForControl(textsDictionary, keyPageDescriptionCalculators, "Button_Text_Research"),
                Button_Text_Accelerate = GetTextForControl(textsDictionary, keyPageDescriptionCalculators, "Button_Text_Accelerate"),
                Button_Text_Pacts = GetTextForControl(textsDictionary, keyPageDescriptionCalculators, "Button_Text_Pacts"),
                Button_Text_Arm = GetTextForControl(textsDictionary, keyPageDescriptionCalculators, "Button_Text_Arm"),

                Page_Text_PanelDescription_Title = GetTextForControl(textsDictionary, keyPageDescriptionCalculators, "Page_Text_PanelDescription_Title"),
                Page_Text_PanelDescription_Description = GetTextForControl(textsDictionary, keyPageDescriptionCalculators, "Page_Text_PanelDescription_Description"),
                Page_Text_PanelDescription_ExampleHund = GetTextForControl(textsDictionary, keyPageDescriptionCalculators, "Page_Text_PanelDescription_ExampleHund"),
                Page_Text_PanelDescription_ListCalculators = GetTextForControl(textsDictionary, keyPageDescriptionCalculators, "Page_Text_PanelDescription_ListCalculators"),
                Page_Text_PanelDescription_DescriptionPanelNavigation = GetTextForControl(textsDictionary, keyPageDescriptionCalculators, "Page_Text_PanelDescription_DescriptionPanelNavigation"),
                Page_Text_PanelDescription_DescriptionPanelHelp = GetTextForControl(textsDictionary, keyPageDescriptionCalculators, "Page_Text_PanelDescription_DescriptionPanelHelp"),
                Page_Text_PanelDescription_DontHaveData = GetTextForControl(textsDictionary, keyPageDescriptionCalculators, "Page_Text_PanelDescription_DontHaveData"),
                Page_Text_PanelDescription_FinishDescription = GetTextForControl(textsDictionary, keyPageDescriptionCalculators, "Page_Text_PanelDescription_FinishDescription"),

                Page_Text_PanelCalcResearch_Title = GetTextForControl(textsDictionary, keyPageDescriptionCalculators, "Page_Text_PanelCalcResearch_Title"),
                Page_Text_PanelCalcResearch_Description = GetTextForControl(textsDictionary, keyPageDescriptionCalculators, "Page_Text_PanelCalcResearch_Description"),
                Page_Text_PanelCalcResearch_BeginEnteryData = GetTextForControl(textsDictionary, keyPageDescriptionCalculators, "Page_Text_PanelCalcResearch_BeginEnteryData"),
                Page_Text_PanelCalcResearch_DescriptionParametrs = GetTextForControl(textsDictionary, keyPageDescriptionCalculators, "Page_Text_PanelCalcResearch_DescriptionParametrs"),
                Page_Text_PanelCalcResearch_DescriptionEnteryLVL = GetTextForControl(textsDictionary, keyPageDescriptionCalculators, "Page_Text_PanelCalcResearch_DescriptionEnteryLVL"),
                Page_Text_PanelCalcResearch_SaveAndLoadData = GetTextForControl(textsDictionary, keyPageDescriptionCalculators, "Page_Text_PanelCalcResearch_SaveAndLoadData"),
                Page_Text_PanelCalcResearch_PSDataSave = GetTextForControl(textsDictionary, keyPageDescriptionCalculators, "Page_Text_PanelCalcResearch_PSDataSave"),
                Page_Text_PanelCalcResearch_FinishEntryData = GetTextForControl(textsDictionary, keyPageDescriptionCalculators, "Page_Text_PanelCalcResearch_FinishEntryData"),
                Page_Text_PanelCalcResearch_ComponentsResearch = GetTextForControl(textsDictionary, keyPageDescriptionCalculators, "Page_Text_PanelCalcResearch_ComponentsResearch"),
                Page_Text_PanelCalcResearch_ButtonsPlusAndMinus = GetTextForControl(textsDictionary, keyPageDescriptionCalculators, "Page_Text_PanelCalcResearch_ButtonsPlusAndMinus"),
                Page_Text_PanelCalcResearch_ButtonPlusModYellow = GetTextForControl(textsDictionary, keyPageDescriptionCalculators, "Page_Text_PanelCalcResearch_ButtonPlusModYellow"),
                Page_Text_PanelCalcResearch_ButtonMinusModYellow = GetTextForControl(textsDictionary, keyPageDescriptionCalculators, "Page_Text_PanelCalcResearch_ButtonMinusModYellow"),
                Page_Text_PanelCalcResearch_ModeYellowExample = GetTextForControl(textsDictionary, keyPageDescriptionCalculators, "Page_Text_PanelCalcResearch_ModeYellowExample"),
                Page_Text_PanelCalcResearch_ButtonGray = GetTextForControl(textsDictionary, keyPageDescriptionCalculators, "Page_Text_PanelCalcResearch_ButtonGray"),
                Page_Text_PanelCalcResearch_PanelResources = GetTextForControl(textsDictionary, keyPageDescriptionCalculators, "Page_Text_PanelCalcResearch_PanelResources"),
                Page_Text_PanelCalcResearch_RedBackground = GetTextForControl(textsDictionary, keyPageDescriptionCalculators, "Page_Text_PanelCalcResearch_RedBackground"),
                Page_Text_PanelCalcResearch_ButtonList = GetTextForControl(textsDictionary, keyPageDescriptionCalculators, "Page_Text_PanelCalcResearch_ButtonList"),

                Page_Text_PanelCalcAccelerate_Title = GetTextForControl(textsDictionary, keyPageDescriptionCalculators, "Page_Text_PanelCalcAccelerate_Title"),
                Page_Text_PanelCalcAccelerate_Description = GetTextForControl(textsDictionary, keyPageDescriptionCalculators, "Page_Text_PanelCalcAccelerate_Description"),
                Page_Text_PanelCalcAccelerate_SelectAccelereate = GetTextForControl(textsDictionary, keyPageDescriptionCalculators, "Page_Text_PanelCalcAccelerate_SelectAccelereate"),
                Page_Text_PanelCalcAccelerate_CountTypeAccelerate = GetTextForControl(textsDictionary, keyPageDescriptionCalculators, "Page_Text_PanelCalcAccelerate_CountTypeAccelerate"),
                Page_Text_PanelCalcAccelerate_EntryData = GetTextForControl(textsDictionary, keyPageDescriptionCalculators, "Page_Text_PanelCalcAccelerate_EntryData"),
                Page_Text_PanelCalcAccelerate_Result = GetTextForControl(textsDictionary, keyPageDescriptionCalculators, "Page_Text_PanelCalcAccelerate_Result"),
                Page_Text_PanelCalcAccelerate_RemoveType = GetTextForControl(textsDictionary, keyPageDescriptionCalculators, "Page_Text_PanelCalcAccelerate_RemoveType"),

                Page_Text_PanelCalcPacts_Title = GetTextForControl(textsDictionary, keyPageDescriptionCalculators, "Page_Text_PanelCalcPacts_Title"),
                Page_Text_PanelCalcPacts_Description = GetTextForControl(textsDictionary, keyPageDescriptionCalculators, "Page_Text_PanelCalcPacts_Description"),
                Page_Text_PanelCalcPacts_CalclulationResource = GetTextForControl(textsDictionary, keyPageDescriptionCalculators, "Page_Text_PanelCalcPacts_CalclulationResource"),
                Page_Text_PanelCalcPacts_ParametrsSpeed = GetTextForControl(textsDictionary, keyPageDescriptionCalculators, "Page_Text_PanelCalcPacts_ParametrsSpeed"),
                Page_Text_PanelCalcPacts_DescriptionMode = GetTextForControl(textsDictionary, keyPageDescriptionCalculators, "Page_Text_PanelCalcPacts_DescriptionMode"),
                Page_Text_PanelCalcPacts_ModePoints = GetTextForControl(textsDictionary, keyPageDescriptionCalculators, "Page_Text_PanelCalcPacts_ModePoints"),
                Page_Text_PanelCalcPacts_ModePointsWorking = GetTextForControl(textsDictionary, keyPageDescriptionCalculators, "Page_Text_PanelCalcPacts_ModePointsWorking"),
                Page_Text_PanelCalcPacts_ModePointsResult = GetTextForControl(textsDictionary, keyPageDescriptionCalculators, "Page_Text_PanelCalcPacts_ModePointsResult"),
                Page_Text_PanelCalcPacts_ModeCount = GetTextForControl(textsDictionary, keyPageDescriptionCalculators, "Page_Text_PanelCalcPacts_ModeCount"),
                Page_Text_PanelCalcPacts_ModeCountWorking = GetTextForControl(textsDictionary, keyPageDescriptionCalculators, "Page_Text_PanelCalcPacts_ModeCountWorking"),
                Page_Text_PanelCalcPacts_ModeCountResult = GetTextForControl(textsDictionary, keyPageDescriptionCalculators, "Page_Text_PanelCalcPacts_ModeCountResult"),
                Page_Text_PanelCalcPacts_PanelResult = GetTextForControl(textsDictionary, keyPageDescriptionCalculators, "Page_Text_PanelCalcPacts_PanelResult"),
                Page_Text_PanelCalcPacts_UserData = GetTextForControl(textsDictionary, keyPageDescriptionCalculators, "Page_Text_PanelCalcPacts_UserData"),
                Page_Text_PanelCalcPacts_FieldUserPoints = GetTextForControl(textsDictionary, keyPageDescriptionCalculators, "Page_Text_PanelCalcPacts_FieldUserPoints"),
                Page_Text_PanelCalcPacts_UserDataResult = GetTextForControl(textsDictionary, keyPageDescriptionCalculators, "Page_Text_PanelCalcPacts_UserDataResult"),

                Page_Text_PanelCalcArm_Title = GetTextForControl(textsDictionary, keyPageDescriptionCalculators, "Page_Text_PanelCalcArm_Title"),
                Page_Text_PanelCalcArm_Description = GetTextForControl(textsDictionary, keyPageDescriptionCalculators, "Page_Text_PanelCalcArm_Description"),
                Page_Text_PanelCalcArm_DescriptionResource = GetTextForControl(textsDictionary, keyPageDescriptionCalculators, "Page_Text_PanelCalcArm_DescriptionResource"),
                Page_Text_PanelCalcArm_EnumPanels = GetTextForControl(textsDictionary, keyPageDescriptionCalculators, "Page_Text_PanelCalcArm_EnumPanels"),
                Page_Text_PanelCalcArm_PanelParametrs = GetTextForControl(textsDictionary, keyPageDescriptionCalculators, "Page_Text_PanelCalcArm_PanelParametrs"),
                Page_Text_PanelCalcArm_SpeedTraning = GetTextForControl(textsDictionary, keyPageDescriptionCalculators, "Page_Text_PanelCalcArm_SpeedTraning"),
                Page_Text_PanelCalcArm_CountPoints = GetTextForControl(textsDictionary, keyPageDescriptionCalculators, "Page_Text_PanelCalcArm_CountPoints"),
                Page_Text_PanelCalcArm_PanelResult = GetTextForControl(textsDictionary, keyPageDescriptionCalculators, "Page_Text_PanelCalcArm_PanelResult"),
                Page_Text_PanelCalcArm_PanelSubsidies = GetTextForControl(textsDictionary, keyPageDescriptionCalculators, "Page_Text_PanelCalcArm_PanelSubsidies"),
                Page_Text_PanelCalcArm_PanelSubsidies_hide = GetTextForControl(textsDictionary, keyPageDescriptionCalculators, "Page_Text_PanelCalcArm_PanelSubsidies_hide"),
                Page_Text_PanelCalcArm_ButtonReset = GetTextForControl(textsDictionary, keyPageDescriptionCalculators, "Page_Text_PanelCalcArm_ButtonReset"),
                Page_Text_PanelCalcArm_PanelCreateArm = GetTextForControl(textsDictionary, keyPageDescriptionCalculators, "Page_Text_PanelCalcArm_PanelCreateArm"),
                Page_Text_PanelCalcArm_PanelResultResource = GetTextForControl(textsDictionary, keyPageDescriptionCalculators, "Page_Text_PanelCalcArm_PanelResultResource"),
                Page_Text_PanelCalcArm_UnitManifest = GetTextForControl(textsDictionary, keyPageDescriptionCalculators, "Page_Text_PanelCalcArm_UnitManifest"),
                Page_Text_PanelCalcArm_PanelAllResourceResult = GetTextForControl(textsDictionary, keyPageDescriptionCalculators, "Page_Text_PanelCalcArm_PanelAllResourceResult"),
            };


            // Reads the top-level section keyed "Controls" rather than one named after a page, and
            // fills TextsPage_Controls with it.
            Controls = new TextsPage_Controls()
            {
                Page_Text_ParametrsType = GetTextForControl(textsDictionary, keyControls, "Page_Text_ParametrsType"),
                Page_Text_ParametrsCountPieces = GetTextForControl(textsDictionary, keyControls, "Page_Text_ParametrsCountPieces"),
                Page_Text_ParametrsPointsPieces = GetTextForControl(textsDictionary, keyControls, "Page_Text_ParametrsPointsPieces"),

                Page_Text_NameResources_Eat = GetTextForControl(textsDictionary, keyControls, "Page_Text_NameResources_Eat"),
                Page_Text_NameResources_Stone = GetTextForControl(textsDictionary, keyControls, "Page_Text_NameResources_Stone"),
                Page_Text_NameResources_Wood = GetTextForControl(textsDictionary, keyControls, "Page_Text_NameResources_Wood"),
                Page_Text_NameResources_Ore = GetTextForControl(textsDictionary, keyControls, "Page_Text_NameResources_Ore"),
                Page_Text_NameResources_Gold = GetTextForControl(textsDictionary, keyControls, "Page_Text_NameResources_Gold"),
                Page_Text_NameResources_Time = GetTextForControl(textsDictionary, keyControls, "Page_Text_NameResources_Time"),
                Page_Text_NameResources_Power = GetTextForControl(textsDictionary, keyControls, "Page_Text_NameResources_Power"),
                Page_Text_NameResources_Anima = GetTextForControl(textsDictionary, keyControls, "Page_Text_NameResources_Anima"),
                Page_Text_NameResources_Books = GetTextForControl(textsDictionary, keyControls, "Page_Text_NameResources_Books"),


            };









        }

        /// <summary>
        /// Looks up a text by page key and then by text key, checking both levels with ContainsKey
        /// so that a missing page or key never throws a KeyNotFoundException. Either gap returns
        /// the fixed marker "***", which makes the gap visible on screen instead of leaving an
        /// empty or null label.
        /// </summary>
        private string GetTextForControl(Dictionary<string, Dictionary<string, string>> textsDictionary, string namePage, string nameKey)
        {
            if (textsDictionary.ContainsKey(namePage) && textsDictionary[namePage].ContainsKey(nameKey))
                return textsDictionary[namePage][nameKey];
            else
                return "***";
        }

        /// <summary>
        /// Reads an embedded resource by its manifest name and parses it into page name → (text key
        /// → text). This is not a general JSON parser. It expects a top-level object whose members
        /// are objects of quoted string values only: no deeper nesting, no numbers, no braces
        /// inside texts and no escaped quotes. Returns null only when the resource is absent.
        /// </summary>
        public static Dictionary<string, Dictionary<string, string>> LoadTextFromFile(string pathTextLanguageLoad)
        {
            Dictionary<string, Dictionary<string, string>> textsDictionary = new Dictionary<string,Dictionary<string,string>>();

            // The resource is looked up in the assembly that defines Language, using the full
            // manifest name built by the caller, for example
            // "LordsMobile_calk.LocalizationLanguage.TextsAppRU_ru.json".
            // GetManifestResourceStream returns null when no resource has that name.
            Stream stream = typeof(Language).GetTypeInfo().Assembly.GetManifestResourceStream(pathTextLanguageLoad);

            if (stream == null)
                return null;

            // Disposing the StreamReader also disposes the resource stream it wraps.
            using (StreamReader streamReader = new StreamReader(stream))
            {
                string allText = streamReader.ReadToEnd();

                // Strips every real carriage return, line feed and tab, both the file's layout and
                // any that appear inside a text. A line break can therefore reach a text only
                // through the two-character escape handled next.
                allText = Regex.Replace(allText, @"[\r\n\t]", "");

                // This must run after the removal above: turning the backslash-n pairs into real
                // newlines first would let the regex delete them again.
                allText = allText.Replace(@"\n", "\n");

                // Takes the text between the outer braces. The length argument is endJsonFileData
                // - 1, which equals the inner span only when '{' is the first character. For
                // "{X}", start is 1 and the last brace is at 2, so Substring(1, 1) gives "X".
                int startJsonFileData = allText.IndexOf('{') + 1;
                int endJsonFileData = allText.LastIndexOf("}");

                allText = allText.Substring(startJsonFileData, endJsonFileData - 1);

                // Each pass consumes one page section from the front of allText until nothing is
                // left.
                while (allText.Length > 0)
                {
                    // A page ends at the first '}', which is why no text may contain a closing
                    // brace: one would cut the page short.
                    int catigoryPageEndSymbol = allText.IndexOf("}");

                    string lineCategoryPage = allText.Substring(0, catigoryPageEndSymbol + 1);

                    // The comma after the page's closing brace separates it from the next page;
                    // when there is none, this is the last page and the loop ends after this pass.
                    // The remainder is trimmed so that the next page name starts at its quote.
                    int indexNextPage = allText.IndexOf(',', catigoryPageEndSymbol);

                    if (indexNextPage == -1)
                        allText = "";
                    else
                        allText = allText.Substring(indexNextPage + 1).Trim();

                    // The page name is everything before the first ':' in the section, so a page
                    // name cannot contain a colon.
                    int indexMark = lineCategoryPage.IndexOf(':');
                    string namePage = lineCategoryPage.Substring(0,indexMark);
                    TrimMark (ref namePage);
                    // Dictionary.Add throws ArgumentException if the resource holds two pages with
                    // the same name.
                    textsDictionary.Add(namePage, new Dictionary<string, string>());


                    // Drops all braces from the page body before splitting. For example, {
                    // "A":"x", "B":"y" } becomes the two entries "A":"x" and "B":"y".
                    List<string> listProperty =  SplitTextOnProperty(lineCategoryPage.Substring(indexMark + 1).Replace("{", "").Replace("}", ""));

                    for (int i = 0; i < listProperty.Count; i++)
                    {
                        // Splits at the first colon, so a text value may contain ':' while a key
                        // cannot.
                        int indexAssociationPropertyMark = listProperty[i].IndexOf(':');

                        // An entry without a colon is skipped rather than treated as an error.
                        if (indexAssociationPropertyMark != -1)
                        {
                            string nameProperty = listProperty[i].Substring(0,indexAssociationPropertyMark);
                            TrimMark(ref nameProperty);
                            string textProperty = listProperty[i].Substring(indexAssociationPropertyMark + 1);
                            TrimMark(ref textProperty);

                            // A key repeated within one page makes Add throw ArgumentException.
                            textsDictionary[namePage].Add(nameProperty, textProperty);
                        }
                    }

                }

            }


            return textsDictionary;
        }

        /// <summary>
        /// Cuts a page body into entries of the form "name":"value" by counting quotes rather than
        /// splitting on commas, so commas inside a value are kept. For "a":"b","c":"d" the first
        /// entry spans the quotes at 0, 2, 4 and 6. The next comma at 7 moves the position to 8,
        /// the second entry is "c":"d", and no comma follows, so the loop ends.
        /// </summary>
        private static List<string> SplitTextOnProperty(string lineCategoryPage)
        {
            List<string> listProperty = new List<string>();

            int pageTextPosition = 0;

            while (pageTextPosition != lineCategoryPage.Length)
            {
                // Searching from the current position for the next quote skips any spaces or
                // commas before an entry.
                pageTextPosition = lineCategoryPage.IndexOf("\"", pageTextPosition);

                // No further quote means no more entries; setting the position to the length ends
                // the loop.
                if (pageTextPosition == -1)
                {
                    pageTextPosition = lineCategoryPage.Length;
                }
                else
                {
                    int endPositionMark = pageTextPosition;

                    // The three further quotes are the closing quote of the name and the opening
                    // and closing quotes of the value. An escaped quote inside a name or value
                    // would be counted as one of them and shift every later entry.
                    for (int i = 0; i < 3; i++)
                        endPositionMark = lineCategoryPage.IndexOf("\"", endPositionMark + 1);

                    // The entry includes both outer quotes; TrimMark removes them later.
                    listProperty.Add(lineCategoryPage.Substring(pageTextPosition, endPositionMark + 1 - pageTextPosition));

                    // The comma is searched from the value's closing quote onward, so commas
                    // inside the value are not taken as separators.
                    int dilemit = lineCategoryPage.IndexOf(',', endPositionMark);
                                        
                    // With no comma left, the position jumps to the end and this entry is the
                    // last.
                    pageTextPosition = (dilemit == -1) ? lineCategoryPage.Length : dilemit + 1;



                }
            }

            return listProperty;
        }

        /// <summary>
        /// Removes the first and the last double quote, then trims whitespace. Example: ` "Title" `
        /// has quotes at 1 and 7; after removing them and trimming, the result is "Title". Because
        /// Trim runs after the quotes are gone, spaces inside the quotes are lost too, as are
        /// leading or trailing newlines produced from escapes. A string with no quote makes Remove
        /// throw ArgumentOutOfRangeException, since IndexOf returns -1.
        /// </summary>
        private static void TrimMark (ref string str)
        {
            int startTrimSecond = str.IndexOf("\"");
            int endTrimSecond = str.LastIndexOf("\"");

            // The last quote is removed first so that the index of the first quote stays valid;
            // removing the first quote first would shift the last one left by one position.
            str = str.Remove(endTrimSecond, 1);
            str = str.Remove(startTrimSecond, 1);

            str = str.Trim();
        }
    }
}

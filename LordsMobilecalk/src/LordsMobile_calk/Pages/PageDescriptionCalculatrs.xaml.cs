/*
 * A single description page, built once, that lets the user switch between five help panels, each
 * a heading and paragraphs in the app's current language. The constructor first gathers each
 * panel's localized strings into _textsPanels. It then builds a grid with a title, five buttons, a
 * banner and a scrolling stack, and finally fills the stack with the Description panel. Every
 * button carries its panel's enum value, and a click passes that value to ShowPanel, which clears
 * the stack and adds one label per string of the chosen panel. The stack and the text table are
 * the state these steps share.
 */
using System;
using System.Collections.Generic;
using LordsMobile_calk.AdMob;
using LordsMobile_calk.Controls;
using LordsMobile_calk.LocalizationLanguage;
using LordsMobile_calk.settings;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LordsMobile_calk.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PageDescriptionCalculatrs : ContentView
    {
        /// <summary>
        /// Instance reads Value in its own static initializer, which runs right after this one in
        /// textual order, so the page is built as soon as the type is initialized; the Lazy does
        /// not defer it past that point.
        /// </summary>
        private static readonly Lazy<PageDescriptionCalculatrs> _instance = new Lazy<PageDescriptionCalculatrs>(() => new PageDescriptionCalculatrs());
        /// <summary>
        /// The one shared page; its texts are read once, in the constructor, so they are those of
        /// the language set in UserData at that moment.
        /// </summary>
        public static PageDescriptionCalculatrs Instance = _instance.Value;

        /// <summary>
        /// The stack inside the scroll view; CreateContentPage creates it and ShowPanel empties and
        /// refills it on every switch.
        /// </summary>
        private StackLayout _panelDescription;
        /// <summary>
        /// The texts of each panel: its title first, then its texts in the order of
        /// TextsPage_DescriptionCalculator.
        /// </summary>
        private Dictionary<_panelsDescription, string[]> _textsPanels;

        /// <summary>
        /// Keys of _textsPanels and the ids the buttons carry; a value added here also needs a
        /// dictionary entry, or ShowPanel throws KeyNotFoundException for it.
        /// </summary>
        enum _panelsDescription
        {
            Description, Research, Accelerate, Pacts, Arm
        }

        private PageDescriptionCalculatrs()
        {
            InitializeComponent();
            SetTextsPanels();
            CreateContentPage();
            // The order matters: ShowPanel reads both _textsPanels and _panelDescription, so it
            // can run only after SetTextsPanels and CreateContentPage have set them.
            ShowPanel(_panelsDescription.Description);
        }

        private void SetTextsPanels()
        {
            // The texts come from the language object current at this call; nothing on this page
            // reads them again later.
            TextsPage_DescriptionCalculator texts = UserData.LanguageApp.DescriptionCalculator;

            // Each array must keep its heading at index 0, because ShowPanel styles that element
            // as the title; every later element becomes one paragraph, so adding a string to an
            // array is enough to show one more paragraph.
            _textsPanels = new Dictionary<_panelsDescription, string[]>
            {
                { _panelsDescription.Description, new[] { texts.Page_Text_PanelDescription_Title, texts.Page_Text_PanelDescription_Description, texts.Page_Text_PanelDescription_ExampleHund,
                    texts.Page_Text_PanelDescription_ListCalculators, texts.Page_Text_PanelDescription_DescriptionPanelNavigation, texts.Page_Text_PanelDescription_DescriptionPanelHelp,
                    texts.Page_Text_PanelDescription_DontHaveData, texts.Page_Text_PanelDescription_FinishDescription } },
                { _panelsDescription.Research, new[] { texts.Page_Text_PanelCalcResearch_Title, texts.Page_Text_PanelCalcResearch_Description, texts.Page_Text_PanelCalcResearch_BeginEnteryData,
                    texts.Page_Text_PanelCalcResearch_DescriptionParametrs, texts.Page_Text_PanelCalcResearch_DescriptionEnteryLVL, texts.Page_Text_PanelCalcResearch_SaveAndLoadData,
                    texts.Page_Text_PanelCalcResearch_PSDataSave, texts.Page_Text_PanelCalcResearch_FinishEntryData, texts.Page_Text_PanelCalcResearch_ComponentsResearch,
                    texts.Page_Text_PanelCalcResearch_ButtonsPlusAndMinus, texts.Page_Text_PanelCalcResearch_ButtonPlusModYellow, texts.Page_Text_PanelCalcResearch_ButtonMinusModYellow,
                    texts.Page_Text_PanelCalcResearch_ModeYellowExample, texts.Page_Text_PanelCalcResearch_ButtonGray, texts.Page_Text_PanelCalcResearch_PanelResources,
                    texts.Page_Text_PanelCalcResearch_RedBackground, texts.Page_Text_PanelCalcResearch_ButtonList } },
                { _panelsDescription.Accelerate, new[] { texts.Page_Text_PanelCalcAccelerate_Title, texts.Page_Text_PanelCalcAccelerate_Description, texts.Page_Text_PanelCalcAccelerate_SelectAccelereate,
                    texts.Page_Text_PanelCalcAccelerate_CountTypeAccelerate, texts.Page_Text_PanelCalcAccelerate_EntryData, texts.Page_Text_PanelCalcAccelerate_Result,
                    texts.Page_Text_PanelCalcAccelerate_RemoveType } },
                { _panelsDescription.Pacts, new[] { texts.Page_Text_PanelCalcPacts_Title, texts.Page_Text_PanelCalcPacts_Description, texts.Page_Text_PanelCalcPacts_CalclulationResource,
                    texts.Page_Text_PanelCalcPacts_ParametrsSpeed, texts.Page_Text_PanelCalcPacts_DescriptionMode, texts.Page_Text_PanelCalcPacts_ModePoints,
                    texts.Page_Text_PanelCalcPacts_ModePointsWorking, texts.Page_Text_PanelCalcPacts_ModePointsResult, texts.Page_Text_PanelCalcPacts_ModeCount,
                    texts.Page_Text_PanelCalcPacts_ModeCountWorking, texts.Page_Text_PanelCalcPacts_ModeCountResult, texts.Page_Text_PanelCalcPacts_PanelResult,
                    texts.Page_Text_PanelCalcPacts_UserData, texts.Page_Text_PanelCalcPacts_FieldUserPoints, texts.Page_Text_PanelCalcPacts_UserDataResult } },
                { _panelsDescription.Arm, new[] { texts.Page_Text_PanelCalcArm_Title, texts.Page_Text_PanelCalcArm_Description, texts.Page_Text_PanelCalcArm_DescriptionResource,
                    texts.Page_Text_PanelCalcArm_EnumPanels, texts.Page_Text_PanelCalcArm_PanelParametrs, texts.Page_Text_PanelCalcArm_SpeedTraning,
                    texts.Page_Text_PanelCalcArm_CountPoints, texts.Page_Text_PanelCalcArm_PanelResult, texts.Page_Text_PanelCalcArm_PanelSubsidies,
                    texts.Page_Text_PanelCalcArm_PanelSubsidies_hide, texts.Page_Text_PanelCalcArm_ButtonReset, texts.Page_Text_PanelCalcArm_PanelCreateArm,
                    texts.Page_Text_PanelCalcArm_PanelResultResource, texts.Page_Text_PanelCalcArm_UnitManifest, texts.Page_Text_PanelCalcArm_PanelAllResourceResult } }
            };
        }

        /// <summary>
        /// Rows: the page title, the five buttons, the banner, the scrolling panel.
        /// </summary>
        private void CreateContentPage()
        {
            // Five equal star columns hold the five panel buttons; the three Auto rows take only
            // the height their content needs, and the last star row gives the scroll view all the
            // height that remains.
            Grid contentGeneral = new Grid
            {
                BackgroundColor = ControlParametrs.colorBorderPanels,
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Padding = 5,
                RowSpacing = 5,
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = GridLength.Star },
                    new ColumnDefinition { Width = GridLength.Star },
                    new ColumnDefinition { Width = GridLength.Star },
                    new ColumnDefinition { Width = GridLength.Star },
                    new ColumnDefinition { Width = GridLength.Star }
                },
                RowDefinitions =
                {
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Star }
                }
            };

            Content = contentGeneral;

            TextsPage_DescriptionCalculator texts = UserData.LanguageApp.DescriptionCalculator;
            Label lblTitle = new Label
            {
                Text = texts.Page_TitleText,
                BackgroundColor = ControlParametrs._contentBackgroundColor,
                TextColor = Color.Yellow,
                FontSize = 24,
                Margin = new Thickness(5, 5),
                VerticalTextAlignment = TextAlignment.Center,
                HorizontalTextAlignment = TextAlignment.Center
            };
            contentGeneral.Children.Add(lblTitle, 0, 0);
            // Placed in column 0 and then spanned over all five columns, so the title runs across
            // the full width of the grid.
            Grid.SetColumnSpan(lblTitle, contentGeneral.ColumnDefinitions.Count);

            // Incremented after each use, so the buttons land in columns 0 to 4 of row 1, in the
            // same order as the enum.
            int columnIndex = 0;
            contentGeneral.Children.Add(CreateButtonPanel(texts.Button_Text_Description, _panelsDescription.Description), columnIndex++, 1);
            contentGeneral.Children.Add(CreateButtonPanel(texts.Button_Text_Research, _panelsDescription.Research), columnIndex++, 1);
            contentGeneral.Children.Add(CreateButtonPanel(texts.Button_Text_Accelerate, _panelsDescription.Accelerate), columnIndex++, 1);
            contentGeneral.Children.Add(CreateButtonPanel(texts.Button_Text_Pacts, _panelsDescription.Pacts), columnIndex++, 1);
            contentGeneral.Children.Add(CreateButtonPanel(texts.Button_Text_Arm, _panelsDescription.Arm), columnIndex++, 1);

            var banner_lbl = new LabelForBanner();
            contentGeneral.Children.Add(banner_lbl, 0, 2);
            Grid.SetColumnSpan(banner_lbl, contentGeneral.ColumnDefinitions.Count);

            var banner = new AdMobConrol { AdUnitId = AppConstants.AdMob_bannerDescriptionAppID };
            // The label and the banner share the cell in row 2; the banner, added later, is drawn
            // above the label.
            contentGeneral.Children.Add(banner, 0, 2);
            Grid.SetColumnSpan(banner, contentGeneral.ColumnDefinitions.Count);

            _panelDescription = new StackLayout
            {
                BackgroundColor = ControlParametrs._contentBackgroundColor,
                Orientation = StackOrientation.Vertical,
                Padding = 10
            };
            // The scroll view sits in the star row, so a panel taller than the remaining height
            // scrolls instead of stretching the grid.
            ScrollView scrollView = new ScrollView { Orientation = ScrollOrientation.Vertical, Content = _panelDescription };
            contentGeneral.Children.Add(scrollView, 0, 3);
            Grid.SetColumnSpan(scrollView, contentGeneral.ColumnDefinitions.Count);
        }

        /// <summary>
        /// Builds one styled button per panel; the enum value stored in IdEvent is how the shared
        /// click handler tells the five buttons apart.
        /// </summary>
        private ButtonCategoryEvent CreateButtonPanel(string text, _panelsDescription idPanel)
        {
            ButtonCategoryEvent button = new ButtonCategoryEvent
            {
                Text = text,
                IdEvent = idPanel,
                FontFamily = ControlParametrs._contentTypeText,
                FontSize = ControlParametrs.textSizeUIControls,
                TextColor = ControlParametrs.colorTextButton,
                BackgroundColor = ControlParametrs.colorContentButtons,
                Padding = 0
            };
            button.Clicked += BtnPanel_onClick;
            return button;
        }

        private void BtnPanel_onClick(object sender, EventArgs e)
        {
            // The casts require the sender to be a ButtonCategoryEvent and its IdEvent to hold a
            // _panelsDescription value, as CreateButtonPanel sets it.
            ShowPanel((_panelsDescription)((ButtonCategoryEvent)sender).IdEvent);
        }

        private void ShowPanel(_panelsDescription idPanel)
        {
            // Clearing first makes each switch replace the shown panel instead of appending to it.
            _panelDescription.Children.Clear();

            // For example, Accelerate maps to seven strings, which give one heading label followed
            // by six paragraph labels.
            string[] texts = _textsPanels[idPanel];
            _panelDescription.Children.Add(new Label
            {
                Text = texts[0],
                TextColor = Color.Yellow,
                FontFamily = ControlParametrs._contentTypeText,
                FontSize = 21,
                HorizontalTextAlignment = TextAlignment.Center
            });

            // Starting at 1 skips the heading, so a panel with only a title shows just that one
            // label.
            for (int i = 1; i < texts.Length; i++)
            {
                _panelDescription.Children.Add(new Label
                {
                    Text = texts[i],
                    TextColor = ControlParametrs._contentTextColor,
                    FontFamily = ControlParametrs._contentTypeText,
                    FontSize = 15
                });
            }
        }
    }
}

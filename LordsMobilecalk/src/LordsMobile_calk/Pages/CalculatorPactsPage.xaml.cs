/*
 * Builds a calculator view that tells how many of each of four fixed pacts, plus one pact the user
 * describes, are needed and what they cost in resources and time. The constructor lays out a
 * scrolling settings panel, an on-screen keypad and a result table. Every entry is disabled, so
 * its text changes only through the keypad, which writes into whichever settings line was last
 * tapped. Each keypad press and each switch toggle calls ShowResultData. That method reads all
 * entries, updates the shared _pacts list (cost reductions, the user pact's points and time) and
 * rewrites the labels each pact holds in the table. ShowResultData can run only once the entries,
 * both switches and every pact's result labels exist, so the constructor calls it last.
 */
using System;
using System.Collections.Generic;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using LordsMobile_calk.settings;
using static LordsMobile_calk.UserData;

namespace LordsMobile_calk.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CalculatorPactsPage : ContentView
    {
        static readonly Lazy<CalculatorPactsPage> _instance = new Lazy<CalculatorPactsPage>(() => new CalculatorPactsPage());
        /// <summary>
        /// Instance reads the Lazy's Value in its own static initializer, so the single page is
        /// built the first time the class is touched; the constructor has no access modifier and is
        /// therefore private.
        /// </summary>
        public static CalculatorPactsPage Instance = _instance.Value;

        /// <summary>
        /// Kept as fields because CreateLineSettins fills them through ref parameters; _lblTaskName
        /// is the count line's label, whose wording SwapMode_Clicke swaps between the points mode
        /// and the count mode.
        /// </summary>
        Label _lblSpeedCreatePact, _lblTaskName, _lblUserPointsOnePact, _lblTimeDataValue;
        /// <summary>
        /// ShowResultData parses the text of these entries, and BtnNumberUI_Clicked compares the
        /// active entry against these references to decide which may take a comma and which must
        /// stay a whole uint.
        /// </summary>
        Entry _entrySpeedCreatePact, _entryCountTask, _entryUserPointsOnePact, _entryTimeDataValue, _entryConstReduction_pact1, _entryConstReduction_pact2, _entryConstReduction_pact3, _entryConstReduction_pact4;
        Switch _switchUseBonusSpeed, _switchMod;
        /// <summary>
        /// The settings frame last tapped, coloured by SelectSettings_Focus; it stays null until
        /// the first tap, and while it is null the keypad does nothing.
        /// </summary>
        StackLayout _activeLineSettings;

        /// <summary>
        /// Margin shared by every settings line and switch row.
        /// </summary>
        Thickness _marginContentPanelSeetigs = new Thickness(5, 0, 5, 0);
        /// <summary>
        /// The first four pacts are fixed, with a time string read as days:hours:minutes:seconds.
        /// The last, named "*", is the user's own pact: ShowResultData overwrites its Points and
        /// SetTime from the user entries and leaves its CostReduction at 1. CreatePanelResult gives
        /// one table row to each entry in list order, and ShowResultData sets reductions by index 0
        /// to 3, so the fixed pacts must keep these positions.
        /// </summary>
        readonly List<Controls.Pact> _pacts = new List<Controls.Pact>
        {
            new Controls.Pact
            {
                Name = LanguageApp.CalculatorPacts.Page_Text_ParametrsPact1,
                SetTime = "00:01:30:00",
                Points = 1200,
                Res_eat = 10000,
                Res_stone = 10000,
                Res_wood = 10000,
                Res_ore = 10000,
                Res_gold = 1000,
                Res_anima = 10000,
            },
            new Controls.Pact
            {
                Name = LanguageApp.CalculatorPacts.Page_Text_ParametrsPact2,
                SetTime = "00:03:00:00",
                Points = 2400,
                Res_eat = 24000,
                Res_stone = 24000,
                Res_wood = 24000,
                Res_ore = 24000,
                Res_gold = 2400,
                Res_anima = 24000,
            },
            new Controls.Pact
            {
                Name = LanguageApp.CalculatorPacts.Page_Text_ParametrsPact3,
                SetTime = "00:05:00:00",
                Points = 4800,
                Res_eat = 50000,
                Res_stone = 50000,
                Res_wood = 50000,
                Res_ore = 50000,
                Res_gold = 5000,
                Res_anima = 50000,
            },
            new Controls.Pact
            {
                Name = LanguageApp.CalculatorPacts.Page_Text_ParametrsPact4,
                SetTime = "00:08:00:00",
                Points = 9000,
                Res_eat = 100000,
                Res_stone = 100000,
                Res_wood = 100000,
                Res_ore = 100000,
                Res_gold = 10000,
                Res_anima = 100000,
            },

            new Controls.Pact
            {
                Name = "*",
                SetTime = "00:00:00:00",
                CostReduction = 1,
                Points = 0,
                Res_eat = 0,
                Res_stone = 0,
                Res_wood = 0,
                Res_ore = 0,
                Res_gold = 0,
                Res_anima = 0,
            }
        };

        // constructor
        CalculatorPactsPage()
        {
            InitializeComponent();
            // CreatePageCalculatorPacts assigns Content itself, replacing whatever the XAML load
            // put there.
            CreatePageCalculatorPacts();
        }

        void CreatePageCalculatorPacts()
        {
            // create content panel
            Grid gridContent = new Grid
            {
                BackgroundColor = ControlParametrs.colorBorderPanels,
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Padding = 5,
                RowSpacing = 5
            };
            // Column 0 takes the remaining width for the scrolling settings and results, and
            // column 1 sizes itself to the keypad.
            gridContent.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            gridContent.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });

            gridContent.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });

            gridContent.Children.Add(CreateContentPanel(), 0, 0);
            gridContent.Children.Add(CreatePanel_UserControlsNumbers(), 1, 0);
            Content = gridContent;

            // Called only after both panels are built, because it parses the settings entries and
            // writes into each pact's result labels, all of which are created above.
            ShowResultData();
        }

        // panel settings and result
        ScrollView CreateContentPanel()
        {
            // Vertical scrolling lets the settings, the ad and the result table grow past the
            // screen height, while the keypad in the outer grid stays in place beside them.
            ScrollView scrollView = new ScrollView { Orientation = ScrollOrientation.Vertical, HorizontalOptions = LayoutOptions.FillAndExpand, VerticalOptions = LayoutOptions.FillAndExpand };

            // containerContent
            Grid containerContent = new Grid
            {
                BackgroundColor = ControlParametrs.colorBorderPanels,
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                RowSpacing = 5
            };

            containerContent.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });

            containerContent.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star }); // simple and result
            containerContent.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto }); // ad 
            containerContent.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto }); // result window

            scrollView.Content = containerContent;
            int nextRow = 0;
            // Row 0 gets the settings panel, and nextRow then points at the ad row.
            containerContent.Children.Add(CreatePanelSettings(), 0, nextRow++);

            // ad
            var lblAd = new AdMob.LabelForBanner();
            // The placeholder label and the banner share row 1 and both span the full width, so
            // the banner is drawn over the label, which is added first.
            containerContent.Children.Add(lblAd, 0, nextRow);
            Grid.SetColumnSpan(lblAd, containerContent.ColumnDefinitions.Count);

            var ad = CreateBannerAdMob();
            containerContent.Children.Add(ad, 0, nextRow);
            Grid.SetColumnSpan(ad, containerContent.ColumnDefinitions.Count);
            nextRow++;

            // The result table goes into the last row, row 2.
            containerContent.Children.Add(CreatePanelResult(), 0, nextRow++);

            return scrollView;
        }

        // panel settings and data
        Grid CreatePanelSettings()
        {
            // Two equal columns: column 0 carries the titles and the stack of settings lines, and
            // column 1 holds the data panel and the instructions beside them.
            Grid gridSettings = new Grid
            {
                BackgroundColor = ControlParametrs._contentBackgroundColor,
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.EndAndExpand,
                RowSpacing = 0,
                Margin = new Thickness(2),
                Padding = new Thickness(2)
            };
            gridSettings.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            gridSettings.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });

            /// создаём линии настроек

            gridSettings.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto }); // header 1
            gridSettings.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star }); // header 2
            gridSettings.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star }); // speed
            gridSettings.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star }); // count
            gridSettings.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star }); // use increase speed
            gridSettings.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star }); // label 2, title reduction costs
            gridSettings.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star }); // reduc pact 1
            gridSettings.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star }); // reduc pact 2
            gridSettings.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star }); // reduc pact 3
            gridSettings.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star }); // reduc pact 4


            int nextRow = 0;

            // title panel settings
            Label lblTitle = CreateTitleLabelForPanel(LanguageApp.CalculatorPacts.Page_TitleText, TextAlignment.Center, 24);
            gridSettings.Children.Add(lblTitle, 0, nextRow);
            // The page title spans both columns of row 0.
            Grid.SetColumnSpan(lblTitle, gridSettings.ColumnDefinitions.Count);
            nextRow++;

            // settings title 
            Label lblTitleSetings = CreateTitleLabelForPanel(LanguageApp.CalculatorPacts.Page_Text_Parametrs, TextAlignment.Start, 21);
            gridSettings.Children.Add(lblTitleSetings, 0, nextRow);
            nextRow++;

            // Each call builds a framed line and writes the new label and entry back into the
            // fields passed by ref; the speed line fills row 2, the count line row 3 and the bonus
            // switch row 4.
            gridSettings.Children.Add(CreateLineSettins(ref _lblSpeedCreatePact, LanguageApp.CalculatorPacts.Page_Text_SpeedCreatePacts, ref _entrySpeedCreatePact), 0, nextRow);
            nextRow++;
            gridSettings.Children.Add(CreateLineSettins(ref _lblTaskName, LanguageApp.CalculatorPacts.Page_Text_MinCountPoints, ref _entryCountTask), 0, nextRow);
            nextRow++;
            gridSettings.Children.Add(CreateSwitch(LanguageApp.CalculatorPacts.Swith_Text_BonusSpeedCreate, ref _switchUseBonusSpeed), 0, nextRow);
            nextRow++;

            // work with reduction costs pact
            gridSettings.Children.Add(CreateTitleLabelForPanel(LanguageApp.CalculatorPacts.Page_Text_TitlePanelCostReduction, TextAlignment.Start, 21), 0, nextRow);
            nextRow++;
            // The local labels only satisfy the ref parameter: CreateLineSettins replaces them
            // with its own label, and they are not used afterwards. The four reduction lines fill
            // rows 6 to 9.
            Label lblPactReduction = new Label();
            gridSettings.Children.Add(CreateLineSettins(ref lblPactReduction, LanguageApp.CalculatorPacts.Page_Text_ParametrsPact1, ref _entryConstReduction_pact1), 0, nextRow);
            nextRow++;
            ///////
            Label lblPactReduction2 = new Label();
            gridSettings.Children.Add(CreateLineSettins(ref lblPactReduction2, LanguageApp.CalculatorPacts.Page_Text_ParametrsPact2, ref _entryConstReduction_pact2), 0, nextRow);
            nextRow++;
            ///////
            Label lblPactReduction3 = new Label();
            gridSettings.Children.Add(CreateLineSettins(ref lblPactReduction3, LanguageApp.CalculatorPacts.Page_Text_ParametrsPact3, ref _entryConstReduction_pact3), 0, nextRow);
            nextRow++;
            ///////
            Label lblPactReduction4 = new Label();
            gridSettings.Children.Add(CreateLineSettins(ref lblPactReduction4, LanguageApp.CalculatorPacts.Page_Text_ParametrsPact4, ref _entryConstReduction_pact4), 0, nextRow);
            nextRow++;


            // create panel data
            nextRow = 1;
            // The data panel sits in column 1 from row 1 and spans 4 rows, beside the settings
            // title and the speed, count and switch lines.
            Grid panelData = CreatePanelDataAndMod();
            gridSettings.Children.Add(panelData, 1, nextRow);
            Grid.SetRowSpan(panelData, 4);

            // The instructions start in row 5 and span the remaining 10 - 5 = 5 rows, down to the
            // last reduction line.
            nextRow = 5;
            // create instriction user
            Label lblInstr = new Label { Text = LanguageApp.CalculatorPacts.Page_Text_Instriction, TextColor = ControlParametrs._contentTextColor, FontFamily = ControlParametrs._contentTypeText, FontSize = 13, Margin = new Thickness(2, 5, 2, 2), VerticalTextAlignment = TextAlignment.Center, HorizontalTextAlignment = TextAlignment.Center };
            gridSettings.Children.Add(lblInstr, 1, nextRow);
            Grid.SetRowSpan(lblInstr, gridSettings.RowDefinitions.Count - nextRow);

            return gridSettings;
        }

        // panel calculate result 
        Grid CreatePanelResult()
        {
            Grid gridResult = new Grid
            {
                BackgroundColor = ControlParametrs._contentBackgroundColor,
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                RowSpacing = 2,
                Padding = 4
            };
            // One column for each label FillGridResultLabels places: name, points, count, time,
            // then eat, stone, wood, ore, gold and anima; the time column, index 3, is the only
            // star column and takes any spare width.
            gridResult.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            gridResult.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            gridResult.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            gridResult.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            gridResult.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            gridResult.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            gridResult.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            gridResult.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            gridResult.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            gridResult.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });

            // Rows are the title, the header and then one row for each of the five entries in
            // _pacts.
            gridResult.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto }); // title
            gridResult.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto }); // head
            gridResult.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto }); // lbl pact 1
            gridResult.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto }); // lbl pact 2
            gridResult.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto }); // lbl pact 3
            gridResult.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto }); // lbl pact 4
            gridResult.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto }); // lbl pact mod

            // заголовок
            int nextRow = 0;
            Label lblTitle = CreateTitleLabelForPanel(LanguageApp.CalculatorPacts.Page_Text_TitleResult, TextAlignment.Start, 17);
            gridResult.Children.Add(lblTitle, 0, nextRow);
            Grid.SetColumnSpan(lblTitle, gridResult.ColumnDefinitions.Count);
            nextRow++;

            // head lbl
            Controls.ExtendLabelsResourceData extendLabelsResourceData = new Controls.ExtendLabelsResourceData();
            // The header row's labels come from CreateDefaultTitleLabels, which gets
            // CreateLabelResult as the factory for each label.
            extendLabelsResourceData.CreateDefaultTitleLabels(CreateLabelResult);
            FillGridResultLabels(ref gridResult, extendLabelsResourceData, nextRow++);


            // Each pact gets its own label set, stored on the pact so that ShowResultData later
            // writes its count, time and resource values into the same labels placed in the grid
            // here.
            foreach (var pact in _pacts)
            {
                pact.LabelsResourceShowing = new Controls.ExtendLabelsResourceData();
                pact.LabelsResourceShowing.CreateDefaultTitleLabels(CreateLabelResult);
                pact.LabelsResourceShowing.NameLBL.Text = pact.Name;
                pact.LabelsResourceShowing.PointsLBL.Text = pact.Points.ToString();

                FillGridResultLabels(ref gridResult, pact.LabelsResourceShowing, nextRow++);
            }

            return gridResult;
        }

        /// <summary>
        /// Places one row's ten labels into consecutive columns starting at indexColumnStart; this
        /// order must match the column layout in CreatePanelResult, where only column 3, the time
        /// label, stretches.
        /// </summary>
        void FillGridResultLabels(ref Grid gridFilling, Controls.ExtendLabelsResourceData extendLabelsResourceData, int indexRow, int indexColumnStart = 0)
        {
            gridFilling.Children.Add(extendLabelsResourceData.NameLBL, indexColumnStart, indexRow);
            indexColumnStart++;

            gridFilling.Children.Add(extendLabelsResourceData.PointsLBL, indexColumnStart, indexRow);
            indexColumnStart++;

            gridFilling.Children.Add(extendLabelsResourceData.CountEntityLBL, indexColumnStart, indexRow);
            indexColumnStart++;

            gridFilling.Children.Add(extendLabelsResourceData.Res_timeLBL, indexColumnStart, indexRow);
            indexColumnStart++;

            gridFilling.Children.Add(extendLabelsResourceData.Res_eatLBL, indexColumnStart, indexRow);
            indexColumnStart++;

            gridFilling.Children.Add(extendLabelsResourceData.Res_stoneLBL, indexColumnStart, indexRow);
            indexColumnStart++;

            gridFilling.Children.Add(extendLabelsResourceData.Res_woodLBL, indexColumnStart, indexRow);
            indexColumnStart++;

            gridFilling.Children.Add(extendLabelsResourceData.Res_oreLBL, indexColumnStart, indexRow);
            indexColumnStart++;

            gridFilling.Children.Add(extendLabelsResourceData.Res_goldLBL, indexColumnStart, indexRow);
            indexColumnStart++;

            gridFilling.Children.Add(extendLabelsResourceData.Res_animaLBL, indexColumnStart, indexRow);
            indexColumnStart++;
        }
        /// <summary>
        /// Factory for one result cell, passed as a delegate to CreateDefaultTitleLabels so the
        /// header and the pact rows share one font, size and centring.
        /// </summary>
        Label CreateLabelResult(string textLabel)
        {
            return new Label
            {
                Text = textLabel,
                TextColor = ControlParametrs._contentTextColor,
                FontFamily = ControlParametrs._contentTypeText,
                FontSize = 12,
                VerticalTextAlignment = TextAlignment.Center,
                HorizontalTextAlignment = TextAlignment.Center
            };
        }

        // atributes in on line
        StackLayout CreateLineSettins(ref Label lblSettings, string textLabel, ref Entry entrySettngs)
        {
            // The outer layout acts as a frame: its padding of ControlParametrs.SizeBorder leaves
            // a strip around the inner line, and SelectSettings_Focus colours this layout, so the
            // strip shows which line is selected.
            StackLayout borderAndLine = new StackLayout
            {
                BackgroundColor = ControlParametrs._contentBackgroundColor,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Center,
                Padding = ControlParametrs.SizeBorder,
                Margin = _marginContentPanelSeetigs
            };
            borderAndLine.GestureRecognizers.Add(new TapGestureRecognizer // event with click of border, determining was user select this setting or not
            {
                Command = new Command(() => { SelectSettings_Focus(borderAndLine); }),
                NumberOfTapsRequired = 1
            });

            StackLayout lineSettings = new StackLayout
            {
                BackgroundColor = ControlParametrs._contentBackgroundColor,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                Orientation = StackOrientation.Horizontal
            };

            // create label for line
            lblSettings = new Label
            {
                Text = textLabel,
                TextColor = ControlParametrs._contentTextColor,
                FontFamily = ControlParametrs._contentTypeText,
                FontSize = 13,
                Margin = new Thickness(2),
                VerticalTextAlignment = TextAlignment.Center,
                HorizontalTextAlignment = TextAlignment.Start,
            };

            // create entry for line
            entrySettngs = new Entry { Text = "0", WidthRequest = 100, BackgroundColor = Color.White, Margin = new Thickness(0, 2, 2, 2), HorizontalTextAlignment = TextAlignment.End, HorizontalOptions = LayoutOptions.EndAndExpand, VerticalOptions = LayoutOptions.Center };
            // Disabled so the platform keyboard never opens; the text changes only through
            // BtnNumberUI_Clicked, and the starting "0" lets ShowResultData parse the entry before
            // any input.
            entrySettngs.IsEnabled = false;


            // The add order matters: BtnNumberUI_Clicked reaches the entry as Children[1] of this
            // line, which must be Children[0] of the frame, so the label comes first here.
            lineSettings.Children.Add(lblSettings);
            lineSettings.Children.Add(entrySettngs);

            borderAndLine.Children.Add(lineSettings);

            return borderAndLine;
        }

        // method when user select settings, this methdo change def color select line
        void SelectSettings_Focus(StackLayout lineSettings)
        {
            // Only one frame is highlighted at a time: the previous one gets the normal background
            // back before the tapped one is coloured, and tapping the same line again keeps it
            // highlighted.
            if (_activeLineSettings != null)
                _activeLineSettings.BackgroundColor = ControlParametrs._contentBackgroundColor;

            _activeLineSettings = lineSettings;
            lineSettings.BackgroundColor = ControlParametrs.ColorBorderActiveElemetn;

        }

        // create switch 
        StackLayout CreateSwitch(string text, ref Switch uSwitch)
        {
            StackLayout containerSwitch = new StackLayout
            {
                BackgroundColor = ControlParametrs._contentBackgroundColor,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Center,
                Margin = _marginContentPanelSeetigs,
                Orientation = StackOrientation.Horizontal
            };

            Label lblText = new Label { Text = text, BackgroundColor = ControlParametrs._contentBackgroundColor, TextColor = ControlParametrs._contentTextColor, FontSize = 13, FontFamily = ControlParametrs._contentTypeText, VerticalTextAlignment = TextAlignment.Center, HorizontalTextAlignment = TextAlignment.Start, HorizontalOptions = LayoutOptions.Start };
            // The handler recomputes the results on every toggle; this helper builds only the
            // bonus-speed switch, whose state ShowResultData turns into an extra 10 percent of
            // speed.
            uSwitch = new Switch { VerticalOptions = LayoutOptions.Center, HorizontalOptions = LayoutOptions.CenterAndExpand };
            uSwitch.Toggled += UseBonusSpeed;

            containerSwitch.Children.Add(lblText);
            containerSwitch.Children.Add(uSwitch);

            return containerSwitch;
        }

        void UseBonusSpeed(object sender, ToggledEventArgs e)
        {
            ShowResultData();
        }

        // panel with mod comming data
        Grid CreatePanelDataAndMod()
        {
            // Three rows: the mode selector, the points of one user pact and the time of one user
            // pact.
            Grid panelModAndUserData = new Grid
            {
                BackgroundColor = ControlParametrs._contentBackgroundColor,
                Padding = 5,
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Margin = new Thickness(0, 2)
            };

            panelModAndUserData.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            panelModAndUserData.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            panelModAndUserData.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            panelModAndUserData.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

            int nextRow = 0;
            StackLayout containerMod = CreatePanelMod();
            panelModAndUserData.Children.Add(containerMod, 0, nextRow);
            nextRow++;

            // These two entries describe the "*" pact: ShowResultData copies the points into its
            // Points, and it turns the time, typed as days,hours,minutes,seconds, into its
            // SetTime.
            panelModAndUserData.Children.Add(CreateLineSettins(ref _lblUserPointsOnePact, LanguageApp.CalculatorPacts.Page_Text_ParametrsPointInPact, ref _entryUserPointsOnePact), 0, nextRow);
            nextRow++;
            panelModAndUserData.Children.Add(CreateLineSettins(ref _lblTimeDataValue, LanguageApp.CalculatorPacts.Page_Text_ParametrsUserTimeOnePact, ref _entryTimeDataValue), 0, nextRow);
            nextRow++;

            return panelModAndUserData;
        }
        /// <summary>
        /// Builds the mode selector: a title across the top row and a switch standing beside the
        /// count and points labels.
        /// </summary>
        StackLayout CreatePanelMod()
        {
            // окантовка
            StackLayout containerBorderModCount = new StackLayout
            {
                Orientation = StackOrientation.Vertical,
                Padding = 1,
                BackgroundColor = Color.Yellow,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Start
            };

            // The inner grid has the content background and sits inside the outer layout's padding
            // of 1, so only a thin yellow edge of the outer layout shows around it.
            Grid containerModCount = new Grid
            {
                BackgroundColor = ControlParametrs._contentBackgroundColor,
                Padding = 5,
                VerticalOptions = LayoutOptions.Start,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };

            containerModCount.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            containerModCount.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });

            containerModCount.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            containerModCount.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
            containerModCount.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });

            Label lblHeadMod = CreateTitleLabelForPanel(LanguageApp.CalculatorPacts.Page_Text_ModeCalculator, TextAlignment.Center);

            containerModCount.Children.Add(lblHeadMod, 0, 0);
            Grid.SetColumnSpan(lblHeadMod, 2);

            // On selects the points mode at start. The Toggled handler is attached only after
            // IsToggled is set, so no ShowResultData runs here while _entryUserPointsOnePact and
            // _entryTimeDataValue do not exist yet. Rotation and the two-row span make it stand
            // vertically between the two mode labels.
            _switchMod = new Switch { Rotation = 90, VerticalOptions = LayoutOptions.FillAndExpand, HorizontalOptions = LayoutOptions.Center, Margin = new Thickness(5, 0), IsToggled = true };
            containerModCount.Children.Add(_switchMod, 0, 1);
            _switchMod.Toggled += SwapMode_Clicke;
            Grid.SetRowSpan(_switchMod, 2);

            Label lblModeCount = new Label
            {
                Text = LanguageApp.CalculatorPacts.Page_Text_ModeCount,
                BackgroundColor = ControlParametrs._contentBackgroundColor,
                TextColor = ControlParametrs._contentTextColor,
                FontSize = 15,
                Margin = new Thickness(5, 0),
                VerticalTextAlignment = TextAlignment.Center,
                HorizontalTextAlignment = TextAlignment.Start
            };
            containerModCount.Children.Add(lblModeCount, 1, 1);

            Label lblModePoints = new Label
            {
                Text = LanguageApp.CalculatorPacts.Page_Text_ModePoints,
                BackgroundColor = ControlParametrs._contentBackgroundColor,
                TextColor = ControlParametrs._contentTextColor,
                FontSize = 15,
                Margin = new Thickness(5, 0),
                VerticalTextAlignment = TextAlignment.Center,
                HorizontalTextAlignment = TextAlignment.Start
            };
            containerModCount.Children.Add(lblModePoints, 1, 2);

            containerBorderModCount.Children.Add(containerModCount);

            return containerBorderModCount;

        }
        void SwapMode_Clicke(object sender, ToggledEventArgs e)
        {
            // On means points mode, matching ShowResultData; only the wording of the count line
            // changes, and the entry keeps its number.
            if ((sender as Switch).IsToggled)
                _lblTaskName.Text = LanguageApp.CalculatorPacts.Page_Text_ParametrsPointsModPoint;
            else
                _lblTaskName.Text = LanguageApp.CalculatorPacts.Page_Text_ParametrsPactsModCount;

            ShowResultData();
        }

        // create panel for show and push button number
        View CreatePanel_UserControlsNumbers()
        {
            Grid panelButtons = new Grid
            {
                Margin = new Thickness(0, 2, 2, 2),
                Padding = new Thickness(2),
                BackgroundColor = ControlParametrs._contentBackgroundColor,
                VerticalOptions = LayoutOptions.FillAndExpand
            };

            panelButtons.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            panelButtons.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });


            // Twelve buttons, two per row: button i goes to column i % 2 and row i / 2, and a row
            // is added on each even i. So i = 7 lands in column 1, row 3, and the sixth row holds
            // buttons 10 and 11.
            for (int i = 0; i <= 11; i++)
            {
                var btn = new Controls.ButtonNumberUI { Text = i.ToString(), NumberUI = i, BackgroundColor = ControlParametrs.BackcolorBtnUI, TextColor = ControlParametrs._contentTextColor, FontFamily = ControlParametrs._contentTypeText, FontSize = 13, WidthRequest = 35 };

                btn.Clicked += BtnNumberUI_Clicked;

                if (i % 2 == 0)
                    panelButtons.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });

                panelButtons.Children.Add(btn, i % 2, i / 2);

                // Buttons 10 and 11 become backspace and comma; NumberUI -1 and -2 are the codes
                // BtnNumberUI_Clicked tests for, while 0 to 9 are appended as digits.
                if (i == 10)
                {
                    btn.Text = "<";
                    btn.NumberUI = -1;
                }

                if (i == 11)
                {
                    btn.Text = ",";
                    btn.NumberUI = -2;
                }


            }

            return panelButtons;
        }
        void BtnNumberUI_Clicked(object sender, EventArgs e)
        {
            // Keypad input goes to the last tapped settings line; before any line is selected,
            // presses are ignored.
            if (_activeLineSettings == null)
                return;

            // Every frame stored in _activeLineSettings comes from CreateLineSettins, so these
            // casts and indexes reach its entry.
            Entry activeEntry = (Entry)((StackLayout)_activeLineSettings.Children[0]).Children[1];

            Controls.ButtonNumberUI btn = sender as Controls.ButtonNumberUI;

            int valueBtn = btn.NumberUI;

            if (valueBtn == -1)
            {
                // Backspace drops the last character, and an emptied entry falls back to "0" so
                // later parsing still succeeds.
                activeEntry.Text = activeEntry.Text.Substring(0, activeEntry.Text.Length - 1);

                if (activeEntry.Text == "")
                    activeEntry.Text = "0";
            }
            else if (valueBtn == -2) // pressed ","
            {
                string textNumber = activeEntry.Text;

                if (textNumber == "")
                    activeEntry.Text = "0,";

                // Counts the commas already in the text before this press.
                int countComma = 0;
                foreach (var smb in textNumber)
                    if (smb == ',')
                        countComma++;

                // The time entry takes up to three commas, for the four parts
                // days,hours,minutes,seconds; the speed and the four reduction entries take a
                // single comma as a decimal mark; the count and user-points entries never take a
                // comma.
                if (activeEntry == _entryTimeDataValue && countComma < 3)
                    activeEntry.Text += btn.Text;
                else if ((activeEntry == _entrySpeedCreatePact || activeEntry == _entryConstReduction_pact1 || activeEntry == _entryConstReduction_pact2 || activeEntry == _entryConstReduction_pact3 || activeEntry == _entryConstReduction_pact4) && countComma == 0)
                    activeEntry.Text += btn.Text;
            }
            else // press any number
            {
                // A lone "0" is replaced rather than extended, so pressing 5 gives "5", not "05".
                if (activeEntry.Text == "0")
                    activeEntry.Text = "";

                activeEntry.Text += valueBtn;
            }

            // The remaining entries, the count and the user points, must stay a valid uint, and a
            // digit that breaks this is removed again. For example, "429496729" plus 6 gives
            // 4294967296, above uint.MaxValue 4294967295, so the text returns to "429496729". This
            // is what lets ShowResultData call uint.Parse on both.
            if (activeEntry != _entrySpeedCreatePact && activeEntry != _entryTimeDataValue && activeEntry != _entryConstReduction_pact1 && activeEntry != _entryConstReduction_pact2 && activeEntry != _entryConstReduction_pact3 && activeEntry != _entryConstReduction_pact4) // filter for isClosed entry
            {
                try
                {
                    uint.Parse(activeEntry.Text);
                }
                catch (Exception)
                {
                    activeEntry.Text = activeEntry.Text.Substring(0, activeEntry.Text.Length - 1);
                }
            }


            // Every press, even a comma that was refused, recomputes the whole table.
            ShowResultData();
        }

        string ParseUserDataTimeToStringTime(string text)
        {
            // The keypad only offers a comma, so the user's days,hours,minutes,seconds text is
            // turned into the colon form GetDefaultTimeCreatingPact splits, e.g. "0,2,30,0"
            // becomes "0:2:30:0".
            text = text.Replace(',', ':');

            return text;
        }
        string GetDefaultTimeCreatingPact(float coeeficintSpedCreating, string strParseTime)
        {
            // Expects at least four colon-separated parts, each a non-negative whole number; fewer
            // parts or an empty part, such as "0,1," during typing, throws, and ShowResultData
            // catches that.
            var arrStrTimes = strParseTime.Split(':');
            uint days, hours, mm, ss;
            days = uint.Parse(arrStrTimes[0]);
            hours = uint.Parse(arrStrTimes[1]);
            mm = uint.Parse(arrStrTimes[2]);
            ss = uint.Parse(arrStrTimes[3]);

            // All parts are folded into seconds, scaled by the coefficient and truncated. Example:
            // "0:2:30:0" is 9000 s, and with 1.5 it becomes 13500 s.
            uint timeTotalSecond = (uint)((((days * 24 + hours) * 60 + mm) * 60 + ss) * coeeficintSpedCreating);


            // Splits the seconds back: 13500 gives 0 s, then 225 min % 60 = 45, then (225 - 45) /
            // 60 = 3 h % 24 = 3, and 0 days, so the result is "0:3:45:0" with no zero padding.
            uint curSs = timeTotalSecond % 60;
            uint curMM = ((timeTotalSecond - curSs) / 60) % 60;
            uint curHours = (((timeTotalSecond - curSs) / 60 - curMM) / 60) % 24;
            uint curDays = (((timeTotalSecond - curSs) / 60 - curMM) / 60 - curHours) / 24;


            return string.Format("{0}:{1}:{2}:{3}", curDays, curHours, curMM, curSs);
        }
        void ShowResultData()
        {
            // получение коэеффициентов для подсчёта
            float coefficientSpeedCreate = float.Parse(_entrySpeedCreatePact.Text), coefficientSpeedCreateRecherce = _switchUseBonusSpeed.IsToggled ? 10 : 0; // coefficientSpeed Increase
            // The user pact is always the last entry; its Points come from the user-points entry,
            // which the keypad keeps a valid uint.
            _pacts[_pacts.Count - 1].Points = uint.Parse(_entryUserPointsOnePact.Text);
            float reductionCost1 = 0, reductionCost2 = 0, reductionCost3 = 0, reductionCost4 = 0;
            // TryParse leaves 0 when the text does not parse, for instance while it ends in a
            // comma, so that pact then gets no reduction.
            float.TryParse(_entryConstReduction_pact1.Text, out reductionCost1);
            float.TryParse(_entryConstReduction_pact2.Text, out reductionCost2);
            float.TryParse(_entryConstReduction_pact3.Text, out reductionCost3);
            float.TryParse(_entryConstReduction_pact4.Text, out reductionCost4);
            // A reduction percentage becomes a divisor for the costs: 20 gives 1 + 20 / 100 = 1.2.
            // The "*" pact is not touched here and keeps its CostReduction of 1.
            _pacts[0].CostReduction = 1 + reductionCost1 / 100;
            _pacts[1].CostReduction = 1 + reductionCost2 / 100;
            _pacts[2].CostReduction = 1 + reductionCost3 / 100;
            _pacts[3].CostReduction = 1 + reductionCost4 / 100;

            // Example: speed 25 with the bonus on gives (25 + 10) / 100 + 1 = 1.35; speed 0
            // without the bonus gives 1.
            coefficientSpeedCreate = ((coefficientSpeedCreate + coefficientSpeedCreateRecherce) / 100) + 1;

            // create default umbonds
            try
            {
                // Rebuilds the user pact's time from the time entry, scaled by the factor; if the
                // entry does not yet hold four whole parts, the exception is swallowed and SetTime
                // keeps its previous value.
                string defCreatePactTimeUser = GetDefaultTimeCreatingPact(coefficientSpeedCreate, ParseUserDataTimeToStringTime(_entryTimeDataValue.Text));
                _pacts[_pacts.Count - 1].SetTime = ParseUserDataTimeToStringTime(defCreatePactTimeUser);
            }
            catch
            {
            }

            // выодим данные рассчечтанные с ( _entryTimeDataValue ) на таблицу
            foreach (var pact in _pacts)
            {
                uint countPact = 0;

                // In points mode the count is the entered target divided by the pact's points,
                // rounded up. Example: target 5000 with pact 1 at 1200 points gives 4 remainder
                // 200, so 5 pacts. A pact with 0 points, such as the user pact before its points
                // are entered, gets a count of 0.
                if (_switchMod.IsToggled) // mode (Points)
                {
                    uint userCountPoints = uint.Parse(_entryCountTask.Text);

                    if (pact.Points != 0)
                        countPact = userCountPoints % pact.Points != 0 ? userCountPoints / pact.Points + 1 : userCountPoints / pact.Points;
                    else
                        countPact = 0;
                }
                else //  mod(count)
                {
                    // In count mode every pact row shows the same entered count.
                    countPact = uint.Parse(_entryCountTask.Text);
                }

                pact.LabelsResourceShowing.CountEntityLBL.Text = countPact.ToString();
                // Points are written again on each pass because the user pact's value follows its
                // entry.
                pact.LabelsResourceShowing.PointsLBL.Text = pact.Points.ToString();

                // show cost task
                pact.LabelsResourceShowing.Res_eatLBL.Text = OtherMethods.ParseNumberMillion((ulong)((float)pact.Res_eat * countPact / pact.CostReduction));
                pact.LabelsResourceShowing.Res_stoneLBL.Text = OtherMethods.ParseNumberMillion((ulong)((float)pact.Res_stone * countPact / pact.CostReduction));
                pact.LabelsResourceShowing.Res_woodLBL.Text = OtherMethods.ParseNumberMillion((ulong)((float)pact.Res_wood * countPact / pact.CostReduction));
                pact.LabelsResourceShowing.Res_oreLBL.Text = OtherMethods.ParseNumberMillion((ulong)((float)pact.Res_ore * countPact / pact.CostReduction));
                pact.LabelsResourceShowing.Res_goldLBL.Text = OtherMethods.ParseNumberMillion((ulong)((float)pact.Res_gold * countPact / pact.CostReduction));
                pact.LabelsResourceShowing.Res_animaLBL.Text = OtherMethods.ParseNumberMillion((ulong)((float)pact.Res_anima * countPact / pact.CostReduction));

                // When either the count or the pact's time is zero, the product is 0 and the row
                // shows the no-data text; otherwise the total and the speed factor go to
                // ParseIntToDate_andUseSpeedResearch, and a null from it becomes an empty string.
                ulong timeCreateCommand = (ulong)countPact * pact.GetTime;
                pact.LabelsResourceShowing.Res_timeLBL.Text = timeCreateCommand != 0 ? OtherMethods.ParseIntToDate_andUseSpeedResearch(timeCreateCommand, coefficientSpeedCreate) ?? "" : LanguageApp.CalculatorPacts.Page_Text_ParametrsNotData;
            }

        }

        // other method, any creating control and data
        Label CreateTitleLabelForPanel(string text, TextAlignment hotTextAligment, int textSize = 21)
        {
            // Shared title style: yellow text at the given size, 21 by default.
            Label lblTitle = new Label
            {
                Text = text,
                BackgroundColor = ControlParametrs._contentBackgroundColor,
                TextColor = Color.Yellow,
                FontSize = textSize,
                Margin = new Thickness(5, 5),
                VerticalTextAlignment = TextAlignment.Center,
                HorizontalTextAlignment = hotTextAligment
            };
            return lblTitle;
        }
        AdMob.AdMobConrol CreateBannerAdMob()
        {
            // Banner for this page, using the pacts ad unit ID from AppConstants.
            return new AdMob.AdMobConrol
            {
                AdUnitId = AdMob.AppConstants.AdMob_bannerPactsID
            };
        }
    }
}

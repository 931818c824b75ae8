/*
 * Builds one shared calculator view: input panels, result tables and banner slots sit in a
 * scrolling column beside an on-screen numeric keypad, and every result is recomputed whenever an
 * input changes. The constructor fills the per-tier dictionaries and loads unit data first,
 * because the panel builders register their entries and labels into those dictionaries and the
 * fixed points column reads the loaded data. Every numeric entry is disabled. Tapping a row marks
 * it active, and each keypad press edits that row's entry and then calls ShowResultData.
 * ShowResultData turns the speed percentage into a multiplier and feeds both the working-mode
 * table and the training table, which also sums totals into two summary displays.
 */
using System;
using System.Collections.Generic;
using LordsMobile_calk.MControls;
using LordsMobile_calk.settings;
using Xamarin.Forms;
using LordsMobile_calk.AdMob;
using Xamarin.Forms.Xaml;
using LordsMobile_calk.Controls;

namespace LordsMobile_calk.Pages {
    [XamlCompilation (XamlCompilationOptions.Compile)]
    public partial class CalculatorArm : ContentView {
        /// <summary>
        /// The factory only calls the private constructor, so this Lazy is the one place a
        /// CalculatorArm is created; other code reaches the view through Instance.
        /// </summary>
        private static readonly Lazy<CalculatorArm> _instance = new Lazy<CalculatorArm> (() => { return new CalculatorArm (); });
        /// <summary>
        /// Reading _instance.Value in a static field initializer builds the view as part of type
        /// initialization, before Instance is first read, rather than on a later access.
        /// </summary>
        public static CalculatorArm Instance = _instance.Value;

        /// <summary>
        /// The speed label and entry are assigned through ref by CreateLineSettins in
        /// CreatePanelSettings; ShowResultData parses the entry text as a percentage.
        /// </summary>
        private Label _lblSpeedCreateArm;
        private MEntry _entrySpeedCreateArm;
        /// <summary>
        /// SwapMode_Clicke swaps this caption to describe what _entryCountTask holds: a points
        /// target while _switchMod is on, a unit count while it is off.
        /// </summary>
        private Label _lblTaskName;
        private MEntry _entryCountTask;
        /// <summary>
        /// _switchMod starts toggled on; ShowResultOnPanelWokingMode reads it on every recompute to
        /// choose between points mode and count mode.
        /// </summary>
        private Switch _switchMod;
        /// <summary>
        /// Shows or hides _panelSubsidies through SwitchModPanelSubsidies. Hiding only changes
        /// visibility, so the hidden subsidy entries still feed the training calculation.
        /// </summary>
        private Switch _switchPanelSubsidies;
        /// <summary>
        /// The outer bordered StackLayout of the row tapped last. It is null until the first tap,
        /// and keypad presses are ignored until then.
        /// </summary>
        private StackLayout _activeLineEntry;
        /// <summary>
        /// Built before the settings panel so the subsidy switch handler has a panel to show or
        /// hide.
        /// </summary>
        private ContentView _panelSubsidies;
        /// <summary>
        /// Shared side margin for settings rows and switch rows, 5 on the left and right and 0 on
        /// the top and bottom.
        /// </summary>
        private Thickness _marginContentPanelSeetigs = new Thickness (5, 0, 5, 0);
        /// <summary>
        /// Subsidy entries by tier and unit type. The inner dictionaries start empty and
        /// CreatePanelSubsidies adds four entries per tier, so it must run only once; a second run
        /// would hit duplicate keys on Add.
        /// </summary>
        private Dictionary<MControls.TypeClassArm, Dictionary<MControls.TypeArm, MEntry>> _listSubsidiesEnteryes;
        /// <summary>
        /// One result row per tier for the working-mode table. Its labels exist only after
        /// CreatePanelResultMode calls CreateDefaultTitleLabels.
        /// </summary>
        private Dictionary<MControls.TypeClassArm, ExtendLabelsResourceData> _listLabelsResultWorkingMod;

        /// <summary>
        /// Training count entries by tier and unit type, filled by CreatePanelTrening in the same
        /// way as the subsidy entries; ShowResultOnPanelTrening looks up the same keys in both.
        /// </summary>
        private Dictionary<MControls.TypeClassArm, Dictionary<MControls.TypeArm, MEntry>> _listTreingEnteryes;
        /// <summary>
        /// Sixteen result rows, one per tier and unit type. These key sets drive the training loop,
        /// so every key here must also exist in both entry dictionaries and in _dataArm.
        /// </summary>
        private Dictionary<MControls.TypeClassArm, Dictionary<MControls.TypeArm, ExtendLabelsResourceData>> _listLabelsResultTreningArm;
        /// <summary>
        /// The total row inside the training result grid; _lineSumAllDescription shows the same
        /// totals as a vertical list of captions and values.
        /// </summary>
        private ExtendLabelsResourceData _lineSumAll;
        private ExtendLabelsResourceData _lineSumAllDescription;

        /// <summary>
        /// Per-tier, per-type unit figures (points, time, resources) from EntityArm.CreateDataArm;
        /// after loading they are only read.
        /// </summary>
        private Dictionary<MControls.TypeClassArm, Dictionary<MControls.TypeArm, MControls.EntityArm.Arm>> _dataArm;

        private CalculatorArm () {
            // Data comes first: the panel builders below add entries into these dictionaries, and
            // SetStaticDataOnPanels reads _dataArm.
            LoadAndInitData ();
            InitializeComponent ();

            // Builds the whole UI in code and assigns it to Content, replacing whatever
            // InitializeComponent set.
            CreateContentPage ();
            // Must follow CreateContentPage because it writes to PointsLBL labels that
            // CreatePanelResultMode creates. No full recompute runs here, so the other result
            // labels keep their zero or default texts until the first input event.
            SetStaticDataOnPanels ();
        }

        private void LoadAndInitData () {
            // The subsidy and training entry dictionaries get only the four tier keys here; the
            // unit-type keys are added while the entry grids are built.
            _listSubsidiesEnteryes = new Dictionary<TypeClassArm, Dictionary<TypeArm, MEntry>> {
                 { TypeClassArm.T1, new Dictionary<TypeArm, MEntry>() },
                 { TypeClassArm.T2, new Dictionary<TypeArm, MEntry> () },
                 { TypeClassArm.T3, new Dictionary<TypeArm, MEntry> () },
                 { TypeClassArm.T4, new Dictionary<TypeArm, MEntry> () }
            };

            _listLabelsResultWorkingMod = new Dictionary<TypeClassArm, ExtendLabelsResourceData> {
                { TypeClassArm.T1, new ExtendLabelsResourceData() },
                { TypeClassArm.T2, new ExtendLabelsResourceData() },
                { TypeClassArm.T3, new ExtendLabelsResourceData() },
                { TypeClassArm.T4, new ExtendLabelsResourceData() }
            };

            _listTreingEnteryes = new Dictionary<TypeClassArm, Dictionary<TypeArm, MEntry>> {
                 { TypeClassArm.T1, new Dictionary<TypeArm, MEntry>() },
                 { TypeClassArm.T2, new Dictionary<TypeArm, MEntry> () },
                 { TypeClassArm.T3, new Dictionary<TypeArm, MEntry> () },
                 { TypeClassArm.T4, new Dictionary<TypeArm, MEntry> () }
            };

            // Result rows are created up front with every tier and type key, unlike the entry
            // dictionaries, so the training loop always covers 4 tiers × 4 types = 16 rows.
            _listLabelsResultTreningArm = new Dictionary<TypeClassArm, Dictionary<TypeArm, ExtendLabelsResourceData>> {
                 { TypeClassArm.T1, new Dictionary<TypeArm, ExtendLabelsResourceData>(){
                     { TypeArm.Infantry, new ExtendLabelsResourceData() },
                     { TypeArm.Shooter, new ExtendLabelsResourceData() },
                     { TypeArm.Cavalery, new ExtendLabelsResourceData() },
                     { TypeArm.Catapults, new ExtendLabelsResourceData() }} },
                { TypeClassArm.T2, new Dictionary<TypeArm, ExtendLabelsResourceData>(){
                     { TypeArm.Infantry, new ExtendLabelsResourceData() },
                     { TypeArm.Shooter, new ExtendLabelsResourceData() },
                     { TypeArm.Cavalery, new ExtendLabelsResourceData() },
                     { TypeArm.Catapults, new ExtendLabelsResourceData() }} },
                { TypeClassArm.T3, new Dictionary<TypeArm, ExtendLabelsResourceData>(){
                     { TypeArm.Infantry, new ExtendLabelsResourceData() },
                     { TypeArm.Shooter, new ExtendLabelsResourceData() },
                     { TypeArm.Cavalery, new ExtendLabelsResourceData() },
                     { TypeArm.Catapults, new ExtendLabelsResourceData() }} },
                { TypeClassArm.T4, new Dictionary<TypeArm, ExtendLabelsResourceData>(){
                     { TypeArm.Infantry, new ExtendLabelsResourceData() },
                     { TypeArm.Shooter, new ExtendLabelsResourceData() },
                     { TypeArm.Cavalery, new ExtendLabelsResourceData() },
                     { TypeArm.Catapults, new ExtendLabelsResourceData() }} }
            };

            // _dataArm must provide every tier and type key used above, because the training loop
            // indexes it with each pair without checking.
            _dataArm = EntityArm.CreateDataArm ();
        }

        private void CreateContentPage () {
            // Two columns: the star column takes the remaining width for the scrolling panels, and
            // the Auto column sizes to the keypad.
            Grid contentGeneral = new Grid {
                BackgroundColor = ControlParametrs.colorBorderPanels,
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Padding = 5,
                RowSpacing = 5,
                ColumnDefinitions = {
                    new ColumnDefinition { Width = GridLength.Star },
                    new ColumnDefinition { Width = GridLength.Auto },
                },
                RowDefinitions = {
                    new RowDefinition { Height = GridLength.Star }
                }
            };

            Content = contentGeneral;

            contentGeneral.Children.Add (CreatePanelData (), 0, 0);
            // The keypad raises ButtonUIEntryNumber_onClick for each key and is tied to no
            // particular entry, so the handler edits whichever row is active.
            contentGeneral.Children.Add (UIEntryNumbersControls.GetUIControlEntryNumber (ButtonUIEntryNumber_onClick, UIEntryNumbersControls.ModContols.ZeroToNineDeleteComma), 1, 0);
        }

        /// <summary>
        /// Stacks eight panels in an eight-row grid inside a vertical ScrollView: settings, banner,
        /// subsidies, working-mode results, banner, training entries, training results and the
        /// totals list.
        /// </summary>
        private ScrollView CreatePanelData () {
            ScrollView panelScroll = new ScrollView {
                Orientation = ScrollOrientation.Vertical,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand
            };

            /// <summary>
            /// Настройка
            /// </summary>

            Grid data = new Grid {
                BackgroundColor = ControlParametrs.colorBorderPanels,
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Padding = 5,
                RowSpacing = 5,
                ColumnDefinitions = {
                    new ColumnDefinition{
                        Width = GridLength.Star
                    }
                },
                RowDefinitions = {
                    new RowDefinition{
                        Height = GridLength.Auto
                    },
                    new RowDefinition{ Height = GridLength.Auto },
                    new RowDefinition{ Height = GridLength.Auto },
                    new RowDefinition{ Height = GridLength.Auto },
                    new RowDefinition{ Height = GridLength.Auto },
                    new RowDefinition{ Height = GridLength.Auto },
                    new RowDefinition{ Height = GridLength.Auto },
                    new RowDefinition{ Height = GridLength.Auto }
                }
            };

            panelScroll.Content = data;

            // rowIndex advances once per panel, so each panel takes the next Auto row.
            int rowIndex = 0;

            // Built before CreatePanelSettings on purpose. That method toggles
            // _switchPanelSubsidies on, and the handler sets _panelSubsidies.IsVisible, so the
            // field must already hold the panel.
            _panelSubsidies = CreatePanelSubsidies ();

            data.Children.Add (CreatePanelSettings (), 0, rowIndex); rowIndex++;
            // The banner helper adds its controls straight into data, which is why it takes the
            // grid and a row instead of returning a view.
            CreateBunner (ref data, rowIndex, AppConstants.AdMob_bannerArmID); rowIndex++;
            data.Children.Add (_panelSubsidies, 0, rowIndex);
            Grid.SetColumnSpan (_panelSubsidies, data.ColumnDefinitions.Count);
            rowIndex++;
            // CreatePanelResultMode creates the labels that SetStaticDataOnPanels and
            // ShowResultOnPanelWokingMode later write to.
            data.Children.Add (CreatePanelResultMode (), 0, rowIndex); rowIndex++;
            CreateBunner (ref data, rowIndex, AppConstants.BannerUsualId); rowIndex++;
            data.Children.Add (CreatePanelTrening (), 0, rowIndex); rowIndex++;
            data.Children.Add (CreatePanelTreningResult (), 0, rowIndex); rowIndex++;
            data.Children.Add (CreatePanelResultAllDescription (), 0, rowIndex);

            return panelScroll;
        }

        /// <summary>
        /// Two-column settings block. Column 0 holds the subtitle, the speed row, the count row and
        /// the subsidy switch under a title spanning both columns; column 1 holds the mode panel
        /// across rows 1 to 4.
        /// </summary>
        private Grid CreatePanelSettings () {
            Grid panelSettings = new Grid {
                BackgroundColor = ControlParametrs._contentBackgroundColor,
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                ColumnDefinitions = {
                    new ColumnDefinition{
                        Width = GridLength.Star
                    },
                    new ColumnDefinition{
                        Width = GridLength.Star
                    }
                },
                RowDefinitions = {
                    new RowDefinition{
                        Height = GridLength.Auto
                    },
                    new RowDefinition{
                        Height = GridLength.Auto
                    },
                    new RowDefinition{
                        Height = GridLength.Auto
                    },
                    new RowDefinition{
                        Height = GridLength.Auto
                    },
                    new RowDefinition{
                        Height = GridLength.Auto
                    },
                    new RowDefinition{
                        Height = GridLength.Auto
                    }
                }
            };

            int rowIndex = 0;
            int columntIndex = 0;

            // The title row spans both columns and uses size 24, against 21 for the subtitle.
            Label title = CreateTitleLabelForPanel (UserData.LanguageApp.CalculatorArm.Page_TitleText, TextAlignment.Center, 24);
            panelSettings.Children.Add (title, columntIndex, rowIndex);
            Grid.SetColumnSpan (title, panelSettings.ColumnDefinitions.Count);
            rowIndex++;

            Label subTitle = CreateTitleLabelForPanel (UserData.LanguageApp.CalculatorArm.Page_Text_Parametrs, TextAlignment.Start, 21);
            panelSettings.Children.Add (subTitle, columntIndex, rowIndex); rowIndex++;

            // Both flags are true, so the label and entry are created here and written into the
            // fields through ref. Speed accepts decimals (comma mode) and the count entry only
            // whole numbers, matching the float.Parse and uint.Parse calls that read them.
            panelSettings.Children.Add (CreateLineSettins (ref _lblSpeedCreateArm, UserData.LanguageApp.CalculatorArm.Page_Text_SpeedTrainingArm, ref _entrySpeedCreateArm, UIEntryNumbersControls.ModContols.ZeroToNineDeleteComma, true, true), columntIndex, rowIndex); rowIndex++;
            panelSettings.Children.Add (CreateLineSettins (ref _lblTaskName, UserData.LanguageApp.CalculatorArm.Page_Text_MinCountTask, ref _entryCountTask, UIEntryNumbersControls.ModContols.ZeroToNineDelete, true, true), columntIndex, rowIndex); rowIndex++;

            // CreateSwitch attaches SwitchModPanelSubsidies before returning, so the next line
            // already triggers it.
            panelSettings.Children.Add (CreateSwitch (UserData.LanguageApp.CalculatorArm.Swith_Text_PanelSubsidies, ref _switchPanelSubsidies, SwitchModPanelSubsidies), columntIndex, rowIndex);
            // Changing IsToggled from its default false to true raises Toggled, so
            // SwitchModPanelSubsidies runs now and makes _panelSubsidies visible.
            _switchPanelSubsidies.IsToggled = true;

            // Column 1 restarts at row 1, so the mode panel sits beside the subtitle and entries
            // rather than the title.
            rowIndex = 1;
            columntIndex++;

            StackLayout panelMode = CreatePanelMod ();

            // A row span of 4 covers rows 1 to 4, the same rows that column 0 uses below the
            // title.
            panelSettings.Children.Add (panelMode, columntIndex, rowIndex); Grid.SetRowSpan (panelMode, 4);

            return panelSettings;
        }

        /// <summary>
        /// Copies the switch state onto the subsidy panel's visibility. It does not recompute,
        /// because subsidy values are used whether or not the panel is shown.
        /// </summary>
        private void SwitchModPanelSubsidies (object sender, EventArgs e) {
            if (_switchPanelSubsidies.IsToggled == true) {
                _panelSubsidies.IsVisible = true;
            } else {
                _panelSubsidies.IsVisible = false;
            }
        }

        private StackLayout CreatePanelMod () {
            // The yellow outer StackLayout with padding 1 shows as a thin frame around the inner
            // grid.
            StackLayout panelMod = new StackLayout {
                Orientation = StackOrientation.Vertical,
                Padding = 1,
                Margin = 4,
                BackgroundColor = Color.Yellow,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Start
            };

            // Column 0 holds the rotated switch across rows 1 and 2; column 1 holds one mode
            // caption per row; the title spans both columns in row 0.
            Grid contentPanel = new Grid {
                BackgroundColor = ControlParametrs._contentBackgroundColor,
                Padding = 5,
                VerticalOptions = LayoutOptions.Start,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                ColumnDefinitions = {
                    new ColumnDefinition { Width = GridLength.Auto },
                    new ColumnDefinition { Width = GridLength.Star }
                },
                RowDefinitions = {
                    new RowDefinition{Height = GridLength.Auto },
                    new RowDefinition{Height = GridLength.Star },
                    new RowDefinition{Height = GridLength.Star }
                }
            };

            Label title = CreateTitleLabelForPanel (UserData.LanguageApp.CalculatorArm.Swith_Text_ModeCalculator, TextAlignment.Center, 21);

            contentPanel.Children.Add (title, 0, 0); Grid.SetColumnSpan (title, 2);
            // Rotated 90 degrees so it runs vertically beside the two captions. IsToggled is set
            // in the initializer before the Toggled handler is attached, so no event fires at
            // construction and _lblTaskName keeps its first caption.
            _switchMod = new Switch {
                Rotation = 90d,
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.Center,
                Margin = new Thickness (5, 0),
                IsToggled = true
            };

            contentPanel.Children.Add (_switchMod, 0, 1);
            _switchMod.Toggled += SwapMode_Clicke;
            Grid.SetRowSpan (_switchMod, 2);
            // The two mode captions go in rows 1 and 2 of column 1, beside the switch that spans
            // both rows.
            Label lblPoints = new Label {
                Text = UserData.LanguageApp.CalculatorArm.Page_Text_ModeCount,
                BackgroundColor = ControlParametrs._contentBackgroundColor,
                TextColor = ControlParametrs._contentTextColor,
                FontSize = 15,
                Margin = new Thickness (5, 0),
                VerticalTextAlignment = TextAlignment.Center,
                HorizontalTextAlignment = TextAlignment.Start
            };

            contentPanel.Children.Add (lblPoints, 1, 1);

            Label lblTime = new Label {
                Text = UserData.LanguageApp.CalculatorArm.Page_Text_ModePoints,
                BackgroundColor = ControlParametrs._contentBackgroundColor,
                TextColor = ControlParametrs._contentTextColor,
                FontSize = 15,
                Margin = new Thickness (5, 0),
                VerticalTextAlignment = TextAlignment.Center,
                HorizontalTextAlignment = TextAlignment.Start
            };

            contentPanel.Children.Add (lblTime, 1, 2);

            panelMod.Children.Add (contentPanel);

            return panelMod;
        }

        /// <summary>
        /// Runs on each user toggle. When on, the count entry is read as a points target and the
        /// caption says so; when off, it is read as a unit count. ShowResultData then recomputes
        /// both tables under the new reading.
        /// </summary>
        private void SwapMode_Clicke (object sender, ToggledEventArgs e) {
            if ((sender as Switch).IsToggled) {
                _lblTaskName.Text = UserData.LanguageApp.CalculatorArm.Page_Text_SwapMode_ModePoints;
            } else {
                _lblTaskName.Text = UserData.LanguageApp.CalculatorArm.Page_Text_SwapMode_ModeCountArm;
            }

            ShowResultData ();
        }

        /// <summary>
        /// Grid of subsidy percentages: row 0 holds the title and reset button, row 1 the unit-type
        /// headers, and rows 2 to 5 one tier each; column 0 holds tier captions and columns 1 to 4
        /// Infantry, Shooter, Cavalery and Catapults.
        /// </summary>
        private ContentView CreatePanelSubsidies () {
            ContentView viewMain = new ContentView {
                BackgroundColor = ControlParametrs.colorBorderPanels,
                Padding = new Thickness (0, 0, 0, 0)
            };

            Grid panel = new Grid {
                BackgroundColor = ControlParametrs._contentBackgroundColor,
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Padding = 5,
                ColumnSpacing = 1,
                RowSpacing = 1,
                ColumnDefinitions = {
                    new ColumnDefinition { Width = GridLength.Auto },
                    new ColumnDefinition { Width = GridLength.Star },
                    new ColumnDefinition { Width = GridLength.Star },
                    new ColumnDefinition { Width = GridLength.Star },
                    new ColumnDefinition { Width = GridLength.Star }
                },
                RowDefinitions = {
                     new RowDefinition { Height = GridLength.Auto },
                     new RowDefinition { Height = GridLength.Auto },
                     new RowDefinition { Height = GridLength.Star },
                     new RowDefinition { Height = GridLength.Star },
                     new RowDefinition { Height = GridLength.Star },
                     new RowDefinition { Height = GridLength.Star }
                }
            };

            int columnIndex = 0;
            int rowIndex = 0;

            Label title = CreateTitleLabelForPanel (UserData.LanguageApp.CalculatorArm.Page_Text_TitlePanelSubsidies, TextAlignment.Start, 21);
            // The title spans all but the last column, which is left for the reset button.
            panel.Children.Add (title, columnIndex, rowIndex); Grid.SetColumnSpan (title, panel.ColumnDefinitions.Count - 1);

            columnIndex = panel.ColumnDefinitions.Count - 1;

            panel.Children.Add (CreateButtonResetDataSubsidies (ClearPanelSubsidies), columnIndex, rowIndex);

            rowIndex++; columnIndex = 0;

            panel.Children.Add (CreateLabelResult (UserData.LanguageApp.CalculatorArm.Page_Text_Parametrs_Type), columnIndex, rowIndex);
            columnIndex++;
            panel.Children.Add (CreateLabelResult (UserData.LanguageApp.CalculatorArm.Page_Text_Parametrs_Infantry), columnIndex, rowIndex);
            columnIndex++;
            panel.Children.Add (CreateLabelResult (UserData.LanguageApp.CalculatorArm.Page_Text_Parametrs_Shooter), columnIndex, rowIndex);
            columnIndex++;
            panel.Children.Add (CreateLabelResult (UserData.LanguageApp.CalculatorArm.Page_Text_Parametrs_Cavalery), columnIndex, rowIndex);
            columnIndex++;
            panel.Children.Add (CreateLabelResult (UserData.LanguageApp.CalculatorArm.Page_Text_Parametrs_Catapult), columnIndex, rowIndex);


            // Tier captions are fixed strings in rows 2 to 5. The entry rows below are placed by
            // enumerating _listSubsidiesEnteryes, so they line up with these captions only while
            // that enumeration yields T1 to T4 in order.
            columnIndex = 0; rowIndex++;
            panel.Children.Add (CreateLabelResult ("T1"), columnIndex, rowIndex);
            rowIndex++;
            panel.Children.Add (CreateLabelResult ("T2"), columnIndex, rowIndex);
            rowIndex++;
            panel.Children.Add (CreateLabelResult ("T3"), columnIndex, rowIndex);
            rowIndex++;
            panel.Children.Add (CreateLabelResult ("T4"), columnIndex, rowIndex);


            rowIndex = 2;
            // Each pass places one tier's four entries from left to right and registers them under
            // their TypeArm keys, which ShowResultOnPanelTrening later uses for lookups.
            foreach (var pairTypeClassArm in _listSubsidiesEnteryes) {
                columnIndex = 1;
                // unusedLabel is only a ref placeholder. Both flags are false, so CreateLineSettins
                // neither creates nor adds a label and keeps the entry built just above.
                Label unusedLabel = new Label ();
                // Comma mode allows fractional percentages; ShowResultOnPanelTrening reads these
                // entries with float.Parse.
                MEntry entry = CreateEntryForPanel (UIEntryNumbersControls.ModContols.ZeroToNineDeleteComma);

                panel.Children.Add (
                CreateLineSettins(ref unusedLabel, "", ref entry, UIEntryNumbersControls.ModContols.ZeroToNineDeleteComma, false, false), columnIndex, rowIndex);
                // Registers the same MEntry that CreateLineSettins placed in the row, so keypad
                // edits and the dictionary lookup see the same object.
                pairTypeClassArm.Value.Add (TypeArm.Infantry, entry);
                columnIndex++;

                entry = CreateEntryForPanel (UIEntryNumbersControls.ModContols.ZeroToNineDeleteComma);
                panel.Children.Add (
                CreateLineSettins(ref unusedLabel, "", ref entry, UIEntryNumbersControls.ModContols.ZeroToNineDeleteComma, false, false), columnIndex, rowIndex);
                pairTypeClassArm.Value.Add (TypeArm.Shooter, entry);
                columnIndex++;

                entry = CreateEntryForPanel (UIEntryNumbersControls.ModContols.ZeroToNineDeleteComma);
                panel.Children.Add (
                    CreateLineSettins(ref unusedLabel, "", ref entry, UIEntryNumbersControls.ModContols.ZeroToNineDeleteComma, false, false), columnIndex, rowIndex);
                pairTypeClassArm.Value.Add (TypeArm.Cavalery, entry);
                columnIndex++;

                entry = CreateEntryForPanel (UIEntryNumbersControls.ModContols.ZeroToNineDeleteComma);
                panel.Children.Add (
                    CreateLineSettins(ref unusedLabel, "", ref entry, UIEntryNumbersControls.ModContols.ZeroToNineDeleteComma, false, false), columnIndex, rowIndex);
                pairTypeClassArm.Value.Add (TypeArm.Catapults, entry);
                columnIndex++;

                rowIndex++;
            }

            viewMain.Content = panel;

            return viewMain;
        }

        /// <summary>
        /// Shared factory for both reset buttons; only the handler differs (ClearPanelSubsidies or
        /// ClearPanelTreining).
        /// </summary>
        private Button CreateButtonResetDataSubsidies (EventHandler eventHandlerCliked) {
            Button btnReset = new Button () {
                Text = UserData.LanguageApp.CalculatorArm.Button_Text_Reset,
                BackgroundColor = ControlParametrs.BackcolorBtnUI,
                TextColor = ControlParametrs._contentTextColor,
                FontFamily = ControlParametrs._contentTypeText,
                FontSize = 13,
                WidthRequest = 35,
                HeightRequest = 25
            };

            btnReset.Clicked += eventHandlerCliked;

            return btnReset;
        }

        /// <summary>
        /// Writes "0" rather than empty text so the later float.Parse still gets a number. A 0
        /// percent subsidy becomes a divisor of 1, leaving resource totals undivided. All results
        /// are then recomputed.
        /// </summary>
        private void ClearPanelSubsidies (object sender, EventArgs e) {
            foreach (var pairT in _listSubsidiesEnteryes) {
                foreach (var pairA in pairT.Value) {
                    pairA.Value.Text = "0";
                }
            }

            ShowResultData ();
        }

        /// <summary>
        /// Working-mode table: row 0 holds the title, row 1 the headers in columns 1 to 3 (points,
        /// time, count), and rows 2 to 5 one tier each with name, points, time and count.
        /// </summary>
        private Grid CreatePanelResultMode () {
            Grid panelMain = new Grid {
                BackgroundColor = ControlParametrs._contentBackgroundColor,
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Padding = 5,
                RowSpacing = 0,
                ColumnSpacing = 0,
                ColumnDefinitions = {
                    new ColumnDefinition{ Width = GridLength.Star },
                    new ColumnDefinition{ Width = GridLength.Star },
                    new ColumnDefinition{ Width = GridLength.Star },
                    new ColumnDefinition{ Width = GridLength.Star }
                },
                RowDefinitions = {
                     new RowDefinition{ Height = GridLength.Star },
                     new RowDefinition{ Height = GridLength.Star },
                     new RowDefinition{ Height = GridLength.Star },
                     new RowDefinition{ Height = GridLength.Star },
                     new RowDefinition{ Height = GridLength.Star },
                     new RowDefinition{ Height = GridLength.Star }
                }
            };

            int rowIndex = 0;
            int columnIndex = 0;

            Label title = CreateTitleLabelForPanel (UserData.LanguageApp.CalculatorArm.Page_Text_TitlePanel_ResultWorkingMod, TextAlignment.Start, 21);
            panelMain.Children.Add (title, columnIndex, rowIndex); Grid.SetColumnSpan (title, panelMain.ColumnDefinitions.Count);
            rowIndex++;

            columnIndex = 1;

            panelMain.Children.Add (CreateLabelResult (UserData.LanguageApp.CalculatorArm.Page_Text_ParametrsPanelResultWorkingMod_Points), columnIndex, rowIndex);
            columnIndex++;
            panelMain.Children.Add (CreateLabelResult (UserData.LanguageApp.CalculatorArm.Page_Text_ParametrsPanelResultWorkingMod_Time), columnIndex, rowIndex);
            columnIndex++;
            panelMain.Children.Add (CreateLabelResult (UserData.LanguageApp.CalculatorArm.Page_Text_ParametrsPanelResultWorkingMod_Count), columnIndex, rowIndex);
            rowIndex++;

            foreach (var item in _listLabelsResultWorkingMod) {
                columnIndex = 0;

                // Creates the row's label objects through CreateLabelResult; they must exist
                // before the next lines set text on them and add them to the grid.
                item.Value.CreateDefaultTitleLabels ((textLabel) => CreateLabelResult (textLabel));
                // The string form of the tier key becomes the row caption.
                item.Value.NameLBL.Text = string.Format ("{0}", item.Key);
                // Counts are right-aligned so numbers of different lengths line up.
                item.Value.CountEntityLBL.HorizontalTextAlignment = TextAlignment.End;
    

                panelMain.Children.Add (item.Value.NameLBL, columnIndex, rowIndex);
                columnIndex++;
                panelMain.Children.Add (item.Value.PointsLBL, columnIndex, rowIndex);
                columnIndex++;
                panelMain.Children.Add (item.Value.Res_timeLBL, columnIndex, rowIndex);
                columnIndex++;
                panelMain.Children.Add (item.Value.CountEntityLBL, columnIndex, rowIndex);
                columnIndex++;

                rowIndex++;
            }

            return panelMain;
        }

        /// <summary>
        /// Training count grid, laid out like the subsidy grid but with whole-number entries
        /// (ZeroToNineDelete), because the counts are read with uint.Parse.
        /// </summary>
        private Grid CreatePanelTrening () {
            Grid panelMain = new Grid {
                BackgroundColor = ControlParametrs._contentBackgroundColor,
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Padding = 5,
                ColumnSpacing = 1,
                RowSpacing = 1,
                ColumnDefinitions = {
                    new ColumnDefinition{ Width = GridLength.Auto },
                    new ColumnDefinition{ Width = GridLength.Star },
                    new ColumnDefinition{ Width = GridLength.Star },
                    new ColumnDefinition{ Width = GridLength.Star },
                    new ColumnDefinition{ Width = GridLength.Star }
                },
                RowDefinitions = {
                     new RowDefinition{ Height = GridLength.Auto },
                     new RowDefinition{ Height = GridLength.Auto },
                     new RowDefinition{ Height = GridLength.Star },
                     new RowDefinition{ Height = GridLength.Star },
                     new RowDefinition{ Height = GridLength.Star },
                     new RowDefinition{ Height = GridLength.Star }
                }
            };

            int columnIndex = 0;
            int rowIndex = 0;

            Label title = CreateTitleLabelForPanel (UserData.LanguageApp.CalculatorArm.Page_Text_TitlePanelTrainingCountArm, TextAlignment.Start, 21);
            panelMain.Children.Add (title, columnIndex, rowIndex); Grid.SetColumnSpan (title, panelMain.ColumnDefinitions.Count - 1);

            columnIndex = panelMain.ColumnDefinitions.Count - 1;

            panelMain.Children.Add (CreateButtonResetDataSubsidies (ClearPanelTreining), columnIndex, rowIndex);

            rowIndex++; columnIndex = 0;

            panelMain.Children.Add (CreateLabelResult (UserData.LanguageApp.CalculatorArm.Page_Text_Parametrs_Type), columnIndex, rowIndex);
            columnIndex++;
            panelMain.Children.Add (CreateLabelResult (UserData.LanguageApp.CalculatorArm.Page_Text_Parametrs_Infantry), columnIndex, rowIndex);
            columnIndex++;
            panelMain.Children.Add (CreateLabelResult (UserData.LanguageApp.CalculatorArm.Page_Text_Parametrs_Shooter), columnIndex, rowIndex);
            columnIndex++;
            panelMain.Children.Add (CreateLabelResult (UserData.LanguageApp.CalculatorArm.Page_Text_Parametrs_Cavalery), columnIndex, rowIndex);
            columnIndex++;
            panelMain.Children.Add (CreateLabelResult (UserData.LanguageApp.CalculatorArm.Page_Text_Parametrs_Catapult), columnIndex, rowIndex);

            columnIndex = 0; rowIndex++;
            panelMain.Children.Add (CreateLabelResult ("T1"), columnIndex, rowIndex);
            rowIndex++;
            panelMain.Children.Add (CreateLabelResult ("T2"), columnIndex, rowIndex);
            rowIndex++;
            panelMain.Children.Add (CreateLabelResult ("T3"), columnIndex, rowIndex);
            rowIndex++;
            panelMain.Children.Add (CreateLabelResult ("T4"), columnIndex, rowIndex);

            // Tier rows are placed as in the subsidy grid; each entry is registered in
            // _listTreingEnteryes under its TypeArm.
            rowIndex = 2;
            foreach (var pairTypeClassArm in _listTreingEnteryes) {
                columnIndex = 1;
                Label unusedLabel = new Label ();
                MEntry entry = CreateEntryForPanel (UIEntryNumbersControls.ModContols.ZeroToNineDelete);

                panelMain.Children.Add (
                CreateLineSettins(ref unusedLabel, "", ref entry, UIEntryNumbersControls.ModContols.ZeroToNineDelete, false, false), columnIndex, rowIndex);
                pairTypeClassArm.Value.Add (TypeArm.Infantry, entry);
                columnIndex++;

                entry = CreateEntryForPanel (UIEntryNumbersControls.ModContols.ZeroToNineDelete);
                panelMain.Children.Add (
                CreateLineSettins(ref unusedLabel, "", ref entry, UIEntryNumbersControls.ModContols.ZeroToNineDelete, false, false), columnIndex, rowIndex);
                pairTypeClassArm.Value.Add (TypeArm.Shooter, entry);
                columnIndex++;

                entry = CreateEntryForPanel (UIEntryNumbersControls.ModContols.ZeroToNineDelete);
                panelMain.Children.Add (
                    CreateLineSettins(ref unusedLabel, "", ref entry, UIEntryNumbersControls.ModContols.ZeroToNineDelete, false, false), columnIndex, rowIndex);
                pairTypeClassArm.Value.Add (TypeArm.Cavalery, entry);
                columnIndex++;

                entry = CreateEntryForPanel (UIEntryNumbersControls.ModContols.ZeroToNineDelete);
                panelMain.Children.Add (
                    CreateLineSettins(ref unusedLabel, "", ref entry, UIEntryNumbersControls.ModContols.ZeroToNineDelete, false, false), columnIndex, rowIndex);
                pairTypeClassArm.Value.Add (TypeArm.Catapults, entry);
                columnIndex++;

                rowIndex++;
            }

            return panelMain;
        }

        /// <summary>
        /// Resets every count to "0". With all counts at zero, every training row and every total
        /// computes to zero.
        /// </summary>
        private void ClearPanelTreining (object sender, EventArgs e) {
            foreach (var pairT in _listTreingEnteryes) {
                foreach (var pairA in pairT.Value) {
                    pairA.Value.Text = "0";
                }
            }

            ShowResultData ();
        }

        /// <summary>
        /// Ten columns per row (name, points, count, time, then six resources, in
        /// FillGridResultLabels order) and 19 rows: title, header, total, and 16 tier-and-type
        /// rows.
        /// </summary>
        private Grid CreatePanelTreningResult () {
            Grid panelMain = new Grid {
                BackgroundColor = ControlParametrs._contentBackgroundColor,
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Padding = 5,
                RowSpacing = 1,
                ColumnDefinitions = {
                    new ColumnDefinition{ Width = GridLength.Auto },
                    new ColumnDefinition{ Width = GridLength.Auto },
                    new ColumnDefinition{ Width = GridLength.Auto },
                    new ColumnDefinition{ Width = GridLength.Star },
                    new ColumnDefinition{ Width = GridLength.Auto },
                    new ColumnDefinition{ Width = GridLength.Auto },
                    new ColumnDefinition{ Width = GridLength.Auto },
                    new ColumnDefinition{ Width = GridLength.Auto },
                    new ColumnDefinition{ Width = GridLength.Auto },
                    new ColumnDefinition{ Width = GridLength.Auto }
                },
                RowDefinitions = {
                     new RowDefinition{ Height = GridLength.Auto },
                     new RowDefinition{ Height = GridLength.Auto },
                     new RowDefinition{ Height = GridLength.Auto },
                     new RowDefinition{ Height = GridLength.Auto },
                     new RowDefinition{ Height = GridLength.Auto },
                     new RowDefinition{ Height = GridLength.Auto },
                     new RowDefinition{ Height = GridLength.Auto },
                     new RowDefinition{ Height = GridLength.Auto },
                     new RowDefinition{ Height = GridLength.Auto },
                     new RowDefinition{ Height = GridLength.Auto },
                     new RowDefinition{ Height = GridLength.Auto },
                     new RowDefinition{ Height = GridLength.Auto },
                     new RowDefinition{ Height = GridLength.Auto },
                     new RowDefinition{ Height = GridLength.Auto },
                     new RowDefinition{ Height = GridLength.Auto },
                     new RowDefinition{ Height = GridLength.Auto },
                     new RowDefinition{ Height = GridLength.Auto },
                     new RowDefinition{ Height = GridLength.Auto },
                     new RowDefinition{ Height = GridLength.Auto }
                }
            };

            int rowIndex = 0;
            int columnIndex = 0;

            Label title = CreateTitleLabelForPanel (UserData.LanguageApp.CalculatorArm.Page_Text_TitlePanelResultTrainingArm, TextAlignment.Start, 21);
            panelMain.Children.Add (title, columnIndex, rowIndex); Grid.SetColumnSpan (title, panelMain.ColumnDefinitions.Count);
            rowIndex++;

            // The header row reuses the label set, so its captions come from
            // CreateDefaultTitleLabels; only the points caption is replaced.
            ExtendLabelsResourceData headerLine = new ExtendLabelsResourceData ();

            headerLine.CreateDefaultTitleLabels ((textLabel) => CreateLabelResult (textLabel));
            headerLine.PointsLBL.Text = UserData.LanguageApp.CalculatorArm.Page_Text_Parametrs_Points;
            FillGridResultLabels (ref panelMain, headerLine, rowIndex, 0);
            rowIndex++;

            // The total row sits right under the header, above the per-type rows, and its labels
            // are kept in _lineSumAll so ShowResultOnPanelTrening can update them.
            _lineSumAll = new ExtendLabelsResourceData ();
            _lineSumAll.CreateDefaultTitleLabels ((textLabel) => CreateLabelResult (textLabel));
            _lineSumAll.NameLBL.Text = UserData.LanguageApp.CalculatorArm.Page_Text_Parametrs_Total;
            _lineSumAll.SetDataZero ();
            FillGridResultLabels (ref panelMain, _lineSumAll, rowIndex, 0);
            rowIndex++;

            // The outer loop runs over tiers and the inner over types, giving 4 × 4 rows in the
            // order of _listLabelsResultTreningArm. Each caption is the tier key, a space and the
            // type's localized name.
            foreach (var pair in _listLabelsResultTreningArm) {
                foreach (var subPair in pair.Value) {
                    subPair.Value.CreateDefaultTitleLabels ((textLabel) => CreateLabelResult (textLabel));
                    subPair.Value.NameLBL.Text = string.Format ("{0} {1}", pair.Key, GetNameTypeArm (subPair.Key));
                    // SetDataZero supplies the texts shown until the first recompute runs.
                    subPair.Value.SetDataZero ();
        
                    FillGridResultLabels (ref panelMain, subPair.Value, rowIndex, 0);
                    rowIndex++;
                }
            }

            return panelMain;
        }

        /// <summary>
        /// Places one ExtendLabelsResourceData as a horizontal run of ten labels starting at
        /// indexColumnStart. The grid needs at least indexColumnStart + 10 columns; the training
        /// result grid has exactly 10 and starts at 0.
        /// </summary>
        private void FillGridResultLabels (ref Grid gridFilling, ExtendLabelsResourceData extendLabelsResourceData, int indexRow, int indexColumnStart) {
            gridFilling.Children.Add (extendLabelsResourceData.NameLBL, indexColumnStart, indexRow); indexColumnStart++;
            gridFilling.Children.Add (extendLabelsResourceData.PointsLBL, indexColumnStart, indexRow); indexColumnStart++;
            gridFilling.Children.Add (extendLabelsResourceData.CountEntityLBL, indexColumnStart, indexRow); indexColumnStart++;
            gridFilling.Children.Add (extendLabelsResourceData.Res_timeLBL, indexColumnStart, indexRow); indexColumnStart++;
            gridFilling.Children.Add (extendLabelsResourceData.Res_eatLBL, indexColumnStart, indexRow); indexColumnStart++;
            gridFilling.Children.Add (extendLabelsResourceData.Res_stoneLBL, indexColumnStart, indexRow); indexColumnStart++;
            gridFilling.Children.Add (extendLabelsResourceData.Res_woodLBL, indexColumnStart, indexRow); indexColumnStart++;
            gridFilling.Children.Add (extendLabelsResourceData.Res_oreLBL, indexColumnStart, indexRow); indexColumnStart++;
            gridFilling.Children.Add (extendLabelsResourceData.Res_goldLBL, indexColumnStart, indexRow); indexColumnStart++;
            gridFilling.Children.Add (extendLabelsResourceData.Res_powerLBL, indexColumnStart, indexRow); indexColumnStart++;
        }

        /// <summary>
        /// Localized unit-type name for row captions; any value outside the four cases yields an
        /// empty string.
        /// </summary>
        private string GetNameTypeArm (TypeArm typeArm) {
            switch (typeArm) {
                case TypeArm.Infantry:
                    return UserData.LanguageApp.CalculatorArm.Page_Text_Parametrs_Infantry;
                case TypeArm.Shooter:
                    return UserData.LanguageApp.CalculatorArm.Page_Text_Parametrs_Shooter;
                case TypeArm.Cavalery:
                    return UserData.LanguageApp.CalculatorArm.Page_Text_Parametrs_Cavalery;
                case TypeArm.Catapults:
                    return UserData.LanguageApp.CalculatorArm.Page_Text_Parametrs_Catapult;
                default:
                    return "";
            }
        }

        /// <summary>
        /// There are 11 rows: the title, then one caption and value pair per figure. Captions come
        /// from captionLine and values from _lineSumAllDescription.
        /// </summary>
        private Grid CreatePanelResultAllDescription () {
            Grid panelMain = new Grid {
                BackgroundColor = ControlParametrs._contentBackgroundColor,
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Padding = 5,
                RowSpacing = 1,
                ColumnDefinitions = {
                    new ColumnDefinition{ Width = GridLength.Auto },
                    new ColumnDefinition{ Width = GridLength.Star }
                },
                RowDefinitions = {
                     new RowDefinition{ Height = GridLength.Star },
                     new RowDefinition{ Height = GridLength.Star },
                     new RowDefinition{ Height = GridLength.Star },
                     new RowDefinition{ Height = GridLength.Star },
                     new RowDefinition{ Height = GridLength.Star },
                     new RowDefinition{ Height = GridLength.Star },
                     new RowDefinition{ Height = GridLength.Star },
                     new RowDefinition{ Height = GridLength.Star },
                     new RowDefinition{ Height = GridLength.Star },
                     new RowDefinition{ Height = GridLength.Star },
                     new RowDefinition{ Height = GridLength.Star }
                }
            };

            int rowIndex = 0;
            int columnIndex = 0;

            Label title = CreateTitleLabelForPanel (UserData.LanguageApp.CalculatorArm.Page_Text_TitlePanelResultAllDesription, TextAlignment.Start, 21);
            panelMain.Children.Add (title, columnIndex, rowIndex); Grid.SetColumnSpan (title, panelMain.ColumnDefinitions.Count);
            rowIndex++;

            // Caption labels for column 0. Their texts come from CreateDefaultTitleLabels, except
            // the first, which is replaced next; CreateLabelResult is passed as the factory
            // together with size 15.
            ExtendLabelsResourceData captionLine = new ExtendLabelsResourceData ();
            captionLine.CreateDefaultTitleLabels (CreateLabelResult, 15);
            captionLine.NameLBL.Text = UserData.LanguageApp.CalculatorArm.Page_Text_ParametrsPanelResultAllDesription_NameResources;

            // Value labels for column 1, updated by ShowResultOnPanelTrening. The first label
            // holds a fixed caption instead of a value.
            _lineSumAllDescription = new ExtendLabelsResourceData ();
            _lineSumAllDescription.CreateDefaultTitleLabels (CreateLabelResult, 15);
            _lineSumAllDescription.SetDataZero ();
            _lineSumAllDescription.NameLBL.Text = UserData.LanguageApp.CalculatorArm.Page_Text_ParametrsPanelResultAllDesription_CountResources;
            // Right alignment inside the star column lines the values up at the right edge.
            _lineSumAllDescription.PointsLBL.HorizontalTextAlignment = TextAlignment.End;
            _lineSumAllDescription.CountEntityLBL.HorizontalTextAlignment = TextAlignment.End;
            _lineSumAllDescription.Res_timeLBL.HorizontalTextAlignment = TextAlignment.End;
            _lineSumAllDescription.Res_eatLBL.HorizontalTextAlignment = TextAlignment.End;
            _lineSumAllDescription.Res_stoneLBL.HorizontalTextAlignment = TextAlignment.End;
            _lineSumAllDescription.Res_woodLBL.HorizontalTextAlignment = TextAlignment.End;
            _lineSumAllDescription.Res_oreLBL.HorizontalTextAlignment = TextAlignment.End;
            _lineSumAllDescription.Res_goldLBL.HorizontalTextAlignment = TextAlignment.End;
            _lineSumAllDescription.Res_powerLBL.HorizontalTextAlignment = TextAlignment.End;

            // Caption on the left and value on the right, in the order name, points, count, time
            // and the six resources: ten rows after the title.
            panelMain.Children.Add (captionLine.NameLBL, 0, rowIndex);
            panelMain.Children.Add (_lineSumAllDescription.NameLBL, 1, rowIndex);
            rowIndex++;
            panelMain.Children.Add (captionLine.PointsLBL, 0, rowIndex);
            panelMain.Children.Add (_lineSumAllDescription.PointsLBL, 1, rowIndex);
            rowIndex++;
            panelMain.Children.Add (captionLine.CountEntityLBL, 0, rowIndex);
            panelMain.Children.Add (_lineSumAllDescription.CountEntityLBL, 1, rowIndex);
            rowIndex++;
            panelMain.Children.Add (captionLine.Res_timeLBL, 0, rowIndex);
            panelMain.Children.Add (_lineSumAllDescription.Res_timeLBL, 1, rowIndex);
            rowIndex++;
            panelMain.Children.Add (captionLine.Res_eatLBL, 0, rowIndex);
            panelMain.Children.Add (_lineSumAllDescription.Res_eatLBL, 1, rowIndex);
            rowIndex++;
            panelMain.Children.Add (captionLine.Res_stoneLBL, 0, rowIndex);
            panelMain.Children.Add (_lineSumAllDescription.Res_stoneLBL, 1, rowIndex);
            rowIndex++;
            panelMain.Children.Add (captionLine.Res_woodLBL, 0, rowIndex);
            panelMain.Children.Add (_lineSumAllDescription.Res_woodLBL, 1, rowIndex);
            rowIndex++;
            panelMain.Children.Add (captionLine.Res_oreLBL, 0, rowIndex);
            panelMain.Children.Add (_lineSumAllDescription.Res_oreLBL, 1, rowIndex);
            rowIndex++;
            panelMain.Children.Add (captionLine.Res_goldLBL, 0, rowIndex);
            panelMain.Children.Add (_lineSumAllDescription.Res_goldLBL, 1, rowIndex);
            rowIndex++;
            panelMain.Children.Add (captionLine.Res_powerLBL, 0, rowIndex);
            panelMain.Children.Add (_lineSumAllDescription.Res_powerLBL, 1, rowIndex);
            rowIndex++;

            return panelMain;
        }

        // Панель баннера
        private void CreateBunner (ref Grid panel, int indexRow, string bannerID) {
            // The placeholder label goes into the cell first and the banner second, so the banner
            // is drawn above the label.
            var banner_lbl = new LabelForBanner ();
            panel.Children.Add (banner_lbl, 0, indexRow);
            // Spans all columns so the banner row fills the host grid's width, whatever its column
            // count.
            Grid.SetColumnSpan (banner_lbl, panel.ColumnDefinitions.Count);

            var banner = CreateBannerAdMob (bannerID);

            panel.Children.Add (banner, 0, indexRow);
            Grid.SetColumnSpan (banner, panel.ColumnDefinitions.Count);
        }

        private void ButtonUIEntryNumber_onClick (object sender, EventArgs e) {
            // Nothing happens until a row has been tapped, because only _activeLineEntry says
            // which entry to edit.
            if(_activeLineEntry == null) {
                return;
            }

            // Children[0] is the inner horizontal StackLayout built by CreateLineSettins; the loop
            // picks out the MEntry among its children and skips the label if there is one.
            var stack = _activeLineEntry.Children[0] as StackLayout;
            MControls.MEntry entry = null;

            foreach (var item in stack?.Children) {
                if (item is MControls.MEntry) {
                    entry = item as MControls.MEntry;
                }
            }

            if (entry == null) {
                return;
            }

            // The sender is cast directly, so this handler is wired only to the keypad's buttons.
            MControls.ButtonEntryNumberUI button = (MControls.ButtonEntryNumberUI)sender;
            string strResult = "";

            // ChecEntryText returns the new text for the entry's mode and the pressed button; the
            // result is then checked by parsing, as uint for the two whole-number modes and float
            // for the comma mode.
            switch (entry.TypeEntry) {
                case UIEntryNumbersControls.ModContols.ZeroToNine:
                    strResult = UIEntryNumbersControls.ChecEntryText (entry.Text, UIEntryNumbersControls.ModContols.ZeroToNine, button);
                    // A result that fails to parse loses only its last character. For example,
                    // 42949672950 exceeds uint.MaxValue (4294967295), so TryParse fails and the
                    // text is cut back to 4294967295.
                    if (!uint.TryParse (strResult, out _)) {
                        strResult = strResult.Substring (0, strResult.Length - 1);
                    }

                    break;
                case UIEntryNumbersControls.ModContols.ZeroToNineDelete:
                    strResult = UIEntryNumbersControls.ChecEntryText (entry.Text, UIEntryNumbersControls.ModContols.ZeroToNineDelete, button);
                    if (!uint.TryParse (strResult, out _)) {
                        strResult = strResult.Substring (0, strResult.Length - 1);
                    }

                    break;
                case UIEntryNumbersControls.ModContols.ZeroToNineDeleteComma:
                    strResult = UIEntryNumbersControls.ChecEntryText (entry.Text, UIEntryNumbersControls.ModContols.ZeroToNineDeleteComma, button);
                    // float.TryParse uses the current culture's number format, so that culture
                    // decides whether the text keeps its last character.
                    if (!float.TryParse (strResult, out _)) {
                        strResult = strResult.Substring (0, strResult.Length - 1);
                    }

                    break;
            }

            // If TypeEntry matches none of the three cases, strResult stays empty and the entry is
            // cleared.
            entry.Text = strResult;

            // Each keypad press triggers a full recompute of both tables.
            ShowResultData ();
        }

        /// <summary>
        /// Fills the working-mode points column once from each tier's Infantry figures. These never
        /// change, so ShowResultData does not rewrite them.
        /// </summary>
        private void SetStaticDataOnPanels () {
            /// <summary>
            /// Заполнение расчетной панели
            /// </summary>
            _listLabelsResultWorkingMod[TypeClassArm.T1].PointsLBL.Text = _dataArm[TypeClassArm.T1][TypeArm.Infantry].Points.ToString ();
            _listLabelsResultWorkingMod[TypeClassArm.T2].PointsLBL.Text = _dataArm[TypeClassArm.T2][TypeArm.Infantry].Points.ToString ();
            _listLabelsResultWorkingMod[TypeClassArm.T3].PointsLBL.Text = _dataArm[TypeClassArm.T3][TypeArm.Infantry].Points.ToString ();
            _listLabelsResultWorkingMod[TypeClassArm.T4].PointsLBL.Text = _dataArm[TypeClassArm.T4][TypeArm.Infantry].Points.ToString ();

        }

        private void ShowResultData () {
            // Turns the speed entry from a percentage into a multiplier: 25 becomes 25 / 100 + 1 =
            // 1.25, and 0 becomes 1. The multiplier is passed to the time formatter rather than
            // applied to stored times, and both tables get the same value.
            float speedCreateArm = float.Parse (_entrySpeedCreateArm.Text);
            speedCreateArm = (speedCreateArm / 100) + 1;

            ShowResultOnPanelWokingMode (speedCreateArm);
            ShowResultOnPanelTrening (speedCreateArm);
        }


        /// <summary>
        /// Working-mode results for each tier, all based on that tier's Infantry data.
        /// </summary>
        private void ShowResultOnPanelWokingMode (float speedCreateArm) {
            foreach (var item in _listLabelsResultWorkingMod) {
                uint countArmForCreate = 0;
                // Points mode divides the target by Infantry points per unit, rounded up. For
                // example, a target of 1000 at 3 points gives 1000 % 3 = 1, so 1000 / 3 + 1 = 334
                // units, while 999 gives exactly 333. A tier with 0 points gets a count of 0
                // instead of a division.
                if (_switchMod.IsToggled) {
                    uint pointsStep = uint.Parse (_entryCountTask.Text);
                    uint pointsArm = _dataArm[item.Key][TypeArm.Infantry].Points;

                    if (pointsArm != 0) {
                        countArmForCreate = (pointsStep % pointsArm != 0) ? countArmForCreate = (pointsStep / pointsArm) + 1 : countArmForCreate = (pointsStep / pointsArm);
                    } else {
                        countArmForCreate = 0;
                    }
                } else {
                    // In count mode the entry is the number of units itself, the same for all four
                    // tiers.
                    countArmForCreate = uint.Parse (_entryCountTask.Text);
                }

                item.Value.CountEntityLBL.Text = OtherMethods.SplitCountOnCategory (countArmForCreate.ToString ());

                // Raw time is count times per-unit time, and the speed multiplier goes to the
                // formatter. A zero time (count 0 or no time figure) shows the fixed fallback text
                // instead of a duration, and a null from the formatter becomes an empty string.
                var time = countArmForCreate * _dataArm[item.Key][TypeArm.Infantry].GetTime;
                item.Value.Res_timeLBL.Text = time != 0 ? OtherMethods.ParseIntToDate_andUseSpeedResearch (time, speedCreateArm) ?? "" : "нет данных";
            }
        }

        /// <summary>
        /// Recomputes all 16 training rows while keeping nine running totals, then writes the
        /// totals to the total row and to the description list.
        /// </summary>
        private void ShowResultOnPanelTrening (float speedCreateArm) {
            uint summaAllPoint = 0;
            uint summaAllCountArm = 0;
            uint summaAllTime = 0;
            uint summaAllEat = 0;
            uint summaAllStone = 0;
            uint summaAllWood = 0;
            uint summaAllOre = 0;
            uint summaAllGold = 0;
            uint summaAllPower = 0;

            foreach (var pair in _listLabelsResultTreningArm) {
                foreach (var subPair in pair.Value) {
                    var valueArm = _dataArm[pair.Key][subPair.Key];
                    // Counts and subsidies come from the entries registered under the same tier
                    // and type keys as this result row.
                    uint countArm = uint.Parse (_listTreingEnteryes[pair.Key][subPair.Key].Text);

                    var time = countArm * valueArm.GetTime;
                    // The subsidy percentage becomes a divisor: 20 gives 20 / 100 + 1 = 1.2.
                    float subsides = float.Parse (_listSubsidiesEnteryes[pair.Key][subPair.Key].Text);
                    subsides = (subsides / 100) + 1;

                    uint allPoints = countArm * valueArm.Points;
                    // Only the six resource figures are divided by the subsidy divisor; points,
                    // count and time are not. For example, 10 units at 50 each with a 20 percent
                    // subsidy give 500 / 1.2 = 416.67, and the cast to uint truncates that to 416.
                    uint allEat = (uint) ((countArm * valueArm.Res_eat) / subsides);
                    uint allStone = (uint) ((countArm * valueArm.Res_stone) / subsides);
                    uint allWood = (uint) ((countArm * valueArm.Res_wood) / subsides);
                    uint allOre = (uint) ((countArm * valueArm.Res_ore) / subsides);
                    uint allGold = (uint) ((countArm * valueArm.Res_gold) / subsides);
                    uint allPower = (uint) ((countArm * valueArm.Res_power) / subsides);

                    summaAllPoint += allPoints;
                    summaAllCountArm += countArm;
                    // Time is summed raw, and the speed multiplier is applied once when the total
                    // is formatted, as it is for each row.
                    summaAllTime += time;
                    summaAllEat += allEat;
                    summaAllStone += allStone;
                    summaAllWood += allWood;
                    summaAllOre += allOre;
                    summaAllGold += allGold;
                    summaAllPower += allPower;

                    // Row labels are formatted with ParseNumber, while the description list below
                    // uses SplitCountOnCategory on the decimal string.
                    subPair.Value.PointsLBL.Text = OtherMethods.ParseNumber (allPoints);
                    subPair.Value.CountEntityLBL.Text = OtherMethods.ParseNumber (countArm);
                    subPair.Value.Res_timeLBL.Text = OtherMethods.ParseIntToDate_andUseSpeedResearch (time, speedCreateArm);
                    subPair.Value.Res_eatLBL.Text = OtherMethods.ParseNumber (allEat);
                    subPair.Value.Res_stoneLBL.Text = OtherMethods.ParseNumber (allStone);
                    subPair.Value.Res_woodLBL.Text = OtherMethods.ParseNumber (allWood);
                    subPair.Value.Res_oreLBL.Text = OtherMethods.ParseNumber (allOre);
                    subPair.Value.Res_goldLBL.Text = OtherMethods.ParseNumber (allGold);
                    subPair.Value.Res_powerLBL.Text = OtherMethods.ParseNumber (allPower);
                }
            }

            // Totals for the row under the header of the training result grid.
            _lineSumAll.PointsLBL.Text = OtherMethods.ParseNumber (summaAllPoint);
            _lineSumAll.CountEntityLBL.Text = OtherMethods.ParseNumber (summaAllCountArm);
            _lineSumAll.Res_timeLBL.Text = OtherMethods.ParseIntToDate_andUseSpeedResearch (summaAllTime, speedCreateArm);
            _lineSumAll.Res_eatLBL.Text = OtherMethods.ParseNumber (summaAllEat);
            _lineSumAll.Res_stoneLBL.Text = OtherMethods.ParseNumber (summaAllStone);
            _lineSumAll.Res_woodLBL.Text = OtherMethods.ParseNumber (summaAllWood);
            _lineSumAll.Res_oreLBL.Text = OtherMethods.ParseNumber (summaAllOre);
            _lineSumAll.Res_goldLBL.Text = OtherMethods.ParseNumber (summaAllGold);
            _lineSumAll.Res_powerLBL.Text = OtherMethods.ParseNumber (summaAllPower);

            // The same totals again for the vertical list; its name label keeps its caption.
            _lineSumAllDescription.PointsLBL.Text = OtherMethods.SplitCountOnCategory (summaAllPoint.ToString ());
            _lineSumAllDescription.CountEntityLBL.Text = OtherMethods.SplitCountOnCategory (summaAllCountArm.ToString ());
            _lineSumAllDescription.Res_timeLBL.Text = OtherMethods.ParseIntToDate_andUseSpeedResearch (summaAllTime, speedCreateArm);
            _lineSumAllDescription.Res_eatLBL.Text = OtherMethods.SplitCountOnCategory (summaAllEat.ToString ());
            _lineSumAllDescription.Res_stoneLBL.Text = OtherMethods.SplitCountOnCategory (summaAllStone.ToString ());
            _lineSumAllDescription.Res_woodLBL.Text = OtherMethods.SplitCountOnCategory (summaAllWood.ToString ());
            _lineSumAllDescription.Res_oreLBL.Text = OtherMethods.SplitCountOnCategory (summaAllOre.ToString ());
            _lineSumAllDescription.Res_goldLBL.Text = OtherMethods.SplitCountOnCategory (summaAllGold.ToString ());
            _lineSumAllDescription.Res_powerLBL.Text = OtherMethods.SplitCountOnCategory (summaAllPower.ToString ());
        }

        /// <summary>
        /// Builds a tappable bordered row: the outer StackLayout's padding (SizeBorder) frames the
        /// inner horizontal row, and SelectSettings_Focus recolors that outer layer to mark the
        /// active row. The flags decide whether the label and entry are created here or the
        /// caller's are used; the label is added only when created, but the entry is always added.
        /// </summary>
        private StackLayout CreateLineSettins (ref Label lblSettings, string textLabel, ref MControls.MEntry entrySettngs, MControls.UIEntryNumbersControls.ModContols modContols, bool statusNeedCreateEntry = true, bool statusNeedCreateAndAddLabel = true) {
            StackLayout borderAndLine = new StackLayout {
                BackgroundColor = ControlParametrs._contentBackgroundColor,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Center,
                Padding = ControlParametrs.SizeBorder,
                Margin = _marginContentPanelSeetigs
            };

            // A single tap on the row selects it, which is the only way to route keypad input to
            // its entry.
            borderAndLine.GestureRecognizers.Add (new TapGestureRecognizer () {
                Command = new Command (() => {
                    SelectSettings_Focus (borderAndLine);
                }),
                NumberOfTapsRequired = 1

            });

            StackLayout panel = new StackLayout {
                BackgroundColor = ControlParametrs._contentBackgroundColor,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                Padding = 2,
                Orientation = StackOrientation.Horizontal
            };

            // When false, lblSettings is left as passed and nothing is added for it, so the row
            // holds only the entry.
            if(statusNeedCreateAndAddLabel == true) {
                lblSettings = new Label {
                    Text = textLabel,
                    TextColor = ControlParametrs._contentTextColor,
                    FontFamily = ControlParametrs._contentTypeText,
                    FontSize = 13,
                    Margin = 2,
                    VerticalTextAlignment = TextAlignment.Center,
                    HorizontalTextAlignment = TextAlignment.Start
                };

                panel.Children.Add (lblSettings);
            }

            // When false, entrySettngs must already refer to an entry, which is then used as
            // passed.
            if (statusNeedCreateEntry == true ) {
                // Settings entries start at "0" so float.Parse and uint.Parse in the recompute
                // have a value before any keypad input.
                entrySettngs =  new MControls.MEntry {
                    Text = "0",
                    TypeEntry = modContols,
                    WidthRequest = 100,
                    BackgroundColor = Color.White,
                    Margin = new Thickness (0, 2, 2, 2),
                    HorizontalTextAlignment = TextAlignment.End,
                    HorizontalOptions = LayoutOptions.EndAndExpand,
                    VerticalOptions = LayoutOptions.Center
                };
            }

            // Entries are disabled so they cannot be edited directly; their text changes only
            // through the keypad handler or the reset buttons.
            entrySettngs.IsEnabled = false;
            panel.Children.Add (entrySettngs);

            borderAndLine.Children.Add (panel);

            return borderAndLine;
        }

        /// <summary>
        /// Restores the previous active row's background before highlighting the new one, so at
        /// most one row is highlighted; tapping the same row again simply highlights it again.
        /// </summary>
        private void SelectSettings_Focus (StackLayout lineSettings) {
            if(_activeLineEntry != null) {
                _activeLineEntry.BackgroundColor = ControlParametrs._contentBackgroundColor;
            }

            _activeLineEntry = lineSettings;
            lineSettings.BackgroundColor = ControlParametrs.ColorBorderActiveElemetn;
        }

        /// <summary>
        /// Panel titles use yellow text on the content background; alignment and size vary by
        /// panel.
        /// </summary>
        private Label CreateTitleLabelForPanel (string text, TextAlignment hotTextAligment, int textSize = 21) {
            return new Label {
                Text = text,
                BackgroundColor = ControlParametrs._contentBackgroundColor,
                TextColor = Color.Yellow,
                FontSize = textSize,
                Margin = new Thickness (5, 5),
                VerticalTextAlignment = TextAlignment.Center,
                HorizontalTextAlignment = hotTextAligment
            };
        }

        /// <summary>
        /// Creates the switch, assigns it to the caller's field through ref and attaches the
        /// handler before returning, so a later IsToggled change by the caller runs the handler.
        /// </summary>
        private StackLayout CreateSwitch (string text, ref Switch uSwitch, EventHandler<ToggledEventArgs> actionChange) {
            StackLayout panel = new StackLayout {
                BackgroundColor = ControlParametrs._contentBackgroundColor,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Center,
                Margin = _marginContentPanelSeetigs,
                Orientation = StackOrientation.Horizontal
            };

            Label lbl = new Label {
                Text = text,
                BackgroundColor = ControlParametrs._contentBackgroundColor,
                TextColor = ControlParametrs._contentTextColor,
                FontSize = 13,
                FontFamily = ControlParametrs._contentTypeText,
                VerticalTextAlignment = TextAlignment.Center,
                HorizontalTextAlignment = TextAlignment.Start,
                HorizontalOptions = LayoutOptions.Start
            };

            uSwitch = new Switch {
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.CenterAndExpand
            };

            uSwitch.Toggled += actionChange;

            panel.Children.Add (lbl);
            panel.Children.Add (uSwitch);

            return panel;
        }

        /// <summary>
        /// Default factory for headers and result cells, centered in both directions and filling
        /// its cell; the size defaults to 12.
        /// </summary>
        private Label CreateLabelResult (string textLabel, int textSize = 12) {
            return new Label {
                Text = textLabel,
                TextColor = ControlParametrs._contentTextColor,
                FontFamily = ControlParametrs._contentTypeText,
                FontSize = textSize,
                VerticalTextAlignment = TextAlignment.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
        }

        /// <summary>
        /// Grid-cell entries start at "0" so the parses in ShowResultOnPanelTrening succeed before
        /// any input; they fill the cell width, unlike the fixed 100-wide settings entries.
        /// </summary>
        private MControls.MEntry CreateEntryForPanel (MControls.UIEntryNumbersControls.ModContols modContols) {
            return new MControls.MEntry {
                Text = "0",
                TypeEntry = modContols,
                BackgroundColor = Color.White,
                Margin = new Thickness (2, 2, 2, 2),
                HorizontalTextAlignment = TextAlignment.End,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
        }

        // Код банера AdMob
        private AdMobConrol CreateBannerAdMob (string bannerID) {
            // Only AdUnitId is set; the two callers pass AppConstants.AdMob_bannerArmID and
            // AppConstants.BannerUsualId.
            return new AdMobConrol {
                AdUnitId = bannerID
            };
        }
    }
}

/*
 * Builds the research-planning view for the calculator. It loads all research data by category and
 * name and lets the user enter starting levels, academy level and research speed. The user then
 * raises or lowers each research while running resource totals are kept in
 * UserData.ResearchResourse. A header row swaps the body between a category menu, one panel per
 * category, the starting-level entry panel and a freshly built list of planned upgrades. Each
 * upgrade step adds or subtracts the cost stored in lvl[level] and records or removes an entry in
 * _list_UseResearch; lowering a level re-checks prerequisites and strips any levels that no longer
 * qualify. The constructor's build order matters, because later steps look up panels, lines and
 * labels that earlier steps register.
 */
using System;
using System.Collections.Generic;
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System.Reflection;
using LordsMobile_calk.MControls;
using LordsMobile_calk.Controls;
using static LordsMobile_calk.settings.ControlParametrs;

namespace LordsMobile_calk.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CalculatorResearchPage : ContentView
    {
        #region variables
        /// <summary>
        /// Value is read in the Instance field initializer below, so the single page is built
        /// during type initialization rather than on a later call, and every read of Instance
        /// returns that same object.
        /// </summary>
        private static Lazy<CalculatorResearchPage> _instance = new Lazy<CalculatorResearchPage>(() => new CalculatorResearchPage());

        public static CalculatorResearchPage Instance = _instance.Value;

        /// <summary>
        /// Body container under the header row; its Content is swapped between the cached views in
        /// panelShowResearchOrOther and a freshly built used-research list.
        /// </summary>
        private ContentView _panelShowDataUser;
        //Словарь содержащий данные о всех исследованиях
        private Dictionary<string, Dictionary<string, Research>> _listAllResearchs = new Dictionary<string, Dictionary<string, Research>>();
        //Словарь содержащий список используемых на игроке исследований
        private List<ResearchMainData> _list_UseResearch = new List<ResearchMainData>();
        //Словарь содержащий используемые ресурсы на исследования
        private Dictionary<string, Label> _listLabels_ResourseResearch = new Dictionary<string, Label>();
        //Словарь содержащий данные для панели выбора исследования для ввода начальных данных.
        private List<ResearchMainData> _listUnknowDataResourse = new List<ResearchMainData>();
        //Словарь содержащий панели отображения меню исследований
        private Dictionary<string, View> panelShowResearchOrOther = new Dictionary<string, View>();
        //Словарь содержащий линии исследований
        private Dictionary<string, Dictionary<string, Controls.LineUpgradeResearch>> _listLinesResearch = new Dictionary<string, Dictionary<string, LineUpgradeResearch>>();
        /// <summary>
        /// Middle column of the starting-level panel; shows one entry panel from
        /// _listCategoryPanelBeginLVL at a time, with the Builds panel shown first.
        /// </summary>
        private ScrollView _panelEntryBeginValuesLVL = null;
        /// <summary>
        /// Entry line the number pad writes into. Null means no line is selected, so pad taps are
        /// ignored; switching category panels sets it back to null.
        /// </summary>
        private LineEntryResearch _activeLineEntrySetBeginLVL = null;

        //Словарь содержащий панели с исследованиями для заполнения начальныз значений исследований
        private Dictionary<string, View> _listCategoryPanelBeginLVL = new Dictionary<string, View>();
        //Словарь содержащий линии для ввода начальнйх данных по исследованиям
        private List<LineEntryResearch> _listLinsEntryBeginLVL = new List<LineEntryResearch>();
        #endregion

        #region Methods
        /// <summary>
        /// Private, so the only instance is the one created through _instance.
        /// </summary>
        private CalculatorResearchPage()
        {
            InitializeComponent();

            // Research data must be loaded first, since every builder below iterates
            // _listAllResearchs.
            SetDataResearch();
            // The menu must be registered under menuResearch before
            // CreateContentPageCalclulatorResearchs runs, because that method shows it as the
            // initial body.
            CreateMenuResearchs();
            CreatePanelBeginLVLs();



            // Also fills _listLabels_ResourseResearch through GetPanelResourseResearch and
            // registers one line per research; ShowDataResourse and SetNextDataResearch look both
            // of these up.
            CreateContentPageCalclulatorResearchs();

            // Writes the current totals into the resource labels, which only exist after the
            // previous call.
            ShowDataResourse();
        }

        /// <summary>
        /// Metod set data researchs from data base
        /// </summary>
        private void SetDataResearch()
        {
            // Replaces the field's initial empty dictionary with category → research name →
            // Research data.
            _listAllResearchs = DataResearchs.GetDataResearchs();
        }

        /// <summary>
        /// Metod creates menu content in calculate researchs
        /// </summary>
        private void CreateMenuResearchs()
        {
            ScrollView panelShowResearch = new ScrollView() { BackgroundColor = Color.Blue };
            Grid grid = new Grid()
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                Padding = new Thickness(50, 15, 50, 15),
                BackgroundColor = _contentBackgroundColor
            };
            grid.RowDefinitions.Add(new RowDefinition() { Height = GridLength.Auto });
            grid.RowDefinitions.Add(new RowDefinition() { Height = GridLength.Auto });
            grid.RowDefinitions.Add(new RowDefinition() { Height = GridLength.Auto });
            grid.RowDefinitions.Add(new RowDefinition() { Height = GridLength.Auto });

            grid.ColumnDefinitions.Add(new ColumnDefinition() { Width = GridLength.Star });
            grid.ColumnDefinitions.Add(new ColumnDefinition() { Width = GridLength.Star });
            grid.ColumnDefinitions.Add(new ColumnDefinition() { Width = GridLength.Star });
            grid.ColumnDefinitions.Add(new ColumnDefinition() { Width = GridLength.Star });


            // x is the column (0 to 3) and y the row of the next image. After every fourth image x
            // wraps to 0 and y advances, so 6 categories fill columns 0 to 3 of row 0, then
            // columns 0 and 1 of row 1, and the loop ends with x = 2, y = 1.
            int x = 0;
            int y = 0;

            foreach (KeyValuePair<string, Dictionary<string, Research>> categores_and_researchs in _listAllResearchs)
            {
                // Icon loaded from an embedded resource named after the category key. The key is
                // also stored on the image so the tap handler knows which category panel to open.
                ImageRefResearch imageCategory = new ImageRefResearch
                {
                    Source = ImageSource.FromResource($"LordsMobile_calk.Image.menuResearch.{categores_and_researchs.Key}.png", Assembly.GetExecutingAssembly()),
                    NameCategoryResearch = categores_and_researchs.Key,
                    HeightRequest = 110
                };
                // imageCategory is declared inside the loop, so each lambda captures its own image
                // and each tap passes that image.
                imageCategory.GestureRecognizers.Add(new TapGestureRecognizer
                {
                    Command = new Command(() => ImageCategory_onClick(imageCategory)),
                    NumberOfTapsRequired = 1
                });


                grid.Children.Add(imageCategory, x, y);

                x++;
                if (x % 4 == 0)
                {
                    y++;
                    x = 0;
                }
            }
            // Moves past the row holding the last images; in the 6-category example the banner
            // goes into row 2, spanning all four columns.
            y++;
            CreateBunner(ref grid, y, AdMob.AppConstants.AdMob_bannerResearchID);

            panelShowResearch.Content = grid;

            panelShowResearchOrOther.Add("menuResearch", panelShowResearch);
        }

        /// <summary>
        /// Metod creates banner ad
        /// </summary>
        /// <param name="panel"></param>
        private void CreateBunner(ref Grid panel, int indexRow, string bannerID)
        {
            // A placeholder label and the ad view share the same cell and span every column of the
            // grid. The ad is added second, so it comes after the label in drawing order.
            AdMob.LabelForBanner labelBanner = new AdMob.LabelForBanner(_contentBackgroundColor);
            panel.Children.Add(labelBanner, 0, indexRow);
            Grid.SetColumnSpan(labelBanner, panel.ColumnDefinitions.Count);

            AdMob.AdMobConrol admob = CreateBannerAdMob(bannerID);
            panel.Children.Add(admob, 0, indexRow);
            Grid.SetColumnSpan(admob, panel.ColumnDefinitions.Count);
        }

        private AdMob.AdMobConrol CreateBannerAdMob(string bannerID)
        {
            // Only sets the ad unit id; placement is left to the caller.
            return new AdMob.AdMobConrol { AdUnitId = bannerID };
        }

        /// <summary>
        /// Metod creates list used researchs
        /// </summary>
        /// <returns></returns>
        private ScrollView CreateContent_ListUsedResearchs()
        {
            // Rebuilt on every call from _list_UseResearch, so it shows the planned upgrades in
            // the order they were made.
            ScrollView panelUsed = new ScrollView() { BackgroundColor = _contentBackgroundColor, Padding = 5 };
            Grid grid = new Grid() { VerticalOptions = LayoutOptions.StartAndExpand };
            panelUsed.Content = grid;

            foreach (ResearchMainData data in _list_UseResearch)
            {
                StackLayout panelLine = new StackLayout()
                {
                    BackgroundColor = colorBorderLine,
                    Padding = 1,
                    Orientation = StackOrientation.Vertical,
                    HorizontalOptions = LayoutOptions.FillAndExpand
                };
                // Looks up the Research by the entry's category and name. The entry's level is the
                // one the upgrade started from, because btn_plusLVL_onClick records it before
                // incrementing. Each line's delete button gets Btn_DeleteUseResearch_Clicked.
                var line = ItemResearchPage.Create_LineUseResearch(data.CategoryResearch, _listAllResearchs[data.CategoryResearch][data.NameResearch], data.CurrentLVLResearch, Btn_DeleteUseResearch_Clicked);
                panelLine.Children.Add(line);
                // AddVertical places each line in the next row of the grid.
                grid.Children.AddVertical(panelLine);
            }
            return panelUsed;
        }

        /// <summary>
        /// Metosh to event click on button to delete used research
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Btn_DeleteUseResearch_Clicked(object sender, EventArgs e)
        {
            // The button carries the category, name and start level of the entry being deleted.
            ButtonRefUseResearch button = (ButtonRefUseResearch)sender;
            string nameCategoryResearch = button.NameCategoryResearch;
            string nameResearch = button.NameResearch;

            // Lowers the research one level at a time back to the entry's start level, which also
            // removes every later upgrade of the same research. Example: current level 5 and entry
            // recorded at 2. The loop steps to 4, 3 and 2, removing the entries recorded at 4, 3
            // and 2 and subtracting the costs in lvl[4], lvl[3] and lvl[2].
            while (_listAllResearchs[nameCategoryResearch][nameResearch].CurrentLVLResearch > button.CurrentLVLResearch)
            {
                _listAllResearchs[nameCategoryResearch][button.NameResearch].CurrentLVLResearch--;
                // The decrement comes first so that the removed entry and the subtracted cost use
                // the same index btn_plusLVL_onClick used when it added them.
                DeleteUseResearch(nameCategoryResearch, nameResearch, _listAllResearchs[nameCategoryResearch][nameResearch].CurrentLVLResearch);
                CorrectResourseNewResearch(nameCategoryResearch, nameResearch, false);
            }
            SetNextDataResearch(nameCategoryResearch, nameResearch);

            // Other researches may have needed the removed levels as prerequisites; this lowers
            // them until their requirements hold again.
            TestCorrect_otherResearch();
            TestAccessButtons_NextLVL_allResearch();

            // Rebuilds the used list so the deleted lines disappear from view.
            OpenListUseResearchs(this, new EventArgs());
        }

        /// <summary>
        /// Metod to event click on image for select category researchs
        /// </summary>
        /// <param name="sender"></param>
        private void ImageCategory_onClick(object sender)
        {
            if (UserData.AcademyLVL == 0)
            {
                // The message does not stop the switch. The category panel is still shown, and
                // ShowMessage does not wait for the alert to close.
                ShowMessage(UserData.LanguageApp.CalculatorResearch.Page_TextMessage_NotSetData);
            }
            ImageRefResearch button = (ImageRefResearch)sender;
            string nameResearch = button.NameCategoryResearch;

            // Category keys double as keys in panelShowResearchOrOther, where
            // CreateContentPageCalclulatorResearchs stored each category's panel.
            _panelShowDataUser.Content = panelShowResearchOrOther[nameResearch];
        }


        /// <summary>
        /// Metod creates panel for set begin values lvl researchs and bilding
        /// </summary>
        private void CreatePanelBeginLVLs()
        {
            ScrollView scrollView = new ScrollView() { Orientation = ScrollOrientation.Vertical };
            // Three columns: category switch buttons on the left, the entry lines for the chosen
            // category in the middle, and the number pad on the right.
            Grid panelGrid = new Grid()
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                ColumnDefinitions =
                {
                    new ColumnDefinition() {Width = GridLength.Auto },
                    new ColumnDefinition() {Width = GridLength.Star },
                    new ColumnDefinition() {Width = GridLength.Auto }
                },
                RowDefinitions = { new RowDefinition() { Height = GridLength.Star } }
            };

            scrollView.Content = panelGrid;

            //Панель для переключения предметов для отображения в панели ввода данных
            ScrollView panelSwitchBeginLVL = new ScrollView() { Orientation = ScrollOrientation.Vertical, BackgroundColor = _contentBackgroundColor };

            // The buttons are created before the entry panels exist. This works because the switch
            // handler looks the panels up only when a button is clicked.
            CreatePanelSwitchBeginsValueLVL(ref panelSwitchBeginLVL);

            //Панель для отображения сеток с вводом данных для исследований
            _panelEntryBeginValuesLVL = new ScrollView() { Orientation = ScrollOrientation.Vertical, BackgroundColor = _contentBackgroundColor };


            // Fills _listCategoryPanelBeginLVL and _listLinsEntryBeginLVL, and shows the Builds
            // panel.
            CreatePanelsCategoryEntryBeginLVL();
            panelGrid.Children.Add(panelSwitchBeginLVL, 0, 0);
            panelGrid.Children.Add(_panelEntryBeginValuesLVL, 1, 0);
            // The pad sends every key to ButtonUIEntryNumber_onClick, which edits whichever entry
            // line is active.
            panelGrid.Children.Add(MControls.UIEntryNumbersControls.GetUIControlEntryNumber(ButtonUIEntryNumber_onClick, MControls.UIEntryNumbersControls.ModContols.ZeroToNineDeleteComma), 2, 0);

            // Registered under pageBeginLVL, where OpenPanelSetBeginsLVLs finds it.
            panelShowResearchOrOther.Add("pageBeginLVL", panelGrid);
        }

        /// <summary>
        /// Metod to event click on button entry number
        /// </summary>
        /// <param name="sender">contains data</param>
        /// <param name="e">contains data</param>
        private void ButtonUIEntryNumber_onClick(object sender, EventArgs e)
        {
            // No line is selected, so the key has nowhere to go.
            if (_activeLineEntrySetBeginLVL == null)
            {
                return;
            }
            MControls.ButtonEntryNumberUI button = (MControls.ButtonEntryNumberUI)sender;

            string entryText = "";

            // The active line's name decides what the text means: academy level, research speed
            // percent, or one research's starting level.
            switch (_activeLineEntrySetBeginLVL.NameResearch)
            {
                case "academy":
                    // ChecEntryText applies the pressed key to the entry's current text. Academy
                    // uses the mode without a comma, so only whole numbers are expected.
                    entryText = UIEntryNumbersControls.ChecEntryText(_activeLineEntrySetBeginLVL.ComponentEntry.Text, UIEntryNumbersControls.ModContols.ZeroToNineDelete, button);

                    if (int.TryParse(entryText, out int academyLVL))
                    {
                        // Academy level is capped at 25, so a result such as 30 is stored and
                        // shown as 25.
                        if (academyLVL > 25)
                        {
                            entryText = "25";
                        }
                    }
                    else
                    {
                        // Text that does not parse as an integer drops its last character before
                        // being stored.
                        entryText = entryText.Substring(0, entryText.Length - 1);
                    }
                    // Stored directly in UserData, where the building checks in
                    // TestConditionsResearch and TestAccessButtons_NextLVL_allResearch compare
                    // every MinBuildLVL value against it.
                    UserData.AcademyLVL = int.Parse(entryText);
                    break;

                case "speedResearch":

                    // Speed is entered as a percent, and the comma mode allows a decimal part.
                    entryText = UIEntryNumbersControls.ChecEntryText(_activeLineEntrySetBeginLVL.ComponentEntry.Text, UIEntryNumbersControls.ModContols.ZeroToNineDeleteComma, button);

                    if (!float.TryParse(entryText, out _))
                    {
                        entryText = entryText.Substring(0, entryText.Length - 1);
                    }
                    // Converted to a multiplier: 30 becomes 30 / 100 + 1 = 1.3, and 0 gives 1.
                    // UpdatePanelBeginLVL reverses this to show the percent again.
                    UserData.SpeedResearch = float.Parse(entryText) / 100 + 1;

                    break;

                default:

                    entryText = UIEntryNumbersControls.ChecEntryText(_activeLineEntrySetBeginLVL.ComponentEntry.Text, UIEntryNumbersControls.ModContols.ZeroToNineDelete, button);

                    string categoryResearch = _activeLineEntrySetBeginLVL.NameCategoryResearch;
                    string nameResearch = _activeLineEntrySetBeginLVL.NameResearch;

                    // Starting levels are limited to the research's Max_lvl; with Max_lvl 10, an
                    // entry of 12 is replaced by 10.
                    if (!int.TryParse(entryText, out int lvl))
                    {
                        entryText = entryText.Substring(0, entryText.Length - 1);
                    }
                    else if (lvl > _listAllResearchs[categoryResearch][nameResearch].Max_lvl)
                    {
                        entryText = _listAllResearchs[categoryResearch][nameResearch].Max_lvl.ToString();
                    }
                    // Only the starting level changes here; ResetAllData below moves the current
                    // level to it.
                    _listAllResearchs[categoryResearch][nameResearch].BiginLVLResearch = int.Parse(entryText);

                    break;
            }

            // Writes back the possibly capped or shortened text, so the field shows the value that
            // was stored.
            _activeLineEntrySetBeginLVL.ComponentEntry.Text = entryText;

            // Any change to a starting value discards every planned upgrade. Totals are zeroed,
            // the used list is cleared and each research returns to its starting level.
            ResetAllData();
        }

        /// <summary>
        /// Metod creates panel buttons for switch beginData panel 
        /// </summary>
        /// <param name="panel"></param>
        private void CreatePanelSwitchBeginsValueLVL(ref ScrollView panel)
        {
            // Row index for the next button: Builds takes row 0 and each category follows in turn.
            int row = 0;

            Grid grid = new Grid()
            {
                BackgroundColor = _contentBackgroundColor,
                VerticalOptions = LayoutOptions.FillAndExpand,
                Padding = new Thickness(5),
                ColumnDefinitions =
                {
                    new ColumnDefinition() { Width = GridLength.Auto }
                },
                RowDefinitions =
                {
                    new RowDefinition() {Height = GridLength.Auto }
                }
            };
            panel.Content = grid;

            // Builds opens the panel with academy level, research speed and save/load. Its key
            // matches the first panel stored in _listCategoryPanelBeginLVL.
            grid.Children.Add(CreateButtonRef(UserData.LanguageApp.CalculatorResearch.Button_Text_Settings, "Builds", BtnSwapPanelEntryValueBeginLVLs_onClick), 0, row);
            row++;
            foreach (KeyValuePair<string, Dictionary<string, Research>> categoryResearch in _listAllResearchs)
            {
                // One more auto-height row is added per category, since the grid starts with a
                // single row for Builds.
                RowDefinition row1 = new RowDefinition() { Height = GridLength.Auto };

                grid.RowDefinitions.Add(row1);
                // The button text comes from the category description table. The key lets the
                // shared handler find that category's entry panel.
                grid.Children.Add(CreateButtonRef(DataResearchs._descriptionCategoryResearch[categoryResearch.Key], categoryResearch.Key, BtnSwapPanelEntryValueBeginLVLs_onClick), 0, row);
                row++;
            }
        }

        /// <summary>
        /// Creates series buttons
        /// </summary>
        /// <param name="text"></param>
        /// <param name="category"></param>
        /// <param name="eventHandler"></param>
        /// <returns></returns>
        private ButtonRefResearch CreateButtonRef(string text, string category, EventHandler eventHandler)
        {
            // ButtonRefResearch keeps the category key beside the label, so one handler can serve
            // every switch button.
            ButtonRefResearch button = new ButtonRefResearch
            {
                NameCategoryResearch = category,
                Text = text,
                BackgroundColor = colorContentButtons,
                TextColor = colorTextButton
            };

            button.Clicked += eventHandler;

            return button;
        }

        /// <summary>
        /// Metod create autonomy for user set research values
        /// </summary>
        private void CreatePanelsCategoryEntryBeginLVL()
        {
            // Four rows: academy, research speed, the save/load buttons, and the instruction label
            // in the star-height row.
            Grid panelBuilding = new Grid()
            {
                BackgroundColor = _contentBackgroundColor,
                VerticalOptions = LayoutOptions.FillAndExpand,
                Padding = new Thickness(5),
                ColumnDefinitions =
                {
                    new ColumnDefinition() { Width = GridLength.Star }
                },
                RowDefinitions =
                {
                    new RowDefinition() { Height = GridLength.Auto },
                    new RowDefinition() { Height = GridLength.Auto },
                    new RowDefinition() { Height = GridLength.Auto },
                    new RowDefinition() { Height = GridLength.Star }
                }
            };

            _listCategoryPanelBeginLVL.Add("Builds", panelBuilding);

            int row = 0;

            // The academy line uses category Builds and name academy. The number pad and
            // UpdatePanelBeginLVL recognise it by its name.
            LineEntryResearch lineEntryAcademy = new LineEntryResearch(DataResearchs._descriptionBuildings["academy"], "Builds", "academy");

            lineEntryAcademy.SetOnClick(LineEntryBeginResearchLVL_onClick);
            _listLinsEntryBeginLVL.Add(lineEntryAcademy);

            panelBuilding.Children.Add(lineEntryAcademy.ContentLine, 0, row);
            row++;

            // Research speed uses speedResearch for both category and name. It has no entry in
            // _listAllResearchs, so its value goes to UserData.SpeedResearch instead.
            LineEntryResearch lineEntrySpeedResearch = new LineEntryResearch(UserData.LanguageApp.CalculatorResearch.Page_Text_SpeedResearch, "speedResearch", "speedResearch");

            lineEntrySpeedResearch.SetOnClick(LineEntryBeginResearchLVL_onClick);
            _listLinsEntryBeginLVL.Add(lineEntrySpeedResearch);

            panelBuilding.Children.Add(lineEntrySpeedResearch.ContentLine, 0, row);

            row++;

            panelBuilding.Children.Add(CreateLineSaveAndLoadData(), 0, row);

            row++;

            Label label = new Label()
            {
                Text = UserData.LanguageApp.CalculatorResearch.Page_Text_PanelSetData_Instruction,
                FontSize = textSizeUIControls,
                TextColor = _contentTextColor,
                Margin = new Thickness(15, 5, 5, 5),
                VerticalTextAlignment = TextAlignment.Center,
                HorizontalTextAlignment = TextAlignment.Center
            };

            panelBuilding.Children.Add(label, 0, row);

            row++;

            foreach (KeyValuePair<string, Dictionary<string, Research>> categories in _listAllResearchs)
            {
                Grid gridCategoryResearch = new Grid()
                {
                    BackgroundColor = _contentBackgroundColor,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    Padding = new Thickness(4, 2),
                    ColumnDefinitions =
                    {
                        new ColumnDefinition(){ Width = GridLength.Star}
                    },
                    RowDefinitions = { new RowDefinition() { Height = GridLength.Auto } }
                };

                // The row count restarts for each category's own grid.
                row = 0;

                foreach (KeyValuePair<string, Research> researchs in categories.Value)
                {
                    RowDefinition rowDefinition = new RowDefinition() { Height = GridLength.Auto };
                    gridCategoryResearch.RowDefinitions.Add(rowDefinition);
                    // Each line carries its category and research keys, so the number pad can set
                    // BiginLVLResearch on the matching Research.
                    LineEntryResearch lineEntry = new LineEntryResearch(_listAllResearchs[categories.Key][researchs.Key].Description, categories.Key, researchs.Key);

                    lineEntry.SetOnClick(LineEntryBeginResearchLVL_onClick);

                    gridCategoryResearch.Children.Add(lineEntry.ContentLine, 0, row);

                    // Every entry line is also kept in _listLinsEntryBeginLVL, which
                    // UpdatePanelBeginLVL walks after a load.
                    _listLinsEntryBeginLVL.Add(lineEntry);
                    row++;
                }
                // The category key matches the switch button created for it in
                // CreatePanelSwitchBeginsValueLVL.
                _listCategoryPanelBeginLVL.Add(categories.Key, gridCategoryResearch);

            }

            // The Builds panel is shown until a switch button is pressed.
            _panelEntryBeginValuesLVL.Content = _listCategoryPanelBeginLVL["Builds"];
        }

        /// <summary>
        /// Metod to create line with buttons save and load data from base
        /// </summary>
        private StackLayout CreateLineSaveAndLoadData()
        {
            StackLayout stackLayout = new StackLayout()
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Orientation = StackOrientation.Horizontal,
                Margin = new Thickness(2, 0, 2, 0),
                Padding = new Thickness(1, 1, 1, 1),
                Spacing = 4
            };

            Button buttonSaveData = new Button() { Text = UserData.LanguageApp.CalculatorResearch.Button_Text_SaveData, BackgroundColor = colorContentButtons, TextColor = colorTextButton, HorizontalOptions = LayoutOptions.FillAndExpand };
            // Save and load use the same storage key, so a load reads what the last save wrote.
            buttonSaveData.Clicked += Btn_SaveListResearchs_onClic;

            stackLayout.Children.Add(buttonSaveData);

            Button buttonLoadData = new Button() { Text = UserData.LanguageApp.CalculatorResearch.Button_Text_LoadData, BackgroundColor = colorContentButtons, TextColor = colorTextButton, HorizontalOptions = LayoutOptions.FillAndExpand };
            buttonLoadData.Clicked += Btn_LoadListResearch_onClick;

            stackLayout.Children.Add(buttonLoadData);

            return stackLayout;
        }

        private void LineEntryBeginResearchLVL_onClick(LineEntryResearch lineOnClick)
        {
            // Restores the previous line's normal color before highlighting the new one, so only
            // one line looks selected at a time.
            if (_activeLineEntrySetBeginLVL != null)
            {
                _activeLineEntrySetBeginLVL.ContentLine.BackgroundColor = _activeLineEntrySetBeginLVL.BorderColor;
            }
            _activeLineEntrySetBeginLVL = lineOnClick;
            _activeLineEntrySetBeginLVL.ContentLine.BackgroundColor = _activeLineEntrySetBeginLVL.BorderActiveColor;
        }

        /// <summary>
        /// Metod to event click on button load list researchs from data base platforms
        /// </summary>
        private void Btn_LoadListResearch_onClick(object sender, EventArgs e)
        {
            string data;
            try
            {
                // Blocks on the asynchronous load through Result. A failure surfaces as an
                // exception caught below, which shows an error message and leaves the current data
                // unchanged.
                data = FileWorker.GetPlatform().LoadTextAsync("LordDataResearchValue").Result;
            }
            catch
            {
                ShowMessage(UserData.LanguageApp.CalculatorResearch.Page_TextMessage_ErrorLoadData);
                return;
            }
            // Empty text means there is nothing to load, so the handler returns without any
            // message.
            if (data == "")
            {
                return;
            }

            // The current dictionary is passed in together with the text, and the returned
            // dictionary replaces the field.
            _listAllResearchs = OtherMethods.DeserializeListResearchData(_listAllResearchs, data);

            // Moves current levels to the loaded starting levels and clears all planned upgrades.
            ResetAllData();

            // Pushes the loaded values into the entry fields on the LVL panel.
            UpdatePanelBeginLVL();

            ShowMessage(UserData.LanguageApp.CalculatorResearch.Page_TextMessage_CorrectLoadData);
        }

        /// <summary>
        /// Metod updates panel begin lvl from load data researchs
        /// </summary>
        private void UpdatePanelBeginLVL()
        {
            foreach (MControls.LineEntryResearch lineResearch in _listLinsEntryBeginLVL)
            {
                // Builds and speedResearch lines read their values from UserData; every other line
                // reads its Research's BiginLVLResearch.
                if (lineResearch.NameCategoryResearch == "Builds" || lineResearch.NameCategoryResearch == "speedResearch")
                {
                    if (lineResearch.NameResearch == "academy")
                    {
                        lineResearch.ComponentEntry.Text = UserData.AcademyLVL.ToString();
                    }
                    if (lineResearch.NameResearch == "speedResearch")
                    {
                        // Reverses the multiplier, turning 1.3 back into about 30 percent.
                        lineResearch.ComponentEntry.Text = ((UserData.SpeedResearch - 1) * 100).ToString();
                    }
                }
                else
                {
                    lineResearch.ComponentEntry.Text = _listAllResearchs[lineResearch.NameCategoryResearch][lineResearch.NameResearch].BiginLVLResearch.ToString();
                }
            }
        }

        /// <summary>
        /// Metod to event click on button save list researchs in data base platforms
        /// </summary>
        private async void Btn_SaveListResearchs_onClic(object sender, EventArgs e)
        {
            // Serializes the whole dictionary, including starting levels, under the same key that
            // the load handler reads.
            string data = OtherMethods.SerializeListResearchData(_listAllResearchs);
            try
            {
                // Awaited, so the result message appears only after the save finishes or fails.
                await FileWorker.GetPlatform().SaveTextAsync("LordDataResearchValue", data);
            }
            catch
            {
                ShowMessage(UserData.LanguageApp.CalculatorResearch.Page_TextMessage_ErrorSaveData);
                return;
            }

            ShowMessage(UserData.LanguageApp.CalculatorResearch.Page_TextMessage_CorrectSaveData);
        }

        /// <summary>
        /// Metod to event click on button switch panels begin LVL
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnSwapPanelEntryValueBeginLVLs_onClick(object sender, EventArgs e)
        {
            // Clears the selection so number pad taps cannot edit a line on the panel being
            // hidden.
            if (_activeLineEntrySetBeginLVL != null)
            {
                _activeLineEntrySetBeginLVL.ContentLine.BackgroundColor = _activeLineEntrySetBeginLVL.BorderColor;
                _activeLineEntrySetBeginLVL = null;
            }

            ButtonRefResearch button = (ButtonRefResearch)sender;

            string nameCategory = button.NameCategoryResearch;

            // The button's key is either Builds or a category key, and each of these is stored in
            // _listCategoryPanelBeginLVL.
            _panelEntryBeginValuesLVL.Content = _listCategoryPanelBeginLVL[nameCategory];
        }

        /// <summary>
        /// Metod to event to click on button open menu researchs in header
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OpenMenuReserachs(object sender, EventArgs e)
        {
            // Header Menu button; shows the cached category menu.
            _panelShowDataUser.Content = panelShowResearchOrOther["menuResearch"];
        }

        /// <summary>
        /// Metod to event to click on button open panel begins values lvls in header
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OpenPanelSetBeginsLVLs(object sender, EventArgs e)
        {
            // Header LVL button; shows the starting-level panel.
            _panelShowDataUser.Content = panelShowResearchOrOther["pageBeginLVL"];
        }


        /// <summary>
        /// Metod to event to click on button open researchs
        /// </summary>
        /// <param name="sende"></param>
        /// <param name="e"></param>
        private void OpenListUseResearchs(object sende, EventArgs e)
        {
            // Built anew on each call, so it lists every upgrade planned so far.
            _panelShowDataUser.Content = CreateContent_ListUsedResearchs();
        }

        /// <summary>
        /// Metod creates content researchs in calculator
        /// </summary>
        private void CreateContentPageCalclulatorResearchs()
        {
            // The whole page content: a 30-unit header row above a body row filled by
            // _panelShowDataUser.
            ContentView contentView = new ContentView() { BackgroundColor = colorBorderPanels, Padding = 5 };

            Content = contentView;
            Grid MianGrid_ContentResearchSkills = new Grid()
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                RowSpacing = 0,
                RowDefinitions =
                {
                    new RowDefinition() {Height = 30 },
                    new RowDefinition() {Height = GridLength.Star }
                }
            };
            contentView.Content = MianGrid_ContentResearchSkills;
            //Containe Menu Buttons
            Grid grid_Buttons_Menu_Other = new Grid()
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = colorBorderPanels,
                ColumnSpacing = 5,
                ColumnDefinitions =
                {
                    new ColumnDefinition() { Width = 50 },
                    new ColumnDefinition() { Width = 50 },
                    new ColumnDefinition() { Width = GridLength.Star }
                }
            };
            MianGrid_ContentResearchSkills.Children.Add(grid_Buttons_Menu_Other, 0, 0);

            Button buttomMenu = new Button()
            {
                Text = UserData.LanguageApp.CalculatorResearch.Button_Text_Menu,
                TextColor = colorTextButton,
                BackgroundColor = colorContentButtons,
                FontSize = 8,
                Padding = 0
            };
            buttomMenu.Clicked += OpenMenuReserachs;
            grid_Buttons_Menu_Other.Children.Add(buttomMenu, 0, 0);

            Button buttomBeginLVL = new Button()
            {
                Text = "LVL",
                TextColor = colorTextButton,
                BackgroundColor = colorContentButtons,
                FontSize = 8,
                Padding = 0
            };
            buttomBeginLVL.Clicked += OpenPanelSetBeginsLVLs;
            grid_Buttons_Menu_Other.Children.Add(buttomBeginLVL, 1, 0);

            // Fills _listLabels_ResourseResearch by reference with labels keyed res_eat, res_stone
            // and so on, and is given OpenListUseResearchs as its handler.
            View panelRes = ItemResearchPage.GetPanelResourseResearch(ref _listLabels_ResourseResearch, OpenListUseResearchs);

            grid_Buttons_Menu_Other.Children.Add(panelRes, 2, 0);

            //Содержимое страницы на панели Research
            _panelShowDataUser = new ContentView() { Margin = new Thickness(0, 5, 0, 0) };

            // Requires CreateMenuResearchs to have run, because the menu is the first body shown.
            _panelShowDataUser.Content = panelShowResearchOrOther["menuResearch"];

            MianGrid_ContentResearchSkills.Children.Add(_panelShowDataUser, 0, 1);

            foreach (KeyValuePair<string, Dictionary<string, Research>> categories in _listAllResearchs)
            {
                ScrollView scrol = new ScrollView();
                Grid contentGrid = new Grid()
                {
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    Padding = 5,
                    BackgroundColor = _contentBackgroundColor
                };

                scrol.Content = contentGrid;

                // Each category panel is registered under its category key, where
                // ImageCategory_onClick finds it.
                panelShowResearchOrOther.Add(categories.Key, scrol);
                _listLinesResearch.Add(categories.Key, new Dictionary<string, LineUpgradeResearch>());

                // indexRow counts ad rows and research rows together.
                int indexRow = 0;

                foreach (KeyValuePair<string, Research> researchs in categories.Value)
                {
                    // An ad row is inserted whenever indexRow is a multiple of four. The result is
                    // an ad at row 0, research lines at rows 1 to 3, another ad at row 4, and so
                    // on.
                    if (indexRow % 4 == 0)
                    {
                        AdMob.AdMobConrol admob = new AdMob.AdMobConrol { AdUnitId = AdMob.AppConstants.BannerUsualId };
                        RowDefinition row = new RowDefinition()
                        {
                            Height = GridLength.Auto
                        };
                        contentGrid.RowDefinitions.Add(row);
                        contentGrid.Children.Add(admob, 0, indexRow);
                        indexRow++;
                    }

                    LineUpgradeResearch line = Create_lineResearch(categories.Key, researchs.Key);

                    RowDefinition rowDefinition = new RowDefinition()
                    {
                        Height = GridLength.Star
                    };

                    contentGrid.RowDefinitions.Add(rowDefinition);
                    contentGrid.Children.Add(line, 0, indexRow);

                    indexRow++;

                    // The line must be registered before SetNextDataResearch, which finds its
                    // labels through _listLinesResearch.
                    _listLinesResearch[categories.Key].Add(researchs.Key, line);

                    SetNextDataResearch(categories.Key, researchs.Key);
                }
            }
            // The plus and minus buttons are updated only after every line exists, since the check
            // visits all researches.
            TestAccessButtons_NextLVL_allResearch();
        }

        /// <summary>
        /// Создает  линию иследований
        /// </summary>
        /// <param name="nameResearch"></param>
        /// <returns></returns>
        private LineUpgradeResearch Create_lineResearch(string nameCategoryResearch, string nameResearch)
        {
            //Content ContentView
            LineUpgradeResearch line = new LineUpgradeResearch()
            {
                Orientation = StackOrientation.Horizontal,
                Padding = 2,
                BackgroundColor = colorBorderLine
            };

            //Содержимое линии
            StackLayout stackLayout = new StackLayout() { Orientation = StackOrientation.Horizontal, BackgroundColor = _contentBackgroundColor, HorizontalOptions = LayoutOptions.FillAndExpand, VerticalOptions = LayoutOptions.CenterAndExpand, Padding = 2 };
            // The outer line gives a colored border around the inner stack that holds the buttons,
            // icon and labels.
            line.Children.Add(stackLayout);

            //Кнопка минус LVL
            ButtonRefResearch buttonMinus = new ButtonRefResearch()
            {
                FontFamily = _contentTypeText,
                NameCategoryResearch = nameCategoryResearch,
                NameResearch = nameResearch,
                Text = "-",
                FontSize = 20,
                TextColor = colorContentButtons,
                WidthRequest = 30
            };
            buttonMinus.Clicked += btn_minusLVL_onClick;
            // Both buttons carry the category and research keys so the shared handlers can find
            // the Research. They are also stored on the line so
            // TestAccessButtons_NextLVL_allResearch can enable or disable them.
            line.Button_RemoveLVL = buttonMinus;

            stackLayout.Children.Add(buttonMinus);
            //Контейнер View LVL
            Grid gridLVLView_labels = new Grid()
            {
                VerticalOptions = LayoutOptions.CenterAndExpand,
                RowDefinitions =
                {
                    new RowDefinition(){Height = GridLength.Auto }
                },
                ColumnDefinitions =
                {
                    new ColumnDefinition(){Width = GridLength.Auto }
                }
            };

            // The icon, level number and level-difference label all go into this grid's single
            // cell, so both numbers are drawn over the icon.
            stackLayout.Children.Add(gridLVLView_labels);
            //Изображение исследования
            gridLVLView_labels.Children.Add(
                new Image()
                {
                    Source = ImageSource.FromResource($"LordsMobile_calk.Image.ImageIconResearch.{nameCategoryResearch}.{nameResearch}.png",
                 Assembly.GetExecutingAssembly()),
                    VerticalOptions = LayoutOptions.Center,
                    HeightRequest = 104,
                    WidthRequest = 113
                });
            //Метка LVL
            Label labelCurrentLVL = new Label()
            {
                FontSize = 70,
                TextColor = _contentTextColor,
                FontFamily = _contentTypeText,
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalTextAlignment = TextAlignment.Start,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            // Its text is set later by SetNextDataResearch.
            line.LabelCurrentLVL = labelCurrentLVL;

            gridLVLView_labels.Children.Add(labelCurrentLVL);
            //Метка DifferenceLVL
            Label labelDifferenceLVL = new Label()
            {
                Text = "0",
                Margin = new Thickness(0, 0, 2, 0),
                FontSize = 12,
                TextColor = colorTextDifferenceLVLUsual,
                HorizontalTextAlignment = TextAlignment.End,
                FontFamily = _contentTypeText
            };
            line.LabelDifferenceLVL = labelDifferenceLVL;

            gridLVLView_labels.Children.Add(labelDifferenceLVL);
            //Кнопка плюс LVL
            ButtonRefResearch buttonPlus = new ButtonRefResearch()
            {
                FontFamily = _contentTypeText,
                NameCategoryResearch = nameCategoryResearch,
                NameResearch = nameResearch,
                Text = "+",
                FontSize = 20,
                TextColor = colorContentButtons,
                WidthRequest = 30
            };
            buttonPlus.Clicked += btn_plusLVL_onClick;
            line.Button_AddLVL = buttonPlus;

            stackLayout.Children.Add(buttonPlus);
            //Контейнер следующего уровня исследования
            Grid gridNexsLVL = new Grid()
            {
                RowDefinitions =
                {
                    new RowDefinition() { Height = GridLength.Auto },
                    new RowDefinition() { Height = 25 },
                    new RowDefinition() { Height = 25 }
                },
                ColumnDefinitions =
                {
                    new ColumnDefinition(){Width = GridLength.Auto }
                }
            };
            stackLayout.Children.Add(gridNexsLVL);

            Label labelData_NameNextResearch = new Label
            {
                Margin = new Thickness(10, 5, 0, 0),
                FontSize = 20,
                FontFamily = _contentTypeText,
                FontAttributes = FontAttributes.Bold,
                TextColor = _contentTextColor,
                HorizontalTextAlignment = TextAlignment.Start,
                VerticalTextAlignment = TextAlignment.Center
            };

            gridNexsLVL.Children.Add(labelData_NameNextResearch, 0, 0);
            line.LabelData_NameNextResearch = labelData_NameNextResearch;

            // Time and power labels are created only when the research is below its maximum at
            // build time. At maximum, the name label shows the max-level text instead.
            if (_listAllResearchs[nameCategoryResearch][nameResearch].CurrentLVLResearch < _listAllResearchs[nameCategoryResearch][nameResearch].Max_lvl)
            {
                Label labelData_TimeNextResearch = new Label
                {
                    Margin = new Thickness(30, 0, 0, 0),
                    FontSize = 16,
                    FontFamily = _contentTypeText,
                    TextColor = _contentTextColor,
                    HorizontalTextAlignment = TextAlignment.Start,
                    VerticalTextAlignment = TextAlignment.Center
                };
                gridNexsLVL.Children.Add(labelData_TimeNextResearch, 0, 1);
                line.LabelData_TimeNextResearch = labelData_TimeNextResearch;

                Label labelData_PowerNextResearch = new Label
                {
                    Margin = new Thickness(30, 0, 0, 0),
                    FontSize = 16,
                    FontFamily = _contentTypeText,
                    TextColor = _contentTextColor,
                    HorizontalTextAlignment = TextAlignment.Start,
                    VerticalTextAlignment = TextAlignment.Center
                };
                gridNexsLVL.Children.Add(labelData_PowerNextResearch, 0, 2);
                line.LabelData_PowerNextResearch = labelData_PowerNextResearch;
            }
            else
            {
                labelData_NameNextResearch.Text = UserData.LanguageApp.CalculatorResearch.Page_Text_ResearchMaxLVL;
            }
            return line;
        }

        /// <summary>
        /// Метод кнопки отнимания LVL
        /// </summary>
        private void btn_minusLVL_onClick(object sender, EventArgs e)
        {
            ButtonRefResearch button = (ButtonRefResearch)sender;

            string nameCategoryResearch = button.NameCategoryResearch;
            string nameResearch = button.NameResearch;

            // Levels cannot go below the starting level entered on the LVL panel.
            if (_listAllResearchs[nameCategoryResearch][nameResearch].CurrentLVLResearch > _listAllResearchs[nameCategoryResearch][nameResearch].BiginLVLResearch)
            {
                // The decrement comes first so that the removed entry and the subtracted cost use
                // the level the upgrade started from, matching btn_plusLVL_onClick.
                _listAllResearchs[nameCategoryResearch][nameResearch].CurrentLVLResearch--;
                DeleteUseResearch(nameCategoryResearch, nameResearch, _listAllResearchs[nameCategoryResearch][nameResearch].CurrentLVLResearch);
                CorrectResourseNewResearch(nameCategoryResearch, nameResearch, false);
                // Other researches that needed this level as a prerequisite are lowered until they
                // qualify again.
                TestCorrect_otherResearch();
                SetNextDataResearch(nameCategoryResearch, nameResearch);
                TestAccessButtons_NextLVL_allResearch();
            }
        }

        /// <summary>
        /// Метод кнопки добавления LVL
        /// </summary>
        private void btn_plusLVL_onClick(object sender, EventArgs e)
        {
            ButtonRefResearch button = (ButtonRefResearch)sender;

            string nameCategoryResearch = button.NameCategoryResearch;
            string nameResearch = button.NameResearch;

            // Only the maximum is checked here. Prerequisite checks live in
            // TestAccessButtons_NextLVL_allResearch, which disables this button when they fail.
            if (_listAllResearchs[nameCategoryResearch][nameResearch].CurrentLVLResearch < _listAllResearchs[nameCategoryResearch][nameResearch].Max_lvl)
            {
                // The cost is taken from lvl[current] before the increment, so lvl[n] holds the
                // cost of going from n to n + 1. Example: at level 2, the plus button adds
                // lvl[2]'s costs, records an entry with level 2, and moves the research to 3.
                CorrectResourseNewResearch(nameCategoryResearch, nameResearch, true);
                _list_UseResearch.Add(new ResearchMainData(nameCategoryResearch, nameResearch, _listAllResearchs[nameCategoryResearch][nameResearch].
                                            CurrentLVLResearch));
                _listAllResearchs[nameCategoryResearch][nameResearch].CurrentLVLResearch++;
                SetNextDataResearch(nameCategoryResearch, nameResearch);
                TestAccessButtons_NextLVL_allResearch();
            }
        }

        /// <summary>
        /// Метод удаления исследования из списка используемых исследований
        /// </summary>
        /// <param name="nameCategoryResearch"></param>
        /// <param name="nameResearch"></param>
        /// <param name="currentLVLResearch"></param>
        private void DeleteUseResearch(string nameCategoryResearch, string nameResearch, int currentLVLResearch)
        {
            ResearchMainData ResearchForDelete = null;

            // Scans the whole list and keeps the last match on category, name and level. The
            // removal happens after the loop because a List cannot change during foreach; with no
            // match the list stays as it is.
            foreach (ResearchMainData data in _list_UseResearch)
            {
                if (data.CategoryResearch == nameCategoryResearch && data.NameResearch == nameResearch && data.CurrentLVLResearch == currentLVLResearch)
                {
                    ResearchForDelete = data;
                }
            }

            if (ResearchForDelete != null)
            {
                _list_UseResearch.Remove(ResearchForDelete);
            }
        }

        /// <summary>
        /// Метод проверки списка исследований на правильную приорететность
        /// </summary>
        private void TestCorrect_otherResearch()
        {
            //Метод проверки списка используемых исследований на правельность
            TestCorrect_onlyUseResearch();

            // After the used list has been checked, each category is swept repeatedly until no
            // research in it changes. Lowering one research can break the prerequisites of another
            // already visited in the same pass.
            foreach (var setResearch in _listAllResearchs)
            {
                bool repit = true;

                while (repit)
                {
                    repit = false;

                    foreach (var keyResearch in setResearch.Value)
                    {
                        // Passing the current level checks the requirements of the level the
                        // research now holds.
                        if (TestConditionsResearch(setResearch.Key, keyResearch.Value, keyResearch.Value.CurrentLVLResearch))
                        {
                            repit = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Метод проверки списка используемых исследований на правельность
        /// </summary>
        private void TestCorrect_onlyUseResearch()
        {
            bool repit = true;
            // Repeats whole passes until one finishes without lowering anything.
            while (repit)
            {
                repit = false;
                try
                {
                    // list is the same object as _list_UseResearch, not a copy, so entries removed
                    // by TestConditionsResearch disappear from it during the pass.
                    List<ResearchMainData> list = _list_UseResearch;

                    // Walks from the newest entry to the oldest.
                    for (int i = list.Count - 1; i >= 0; i--)
                    {
                        ResearchMainData usedResearch = list[i];

                        Research researchForTest = _listAllResearchs[usedResearch.CategoryResearch][usedResearch.NameResearch];

                        // Entry level + 1 is the level that upgrade reached. For example, an entry
                        // recorded at 2 checks the requirements for reaching 3, which are stored
                        // in lvl[2].
                        if (TestConditionsResearch(usedResearch.CategoryResearch, researchForTest, usedResearch.CurrentLVLResearch + 1))
                        {
                            repit = true;
                        }
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Метод проверки данных исследования и отнимания его если он недоступен
        /// </summary>
        /// <param name="categoryResearch"></param>
        /// <param name="research"></param>
        private bool TestConditionsResearch(string categoryResearch, Research research, int researchLVL)
        {
            // A level the research no longer holds needs no check, and nothing changes.
            if (research.CurrentLVLResearch < researchLVL)
            {
                return false;
            }
            bool change = false;


            bool finished = false;
            // The loop removes one level at a time until the checked level's requirements hold.
            // It also ends once the research is back at its begin level, because the checks below
            // are skipped there and the level counts as valid.
            while (!finished)
            {
                bool correctConditionsResearch = true;

                if (research.CurrentLVLResearch > research.BiginLVLResearch)
                {
                    // lvl[researchLVL - 1] holds the requirements for reaching researchLVL. Every
                    // building requirement is compared against the academy level.
                    foreach (KeyValuePair<string, int> keyBuilding_MinLVL in research.lvl[researchLVL - 1].MinBuildLVL)
                    {

                        if (keyBuilding_MinLVL.Value > UserData.AcademyLVL)
                        {
                            correctConditionsResearch = false;
                        }
                    }

                    foreach (KeyValuePair<string, Int32> keyResearch_MinLVL in research.lvl[researchLVL - 1].MinResearchLVL)
                    {
                        try
                        {
                            // A prerequisite is first looked up in the same category. A missing
                            // key throws, and the catch then looks for it in every category,
                            // skipping those that lack it.
                            if (_listAllResearchs[categoryResearch][keyResearch_MinLVL.Key].CurrentLVLResearch < research.lvl[researchLVL - 1].MinResearchLVL[keyResearch_MinLVL.Key])
                            {
                                correctConditionsResearch = false;
                            }
                        }
                        catch
                        {
                            foreach (KeyValuePair<string, Dictionary<string, Research>> setResearchsByCategory in _listAllResearchs)
                            {
                                try
                                {
                                    if (_listAllResearchs[setResearchsByCategory.Key][keyResearch_MinLVL.Key].CurrentLVLResearch < research.lvl[researchLVL - 1].MinResearchLVL[keyResearch_MinLVL.Key])
                                    {
                                        correctConditionsResearch = false;
                                    }
                                }
                                catch
                                {
                                }
                            }
                        }
                    }
                }
                if (!correctConditionsResearch)
                {
                    // When the failing level is the top level, researchLVL follows the decrement,
                    // so the next pass checks the new top. Example: current 5 with researchLVL 3
                    // failing. Levels drop to 4, then 3, and on the next failure researchLVL
                    // becomes 2 together with the current level. This continues until
                    // lvl[researchLVL - 1] passes or the starting level is reached.
                    if (_listAllResearchs[categoryResearch][research.Name].CurrentLVLResearch <= researchLVL)
                    {
                        researchLVL--;
                    }
                    _listAllResearchs[categoryResearch][research.Name].CurrentLVLResearch--;
                    // The cost is subtracted after the decrement, so lvl[new level] is removed,
                    // the same index the plus button added.
                    CorrectResourseNewResearch(categoryResearch, research.Name, false);
                    DeleteUseResearch(categoryResearch, research.Name, research.CurrentLVLResearch);
                    change = true;
                }
                else
                {
                    finished = true;
                }
            }

            // Refreshes the line's labels whether or not anything changed.
            SetNextDataResearch(categoryResearch, research.Name);

            return change;
        }
        /// <summary>
        /// Метод который проверяет доступность всех исследований
        /// </summary>
        private void TestAccessButtons_NextLVL_allResearch()
        {
            // For each research, plus is enabled only below Max_lvl and when the requirements in
            // lvl[current] hold; those are the requirements for the next level. Minus is enabled
            // only above the starting level.
            foreach (KeyValuePair<string, Dictionary<string, Research>> setResearch in _listAllResearchs)
            {
                foreach (KeyValuePair<string, Research> keyResearch in setResearch.Value)
                {
                    bool btnPlusActive = true;

                    if (_listAllResearchs[setResearch.Key][keyResearch.Key].CurrentLVLResearch < _listAllResearchs[setResearch.Key][keyResearch.Key].Max_lvl)
                    {
                        foreach (KeyValuePair<string, Int32> keyBuilding_MinLVL in keyResearch.Value.lvl[keyResearch.Value.CurrentLVLResearch].MinBuildLVL)
                        {
                            // Building requirements are compared against the academy level.
                            if (keyBuilding_MinLVL.Value > UserData.AcademyLVL)
                            {
                                btnPlusActive = false;
                            }
                        }

                        foreach (KeyValuePair<string, int> keyResearch_MinLVL in keyResearch.Value.lvl[keyResearch.Value.CurrentLVLResearch].MinResearchLVL)
                        {
                            try
                            {
                                // Same-category lookup first. A missing key throws, and the catch
                                // then compares against every research with that name in any
                                // category.
                                if (_listAllResearchs[setResearch.Key][keyResearch_MinLVL.Key].CurrentLVLResearch < keyResearch.Value.lvl[keyResearch.Value.CurrentLVLResearch].MinResearchLVL[keyResearch_MinLVL.Key])
                                {
                                    btnPlusActive = false;
                                }
                            }
                            catch
                            {
                                foreach (KeyValuePair<string, Dictionary<string, Research>> setResearchsByCategory in _listAllResearchs)
                                {
                                    foreach (KeyValuePair<string, Research> researchsByCategory in setResearchsByCategory.Value)
                                    {
                                        if (researchsByCategory.Key == keyResearch_MinLVL.Key && _listAllResearchs[setResearchsByCategory.Key][keyResearch_MinLVL.Key].CurrentLVLResearch < keyResearch.Value.lvl[keyResearch.Value.CurrentLVLResearch].MinResearchLVL[keyResearch_MinLVL.Key])
                                        {
                                            btnPlusActive = false;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        btnPlusActive = false;
                    }
                    if (btnPlusActive)
                    {
                        _listLinesResearch[setResearch.Key][keyResearch.Key].Button_AddLVL.IsEnabled = true;
                        // Both the plus and minus buttons use the same active and inactive colors.
                        _listLinesResearch[setResearch.Key][keyResearch.Key].Button_AddLVL.BackgroundColor = colorBtnActiveAddLVL;
                    }
                    else
                    {
                        _listLinesResearch[setResearch.Key][keyResearch.Key].Button_AddLVL.IsEnabled = false;
                        _listLinesResearch[setResearch.Key][keyResearch.Key].Button_AddLVL.BackgroundColor = colorBtnUsualAddLVL;
                    }

                    if (_listAllResearchs[setResearch.Key][keyResearch.Key].CurrentLVLResearch > _listAllResearchs[setResearch.Key][keyResearch.Key].BiginLVLResearch)
                    {
                        _listLinesResearch[setResearch.Key][keyResearch.Key].Button_RemoveLVL.IsEnabled = true;
                        _listLinesResearch[setResearch.Key][keyResearch.Key].Button_RemoveLVL.BackgroundColor = colorBtnActiveAddLVL;
                    }
                    else
                    {
                        _listLinesResearch[setResearch.Key][keyResearch.Key].Button_RemoveLVL.IsEnabled = false;
                        _listLinesResearch[setResearch.Key][keyResearch.Key].Button_RemoveLVL.BackgroundColor = colorBtnUsualAddLVL;
                    }
                }
            }
        }

        #region Методы корректировки ресурсов    

        /// <summary>
        /// Метод корректировки ресурсов под новое исследование
        /// </summary>
        /// <param name="nameResearch"></param>
        /// <param name="nameResearch"></param>
        /// <param name="statusAddResearch">true - добавление должно ресурсов, false - вычитание</param>
        /// <returns></returns>
        private void CorrectResourseNewResearch(string nameCategoryResearch, string nameResearch, bool statusAddResearch)
        {
            // Costs come from lvl[CurrentLVLResearch], so callers set the level first.
            // btn_plusLVL_onClick calls this before incrementing and the minus paths call it after
            // decrementing, so both touch the same lvl entry.
            Research research = _listAllResearchs[nameCategoryResearch][nameResearch];

            // Turned false when any of the seven checked costs is zero, which marks this level's
            // resource data as incomplete.
            bool statusAvailability = true;

            if (statusAddResearch)
            {
                UserData.ResearchResourse["eat"] += testAvailabilityDataResourse(research.lvl[research.CurrentLVLResearch].Res_eat, ref statusAvailability);
                UserData.ResearchResourse["stone"] += testAvailabilityDataResourse(research.lvl[research.CurrentLVLResearch].Res_stone, ref statusAvailability);
                UserData.ResearchResourse["wood"] += testAvailabilityDataResourse(research.lvl[research.CurrentLVLResearch].Res_wood, ref statusAvailability);
                UserData.ResearchResourse["ore"] += testAvailabilityDataResourse(research.lvl[research.CurrentLVLResearch].Res_ore, ref statusAvailability);
                UserData.ResearchResourse["gold"] += testAvailabilityDataResourse(research.lvl[research.CurrentLVLResearch].Res_gold, ref statusAvailability);
                UserData.ResearchResourse["time"] += testAvailabilityDataResourse(research.lvl[research.CurrentLVLResearch].Res_time, ref statusAvailability);
                UserData.ResearchResourse["power"] += testAvailabilityDataResourse(research.lvl[research.CurrentLVLResearch].Res_power, ref statusAvailability);
                // Anima and books are added without the zero check, so a zero in them never marks
                // the level.
                UserData.ResearchResourse["anima"] += research.lvl[research.CurrentLVLResearch].Res_anima;
                UserData.ResearchResourse["book"] += research.lvl[research.CurrentLVLResearch].Res_book;
            }
            else
            {
                UserData.ResearchResourse["eat"] -= testAvailabilityDataResourse(research.lvl[research.CurrentLVLResearch].Res_eat, ref statusAvailability);
                UserData.ResearchResourse["stone"] -= testAvailabilityDataResourse(research.lvl[research.CurrentLVLResearch].Res_stone, ref statusAvailability);
                UserData.ResearchResourse["wood"] -= testAvailabilityDataResourse(research.lvl[research.CurrentLVLResearch].Res_wood, ref statusAvailability);
                UserData.ResearchResourse["ore"] -= testAvailabilityDataResourse(research.lvl[research.CurrentLVLResearch].Res_ore, ref statusAvailability);
                UserData.ResearchResourse["gold"] -= testAvailabilityDataResourse(research.lvl[research.CurrentLVLResearch].Res_gold, ref statusAvailability);
                UserData.ResearchResourse["time"] -= testAvailabilityDataResourse(research.lvl[research.CurrentLVLResearch].Res_time, ref statusAvailability);
                UserData.ResearchResourse["power"] -= testAvailabilityDataResourse(research.lvl[research.CurrentLVLResearch].Res_power, ref statusAvailability);
                UserData.ResearchResourse["anima"] -= research.lvl[research.CurrentLVLResearch].Res_anima;
                UserData.ResearchResourse["book"] -= research.lvl[research.CurrentLVLResearch].Res_book;
            }

            //Если в данных о ресурсах есть нулевые значения, то занести исследование в список исследований с неоднозначными данными по ресурсам
            if (!statusAvailability)
            {
                // Adding records the level in _listUnknowDataResourse; subtracting removes the
                // last matching record. If nothing matches, Remove receives null and returns false
                // without changing the list.
                if (statusAddResearch)
                {
                    _listUnknowDataResourse.Add(new ResearchMainData(nameCategoryResearch, nameResearch, research.CurrentLVLResearch));
                }
                else
                {
                    ResearchMainData dataResearchFromList = null;
                    foreach (ResearchMainData dataResearch in _listUnknowDataResourse)
                    {
                        if (dataResearch.CategoryResearch == nameCategoryResearch && dataResearch.NameResearch == nameResearch && dataResearch.CurrentLVLResearch == research.CurrentLVLResearch)
                        {
                            dataResearchFromList = dataResearch;
                        }
                    }
                    _listUnknowDataResourse.Remove(dataResearchFromList);
                }

            }
            // Labels and their colors are refreshed after every single-level change.
            ShowDataResourse();
        }

        /// <summary>
        /// Метод проверки доступности данных ресурсов
        /// </summary>
        /// <param name="number"></param>
        /// <param name="statusAvailabilityDataResourse">статус проверки доступности данных ресурсов</param>
        /// <returns>Исходное число</returns>
        private uint testAvailabilityDataResourse(uint number, ref bool statusAvailabilityDataResourse)
        {
            // Reports zero as missing data but returns the value unchanged, so the total still
            // moves by it.
            if (number == 0)
            {
                statusAvailabilityDataResourse = false;
            }
            return number;
        }

        /// <summary>
        /// Метод вывода ресурсов от исследования
        /// </summary>
        private void ShowDataResourse()
        {
            // Label keys carry a res_ prefix while resource keys do not. Most totals are shown in
            // millions, books as a plain count, and time through
            // OtherMethods.ParseIntToDate_andUseSpeedResearch.
            _listLabels_ResourseResearch["res_eat"].Text = UserData.LanguageApp.Controls.Page_Text_NameResources_Eat + ":\n" + ParseNumberMillion(UserData.ResearchResourse["eat"]);

            _listLabels_ResourseResearch["res_stone"].Text = UserData.LanguageApp.Controls.Page_Text_NameResources_Stone + ":\n" + ParseNumberMillion(UserData.ResearchResourse["stone"]);
            _listLabels_ResourseResearch["res_wood"].Text = UserData.LanguageApp.Controls.Page_Text_NameResources_Wood + ":\n" + ParseNumberMillion(UserData.ResearchResourse["wood"]);
            _listLabels_ResourseResearch["res_ore"].Text = UserData.LanguageApp.Controls.Page_Text_NameResources_Ore + ":\n" + ParseNumberMillion(UserData.ResearchResourse["ore"]);
            _listLabels_ResourseResearch["res_gold"].Text = UserData.LanguageApp.Controls.Page_Text_NameResources_Gold + ":\n" + ParseNumberMillion(UserData.ResearchResourse["gold"]);
            _listLabels_ResourseResearch["res_time"].Text = UserData.LanguageApp.Controls.Page_Text_NameResources_Time + ":\n" + OtherMethods.ParseIntToDate_andUseSpeedResearch(UserData.ResearchResourse["time"]);
            _listLabels_ResourseResearch["res_power"].Text = UserData.LanguageApp.Controls.Page_Text_NameResources_Power + ":\n" + ParseNumberMillion(UserData.ResearchResourse["power"]);
            _listLabels_ResourseResearch["res_book"].Text = UserData.LanguageApp.Controls.Page_Text_NameResources_Books + ":\n" + UserData.ResearchResourse["book"];
            _listLabels_ResourseResearch["res_anima"].Text = UserData.LanguageApp.Controls.Page_Text_NameResources_Anima + ":\n" + ParseNumberMillion(UserData.ResearchResourse["anima"]);

            // Labels are recolored after every update, since a change may add or remove incomplete
            // levels.
            EditBackcolor_unknownDataResourse();
        }

        /// <summary>
        /// Метод конвертации числа
        /// </summary>
        /// <param name="number"></param>
        /// <returns></returns>
        private string ParseNumberMillion(uint number)
        {
            // Divides by a million and keeps one decimal: 2,500,000 gives 2.5 and 1,234,567 gives
            // 1.2, each followed by the suffix. The decimal separator follows the current culture.
            return string.Format("{0:0.0}М", number / 1000000d);
        }

        /// <summary>
        /// Метод перекрашивания пустых поличин, которых нет в данных платформ, возможно они есть на других платформах
        /// </summary>
        private void EditBackcolor_unknownDataResourse()
        {
            // Starts with every label marked as having data; any recorded level with a zero cost
            // clears the flag for that resource.
            Dictionary<string, bool> AvailableUnknowDataResourse = new Dictionary<string, bool>
            {
                {"res_eat",   true},
                {"res_stone", true},
                {"res_wood",  true},
                {"res_ore",   true},
                {"res_gold",  true},
                {"res_time",  true},
                {"res_power", true},
                {"res_book", true},
                {"res_anima", true}
            };

            // Each entry is checked against the same lvl index that CorrectResourseNewResearch
            // used when recording it.
            foreach (ResearchMainData dataResearchUseByPlatform in _listUnknowDataResourse)
            {
                Research research = _listAllResearchs[dataResearchUseByPlatform.CategoryResearch][dataResearchUseByPlatform.NameResearch];

                if (research.lvl[dataResearchUseByPlatform.CurrentLVLResearch].Res_eat == 0)
                {
                    AvailableUnknowDataResourse["res_eat"] = false;
                }

                if (research.lvl[dataResearchUseByPlatform.CurrentLVLResearch].Res_stone == 0)
                {
                    AvailableUnknowDataResourse["res_stone"] = false;
                }

                if (research.lvl[dataResearchUseByPlatform.CurrentLVLResearch].Res_wood == 0)
                {
                    AvailableUnknowDataResourse["res_wood"] = false;
                }

                if (research.lvl[dataResearchUseByPlatform.CurrentLVLResearch].Res_ore == 0)
                {
                    AvailableUnknowDataResourse["res_ore"] = false;
                }

                if (research.lvl[dataResearchUseByPlatform.CurrentLVLResearch].Res_gold == 0)
                {
                    AvailableUnknowDataResourse["res_gold"] = false;
                }

                if (research.lvl[dataResearchUseByPlatform.CurrentLVLResearch].Res_time == 0)
                {
                    AvailableUnknowDataResourse["res_time"] = false;
                }

                if (research.lvl[dataResearchUseByPlatform.CurrentLVLResearch].Res_power == 0)
                {
                    AvailableUnknowDataResourse["res_power"] = false;
                }
            }

            // Book and anima are never checked above, so they always get the data-exists color.
            foreach (KeyValuePair<string, bool> availableDataResourse in AvailableUnknowDataResourse)
            {
                if (!availableDataResourse.Value)
                {
                    _listLabels_ResourseResearch[availableDataResourse.Key].BackgroundColor = colorTextResourseDataNotExists;
                }
                else
                {
                    _listLabels_ResourseResearch[availableDataResourse.Key].BackgroundColor = colorTextResourseDataExists;
                }
            }
        }

        #endregion

        /// <summary>
        /// Метод установки следующего значения данных исследования
        /// </summary>
        /// <param name="nameResearch"></param>
        /// <param name="nameResearch"></param>
        private void SetNextDataResearch(string nameCategoryResearch, string nameResearch)
        {
            Research research = _listAllResearchs[nameCategoryResearch][nameResearch];

            // Shows how far the plan goes beyond the starting level: begin 3 and current 5 show
            // +2, and no difference shows 0.
            int differenceLVl = research.CurrentLVLResearch - research.BiginLVLResearch;

            if (differenceLVl > 0)
            {
                _listLinesResearch[nameCategoryResearch][nameResearch].LabelDifferenceLVL.Text = "+" + differenceLVl.ToString();
                _listLinesResearch[nameCategoryResearch][nameResearch].LabelDifferenceLVL.TextColor = colorTextDifferenceLVLAdd;
            }
            else
            {
                _listLinesResearch[nameCategoryResearch][nameResearch].LabelDifferenceLVL.Text = "0";
                _listLinesResearch[nameCategoryResearch][nameResearch].LabelDifferenceLVL.TextColor = colorTextDifferenceLVLUsual;
            }
            _listLinesResearch[nameCategoryResearch][nameResearch].LabelCurrentLVL.Text = research.CurrentLVLResearch.ToString();

            // Below max, the name label shows the level reached next; current 4 of 10 shows the
            // description followed by 5/10. Time and power come from lvl[current], the cost of
            // that next level.
            if (research.CurrentLVLResearch < research.Max_lvl)
            {
                _listLinesResearch[nameCategoryResearch][nameResearch].LabelData_NameNextResearch.Text = research.Description + " " + (research.CurrentLVLResearch + 1).ToString() + "/" + research.Max_lvl;
                _listLinesResearch[nameCategoryResearch][nameResearch].LabelData_NameNextResearch.TextColor = colorTextDifferenceLVLUsual;

                _listLinesResearch[nameCategoryResearch][nameResearch].LabelCurrentLVL.TextColor = colorTextDifferenceLVLUsual;

                try
                {
                    // A zero time counts as unknown and shows the no-data text. Any exception
                    // while reading it falls back to the same text.
                    if (research.lvl[research.CurrentLVLResearch].Res_time == 0)
                    {
                        _listLinesResearch[nameCategoryResearch][nameResearch].LabelData_TimeNextResearch.Text = UserData.LanguageApp.CalculatorResearch.Page_Text_PatametrsTimeNotData;
                    }
                    else
                    {
                        _listLinesResearch[nameCategoryResearch][nameResearch].LabelData_TimeNextResearch.Text = UserData.LanguageApp.CalculatorResearch.Page_Text_ParametrsTimeResearch + ":" + OtherMethods.ParseIntToDate_andUseSpeedResearch(research.lvl[research.CurrentLVLResearch].Res_time);
                    }
                }
                catch
                {
                    _listLinesResearch[nameCategoryResearch][nameResearch].LabelData_TimeNextResearch.Text = UserData.LanguageApp.CalculatorResearch.Page_Text_PatametrsTimeNotData;
                }

                try
                {
                    if (research.lvl[research.CurrentLVLResearch].Res_power == 0)
                    {
                        _listLinesResearch[nameCategoryResearch][nameResearch].LabelData_PowerNextResearch.Text = UserData.LanguageApp.CalculatorResearch.Page_Text_PatametrsPowerNotData;
                    }
                    else
                    {
                        _listLinesResearch[nameCategoryResearch][nameResearch].LabelData_PowerNextResearch.Text = UserData.LanguageApp.Controls.Page_Text_NameResources_Power + ": " + research.lvl[research.CurrentLVLResearch].Res_power;
                    }
                }
                catch
                {
                    _listLinesResearch[nameCategoryResearch][nameResearch].LabelData_PowerNextResearch.Text = UserData.LanguageApp.CalculatorResearch.Page_Text_PatametrsPowerNotData;
                }
            }
            else
            {
                // At max, the level number and the name take the max-level color, and the time and
                // power texts are cleared.
                _listLinesResearch[nameCategoryResearch][nameResearch].LabelCurrentLVL.TextColor = colorTextMaxLVL;
                _listLinesResearch[nameCategoryResearch][nameResearch].LabelData_NameNextResearch.Text = UserData.LanguageApp.CalculatorResearch.Page_Text_ResearchMaxLVL;
                _listLinesResearch[nameCategoryResearch][nameResearch].LabelData_NameNextResearch.TextColor = colorTextMaxLVL;
                _listLinesResearch[nameCategoryResearch][nameResearch].LabelData_TimeNextResearch.Text = "";
                _listLinesResearch[nameCategoryResearch][nameResearch].LabelData_PowerNextResearch.Text = "";
            }

        }

        /// <summary>
        /// Обнуление всех даных по исследованиям
        /// </summary>
        private void ResetAllData()
        {
            // All nine totals are zeroed before the lists are cleared and the levels reset.
            UserData.ResearchResourse["eat"] = 0;
            UserData.ResearchResourse["stone"] = 0;
            UserData.ResearchResourse["wood"] = 0;
            UserData.ResearchResourse["ore"] = 0;
            UserData.ResearchResourse["gold"] = 0;
            UserData.ResearchResourse["time"] = 0;
            UserData.ResearchResourse["power"] = 0;
            UserData.ResearchResourse["book"] = 0;
            UserData.ResearchResourse["anima"] = 0;

            // No upgrades remain planned, so neither list keeps entries.
            _listUnknowDataResourse.Clear();

            _list_UseResearch.Clear();

            ShowDataResourse();

            foreach (KeyValuePair<string, Dictionary<string, Research>> setResearch in _listAllResearchs)
            {
                foreach (KeyValuePair<string, Research> keyResearch in _listAllResearchs[setResearch.Key])
                {
                    // Every research goes back to its starting level.
                    _listAllResearchs[setResearch.Key][keyResearch.Key].CurrentLVLResearch = _listAllResearchs[setResearch.Key][keyResearch.Key].BiginLVLResearch;
                }
            }

            // Buttons are updated only after the levels are reset, because both the plus and minus
            // checks read the current level.
            TestAccessButtons_NextLVL_allResearch();

            foreach (KeyValuePair<string, Dictionary<string, Research>> setResearch in _listAllResearchs)
            {
                foreach (KeyValuePair<string, Research> keyResearch in _listAllResearchs[setResearch.Key])
                {
                    // Refreshes every line's labels to show the reset levels.
                    SetNextDataResearch(setResearch.Key, keyResearch.Key);
                }
            }
        }

        /// <summary>
        /// Metod to show message
        /// </summary>
        /// <param name="text"></param>
        private void ShowMessage(string text)
        {
            // The alert's task is not awaited, so the caller continues at once.
            Application.Current.MainPage.DisplayAlert("Information", text, "OK");
        }

        #endregion
    }
}

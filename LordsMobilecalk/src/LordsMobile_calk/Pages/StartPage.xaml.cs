/*
 * Builds the app's start screen and in-page navigation, and keeps the chosen interface language
 * between runs. The constructor first restores the saved language into UserData, then builds
 * everything in code. It creates a two-column grid: a hidden column of tappable icons and a
 * content cell that spans every row. The cell first shows the start grid of localized buttons and
 * labels. Icons and buttons carry a _navigationEvents value, and SwitchPage uses it to put a
 * calculator page's Instance into the cell and to show or hide the icon column. Tapping the flag
 * asks for confirmation, flips the language, writes it to storage and ends the process.
 */
using LordsMobile_calk.AdMob;
using LordsMobile_calk.LocalizationLanguage;
using LordsMobile_calk.settings;
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LordsMobile_calk.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class StartPage : ContentPage
    {
        #region field
        /// <summary>
        /// Font size of the title label in CreateStartPage.
        /// </summary>
        private int contentNamePage = 36;
        /// <summary>
        /// Kept as a field so SwapLanguage can change the flag picture after CreateImageLanguage
        /// has built it.
        /// </summary>
        private Image imgLanguage;
        private Thickness btnsPadding = new Thickness(15, 0, 15, 0);
        private Thickness btnsMargin = new Thickness(20, 0, 0, 0);
        private int btnsText_size = 13;
        /// <summary>
        /// Root layout assigned to Content; column 0 holds the icons and column 1 holds
        /// _contenCell.
        /// </summary>
        private Grid _grid_pageNavigation;
        /// <summary>
        /// The single slot whose Content SwitchPage replaces to change pages.
        /// </summary>
        private ContentView _contenCell;
        /// <summary>
        /// Built once and reused, so returning Home shows the same grid instead of building a new
        /// one.
        /// </summary>
        private Grid _START_PAGE;
        private String _imgPathMenu_mainMenu = "Home.png";
        private String _imgPathMenu_calcResearchs = "CalculatorResearch.png";
        private String _imgPathMenu_calcAccelerats = "CalculatorAccelerate.png";
        private String _imgPathMenu_calcPacts = "icon_CalculatorCreatePacts.png";
        private String _imgPathMenu_calcArm = "CalculatorArm.png";
        private String _imgPathMenu_helpPage = "Help.png";
        private String _imgPathMenu_supportProjects = "SupportProject.png";
        /// <summary>
        /// Выход из приложения
        /// </summary>
        private String _imgPathMenu_exit = "Exit.png";
        /// <summary>
        /// Full embedded resource names, unlike the menu icon names above, which get their folder
        /// prefix added in CreatePageNavigation.
        /// </summary>
        private string _imgPathFlagsRU = "LordsMobile_calk.Image.Flags.FlagRU.png";
        private string _imgPathFlagsENG = "LordsMobile_calk.Image.Flags.FlagENG.png";

        /// <summary>
        /// Storage key passed to FileWorker both when saving and when loading the language name.
        /// </summary>
        private string _nameFileSaveLanguage = "LordLanguageValue";
        #endregion

        #region public method
        public StartPage()
		{
			InitializeComponent();
            // Must run before CreatePageNavigation, because CreateStartPage reads
            // UserData.LanguageApp for every text and UserData.CurrentLanguageApp to pick the
            // flag.
            CheckSavedLanguage();    

            BackgroundColor = Color.FromHex("#020024");

            CreatePageNavigation();
            // Requests an interstitial ad at page creation; ShowReclam is async void, so the
            // constructor does not wait for it.
            ShowReclam();
            _contenCell.Content = _START_PAGE;
        }

        public void showMessage(String text)
        {
            // The task from DisplayAlert is not awaited, so this returns at once while the alert
            // is still open.
            DisplayAlert("Information", text, "OK");
        }
        #endregion

        private void CreatePageNavigation()
        {
            _contenCell = new ContentView();
            // Eight equal star rows, one per navigation icon. Column 0 starts with width 0, so the
            // icons are hidden until ShowMenuNavigation(true) widens it.
            _grid_pageNavigation = new Grid
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                RowDefinitions =
                {
                    new RowDefinition { Height = GridLength.Star},  new RowDefinition { Height = GridLength.Star}, 
                    new RowDefinition { Height = GridLength.Star},  new RowDefinition { Height = GridLength.Star},
                    new RowDefinition { Height = GridLength.Star},  new RowDefinition { Height = GridLength.Star},
                    new RowDefinition { Height = GridLength.Star},  new RowDefinition { Height = GridLength.Star}
                },
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = 0},
                    new ColumnDefinition { Width = GridLength.Star},
                },
            };

            _START_PAGE = CreateStartPage();
            _contenCell.Content = _START_PAGE;
            // The content cell sits in column 1 and spans all eight rows, so pages fill the full
            // height beside the icon strip.
            _grid_pageNavigation.Children.Add(_contenCell, 1, 0);
            Grid.SetRowSpan(_contenCell, _grid_pageNavigation.RowDefinitions.Count);

            // Rows are handed out by this counter in the order below: Home 0, research 1,
            // accelerate 2, pacts 3, arm 4, help 5, support 6, exit 7. Adding an icon needs a
            // matching extra RowDefinition above.
            Int32 rowNumber = 0;
            // навигация - Главное меню
            var img = CreateNavigationImage("LordsMobile_calk.Image.IconNavigationMenu." + _imgPathMenu_mainMenu, _navigationEvents.Home);
            _grid_pageNavigation.Children.Add(img, 0, rowNumber);
            rowNumber += 1;

            // навигация - Калькулятор для исследований
            img = CreateNavigationImage("LordsMobile_calk.Image.IconNavigationMenu." + _imgPathMenu_calcResearchs, _navigationEvents.CalculatorResearch);
            _grid_pageNavigation.Children.Add(img, 0, rowNumber);
            rowNumber += 1;

            // навигация - Калькулятор для ускорений
            img = CreateNavigationImage("LordsMobile_calk.Image.IconNavigationMenu." + _imgPathMenu_calcAccelerats, _navigationEvents.CalculatorAccelerate);
            _grid_pageNavigation.Children.Add(img, 0, rowNumber);
            rowNumber += 1;

            // навигация - Калькулятор для создания пактов
            img = CreateNavigationImage("LordsMobile_calk.Image.IconNavigationMenu." + _imgPathMenu_calcPacts, _navigationEvents.CalculatorCreatePacts);
            _grid_pageNavigation.Children.Add(img, 0, rowNumber);
            rowNumber += 1;

            // навигация - Калькулятор для создания армии
            img = CreateNavigationImage("LordsMobile_calk.Image.IconNavigationMenu." + _imgPathMenu_calcArm, _navigationEvents.CalculatorArm);
            _grid_pageNavigation.Children.Add(img, 0, rowNumber);
            rowNumber += 1;

            // навигация - Помощь  
            img = CreateNavigationImage("LordsMobile_calk.Image.IconNavigationMenu." + _imgPathMenu_helpPage, _navigationEvents.Help);
            _grid_pageNavigation.Children.Add(img, 0, rowNumber);
            rowNumber += 1;

            // навигация - поддержать проект
            img = CreateNavigationImage("LordsMobile_calk.Image.IconNavigationMenu." + _imgPathMenu_supportProjects, _navigationEvents.SupportProject);
            _grid_pageNavigation.Children.Add(img, 0, rowNumber);

            rowNumber += 1;

            // навигация - выход
            img = CreateNavigationImage("LordsMobile_calk.Image.IconNavigationMenu." + _imgPathMenu_exit, _navigationEvents.Exit);
            _grid_pageNavigation.Children.Add(img, 0, rowNumber);

            // Replaces whatever InitializeComponent set as Content with the code-built navigation
            // grid.
            this.Content = _grid_pageNavigation;
        }

        private Controls.ImageCategoryEvent CreateNavigationImage(string fileImageName, Enum idEvent)
        {
            // IdEvent is stored as a plain Enum, so SwitchPage must check its type before casting
            // it back.
            Controls.ImageCategoryEvent img = new Controls.ImageCategoryEvent()
            {
                Source = ImageSource.FromResource(fileImageName),
                IdEvent = idEvent,
            };
            img.GestureRecognizers.Add(new TapGestureRecognizer()
            {
                Command = new Command(() => { SwitchPage(img, new EventArgs()); }),
                NumberOfTapsRequired = 1
            });
            return img;
        }

        private Controls.ButtonCategoryEvent CreateButtonNavigation(String text, Enum idEvent)
        {
            Controls.ButtonCategoryEvent but = new Controls.ButtonCategoryEvent()
            {
                Text = text,
                IdEvent = idEvent,
                FontSize = btnsText_size,
                FontFamily = ControlParametrs._contentTypeText,
                TextColor = ControlParametrs.colorTextButton,
                BackgroundColor = ControlParametrs.colorContentButtons,
                Padding = btnsPadding,
                Margin = btnsMargin,
                FontAttributes = FontAttributes.Bold
            };
            // Buttons and icons share SwitchPage, which reads IdEvent through
            // Controls.INavigationContol. Any control wired here must therefore be castable to
            // that interface, or the cast throws.
            but.Clicked += SwitchPage;
            return but;
        }

        private Grid CreateStartPage()
        {
            // Six rows and three columns. Row 0 holds the title, rows 1–4 hold buttons in columns
            // 0–1, and column 2 holds the instruction text and the version. Only row 0 stretches
            // (star); the other rows size to their content.
            Grid contentGrid = new Grid()
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                Padding = new Thickness(0, 20, 0, 0),
                RowDefinitions =
                {
                    new RowDefinition { Height = GridLength.Star},       new RowDefinition { Height = GridLength.Auto},
                    new RowDefinition { Height = GridLength.Auto},       new RowDefinition { Height = GridLength.Auto},
                    new RowDefinition { Height = GridLength.Auto},       new RowDefinition { Height = GridLength.Auto},
                },
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width =  GridLength.Auto},    new ColumnDefinition { Width =  GridLength.Auto},
                    new ColumnDefinition { Width = GridLength.Star},
               }
        };

            Label title = new Label
            {
                Text = UserData.LanguageApp.PageStart.Page_TitleText_NameApp,
                TextColor = ControlParametrs.colorTextNameApp,
                FontSize = contentNamePage,
                FontAttributes = FontAttributes.Bold,
                FontFamily = ControlParametrs._contentTypeText,
                VerticalTextAlignment = TextAlignment.Start,
                HorizontalTextAlignment = TextAlignment.Center
            };
            Int32 rowNamber = 0;
            contentGrid.Children.Add(title, 0, rowNamber);
            // The title spans all three columns so it centers across the page. The flag added next
            // shares row 0 in column 2 and sits at its top-right through its End/Start options.
            Grid.SetColumnSpan(title, contentGrid.ColumnDefinitions.Count);

            var image= CreateImageLanguage();
            contentGrid.Children.Add(image, 2, rowNamber);

            // Buttons are laid out two per row. Research and accelerate go in row 1, and pacts and
            // arm in row 2. Help then takes row 3 and exit row 4, each spanning columns 0–1.
            rowNamber ++;

            Int32 colNumber = 0;
            Controls.ButtonCategoryEvent buttResearch = CreateButtonNavigation(UserData.LanguageApp.PageStart.Button_Text_CalculatorResearch, _navigationEvents.CalculatorResearch);
            contentGrid.Children.Add(buttResearch, colNumber, rowNamber);
            colNumber += 1;

            Controls.ButtonCategoryEvent buttAccelerat = CreateButtonNavigation(UserData.LanguageApp.PageStart.Button_Text_CalculatorAccelerate, _navigationEvents.CalculatorAccelerate);
            contentGrid.Children.Add(buttAccelerat, colNumber, rowNamber);
            rowNamber += 1;

            colNumber = 0;
            Controls.ButtonCategoryEvent buttPacts = CreateButtonNavigation(UserData.LanguageApp.PageStart.Button_Text_CalculatorPacts, _navigationEvents.CalculatorCreatePacts);
            contentGrid.Children.Add(buttPacts, colNumber, rowNamber);
            colNumber += 1;

            Controls.ButtonCategoryEvent buttArm = CreateButtonNavigation(UserData.LanguageApp.PageStart.Button_Text_CalculatorArm, _navigationEvents.CalculatorArm);
            contentGrid.Children.Add(buttArm, colNumber, rowNamber);
            rowNamber += 1;

            colNumber = 0;
            Controls.ButtonCategoryEvent buttHelp = CreateButtonNavigation(UserData.LanguageApp.PageStart.Button_Text_HelpInfo, _navigationEvents.Help);
            contentGrid.Children.Add(buttHelp, colNumber, rowNamber);
            Grid.SetColumnSpan(buttHelp, 2);
            rowNamber += 1;

            // colNumber is still 0 from the help button, so exit starts in column 0 of row 4. The
            // start grid has no SupportProject button; that page is reachable only from the side
            // icons.
            Controls.ButtonCategoryEvent buttExit = CreateButtonNavigation(UserData.LanguageApp.PageStart.Button_Text_Exit, _navigationEvents.Exit);
            contentGrid.Children.Add(buttExit, colNumber, rowNamber);
            Grid.SetColumnSpan(buttExit, 2);

            // The counters are reset to place the right-hand column: row 1, column 2.
            rowNamber = 1;
            colNumber = 2;

            Label instriction = new Label
            {
                Margin = new Thickness(0, 0, 5, 0),
                Text = UserData.LanguageApp.PageStart.Page_Text_Instriction,
                TextColor = ControlParametrs._contentTextColor, 
                FontSize = 12,
                FontAttributes = FontAttributes.Italic,
                FontFamily = ControlParametrs._contentTypeText,
                VerticalTextAlignment = TextAlignment.Center,
                HorizontalTextAlignment = TextAlignment.Center
            };
            
            contentGrid.Children.Add(instriction, colNumber, rowNamber);
            // The span is 6 − 2 = 4, so the instruction covers rows 1–4, next to all the buttons,
            // and leaves row 5 free for the version label.
            Grid.SetRowSpan(instriction, contentGrid.RowDefinitions.Count - 2);
            
            Label version = new Label
            {
                Margin = new Thickness(0, 0, 5, 5),
                Text = "v1.1.4",
                TextColor = ControlParametrs._contentTextColor,
                FontSize = 12,
                FontAttributes = FontAttributes.Italic,
                FontFamily = ControlParametrs._contentTypeText,
                VerticalTextAlignment = TextAlignment.End,
                HorizontalTextAlignment = TextAlignment.End
            };
            
            // Count − 1 = 5, the last row, which no other child uses; End alignment pins the text
            // to the bottom-right corner.
            contentGrid.Children.Add(version, colNumber, contentGrid.RowDefinitions.Count-1);

            return contentGrid;
        }

        #region Swap language
        private Image CreateImageLanguage()
        {
            imgLanguage = new Image()
            {
                Margin = new Thickness(0, 0, 5, 0),
                HorizontalOptions = LayoutOptions.End,
                VerticalOptions = LayoutOptions.Start,
                WidthRequest = 40,
                HeightRequest = 40
            };
            // Only the two known languages set a Source. Any other value leaves the image empty
            // but still tappable.
            switch (UserData.CurrentLanguageApp)
            {
                case Language.NameLanguage.ru_RU:
                    imgLanguage.Source = ImageSource.FromResource(_imgPathFlagsRU);
                    break;
                case Language.NameLanguage.en_US:
                    imgLanguage.Source = ImageSource.FromResource(_imgPathFlagsENG);
                    break;
            }

            imgLanguage.GestureRecognizers.Add(new TapGestureRecognizer()
            {
                Command = new Command(() => { ShowDialogSwapLanguage(); }),
                NumberOfTapsRequired = 1
            });

            return imgLanguage;
        }

        /// <summary>
        /// Toggles between the two languages, updating the flag before saving. A language other
        /// than these two is left unchanged but is still written to storage.
        /// </summary>
        private async Task SwapLanguage()
        {
            switch (UserData.CurrentLanguageApp)
            {
                case Language.NameLanguage.ru_RU:
                    {
                        imgLanguage.Source = ImageSource.FromResource(_imgPathFlagsENG);
                        UserData.CurrentLanguageApp = Language.NameLanguage.en_US;
                        break;
                    }
                case Language.NameLanguage.en_US:
                    {
                        imgLanguage.Source = ImageSource.FromResource(_imgPathFlagsRU);
                        UserData.CurrentLanguageApp = Language.NameLanguage.ru_RU;
                        break;
                    }
            }
            
            await SaveSelectedLanguage();
        }

        private async void ShowDialogSwapLanguage()
        {
            var answer = await DisplayAlert("Information", UserData.LanguageApp.PageStart.Message_Text_SwapLanguage, UserData.LanguageApp.PageStart.Message_ButtonText_Continue, UserData.LanguageApp.PageStart.Message_ButtonText_Cansel);
            // DisplayAlert returns true only when the accept button, the Continue text, is
            // pressed. Cancel leaves the language and the process as they are.
            if (answer == true)
            {
                await this.SwapLanguage();
                // The UI was built with the old language and is never rebuilt, so the process is
                // ended once the choice is saved, and the new choice only shows on the next launch.
                System.Diagnostics.Process.GetCurrentProcess().Kill();
            }
        }

        private async Task SaveSelectedLanguage()
        {
            // Enum.ToString gives the member name, such as "en_US". CheckSavedLanguage matches
            // exactly these strings, so renaming a NameLanguage member would make a saved choice
            // fall back to Russian.
            string name = UserData.CurrentLanguageApp.ToString();
            await FileWorker.GetPlatform().SaveTextAsync(_nameFileSaveLanguage, name);
        }

        private void CheckSavedLanguage()
        {
            string name = "";
            try
            {
                // Blocks on the async load through .Result, since a constructor cannot await. Any
                // exception from the load lands in the catch below.
                name = FileWorker.GetPlatform().LoadTextAsync(_nameFileSaveLanguage).Result;

            }
            catch
            {
                // After a failed load, name is still "", so the switch below reaches its default
                // and sets ru_RU again. Every failure path ends in Russian.
                UserData.CurrentLanguageApp = Language.NameLanguage.ru_RU;
            }

            // Null, an empty string and any unknown text all resolve to ru_RU. Only the exact
            // names "ru_RU" and "en_US" select a language.
            if (name != null)
            {
                switch (name)
                {
                    case "ru_RU":
                        UserData.CurrentLanguageApp = Language.NameLanguage.ru_RU;
                        break;
                    case "en_US":
                        UserData.CurrentLanguageApp = Language.NameLanguage.en_US;
                        break;
                    default:
                        UserData.CurrentLanguageApp = Language.NameLanguage.ru_RU;
                        break;
                }
            }
            else
            {
                UserData.CurrentLanguageApp = Language.NameLanguage.ru_RU;
            }
            // Builds the localized string set from the resolved value. Everything that reads
            // UserData.LanguageApp later depends on this having run.
            UserData.LanguageApp = new Language(UserData.CurrentLanguageApp);
        }
        #endregion

        /// <summary>
        /// Home is 0 and the rest follow in order 1–7, which matches the icon row order. The rows,
        /// though, come from the counter in CreatePageNavigation, not from these values.
        /// </summary>
        enum _navigationEvents
        {
            Home = 0,
            CalculatorResearch, CalculatorAccelerate, CalculatorCreatePacts, CalculatorArm, Help, SupportProject, Exit
        }

        private void SwitchPage(Object sender, EventArgs e)
        {
            Enum ev = ((Controls.INavigationContol)sender).IdEvent;
            // The else branch catches an IdEvent of some other enum type. The default case below
            // catches a _navigationEvents value that names no member.
            if (ev is _navigationEvents)
            {
                switch ((_navigationEvents)ev)
                {
                    case _navigationEvents.CalculatorAccelerate:
                        ShowMenuNavigation(true);
                        // Each calculator page comes from its Instance, so switching away and back
                        // shows the same object with whatever state it held.
                        _contenCell.Content = CalculatorAccelerate.Instance;
                        break;
                    case _navigationEvents.CalculatorResearch:
                        ShowMenuNavigation(true);
                        _contenCell.Content = CalculatorResearchPage.Instance;
                        break;
                    case _navigationEvents.CalculatorCreatePacts:
                        ShowMenuNavigation(true);
                        _contenCell.Content = CalculatorPactsPage.Instance;
                        break;
                    case _navigationEvents.CalculatorArm:
                        ShowMenuNavigation(true);
                        _contenCell.Content = CalculatorArm.Instance;
                        break;
                    case _navigationEvents.Exit:
                        System.Diagnostics.Process.GetCurrentProcess().Kill();
                        break;
                    case _navigationEvents.Help:
                        ShowMenuNavigation(true);
                        _contenCell.Content = PageDescriptionCalculatrs.Instance;
                        break;
                    case _navigationEvents.Home:
                        // Home hides the icon column again, because the start grid already offers
                        // its own buttons.
                        ShowMenuNavigation(false);
                        _contenCell.Content = _START_PAGE;
                        break;
                    case _navigationEvents.SupportProject:
                        ShowMenuNavigation(true);
                        // Support only requests another ad and shows a notice; the content cell
                        // keeps its current page.
                        ShowReclam();
                        this.showMessage("В разработке");
                        break;

                    default:
                        this.showMessage("Ошибка открытия страницы");
                        break;
                }
            }
            else
            {
                this.showMessage("Ошибка открытия страницы");
            }
        }

        private async void ShowReclam()
        {
            // Resolves the platform's IAdMobInterstitialAds through DependencyService and awaits
            // its Display for the transition ad id. Because the method is async void, callers
            // cannot await it or catch its exceptions.
            await DependencyService.Get<IAdMobInterstitialAds>().Display(AppConstants.AdMob_TransitionPageId);
        }

        private void ShowMenuNavigation(Boolean openMenu)
        {
            // Width 30 shows the icon strip; width 0 collapses it while the icons stay in the
            // grid.
            if (openMenu)
                _grid_pageNavigation.ColumnDefinitions[0].Width = 30;
            else
                _grid_pageNavigation.ColumnDefinitions[0].Width = 0;
        }
    }
}

/*
 * A speed-up calculator view. Tapping a kind button adds one line for that kind; the user selects
 * a line and types a count on the side keypad. The total of count × that kind's time over all
 * lines is shown under them. _listEntryesAccelerate is both the list the total is summed from and
 * the check for whether a kind already has a line, so adding and deleting must keep it in step
 * with _panelLinesAccelerate. _activeLineAccelerate is the one line the keypad writes into.
 */
using System;
using System.Collections.Generic;
using LordsMobile_calk.AdMob;
using LordsMobile_calk.Controls;
using LordsMobile_calk.MControls;
using LordsMobile_calk.settings;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LordsMobile_calk.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CalculatorAccelerate : ContentView
    {
        /// <summary>
        /// Instance holds the single view, built through the private constructor when the type is
        /// initialized.
        /// </summary>
        private static readonly Lazy<CalculatorAccelerate> _instance = new Lazy<CalculatorAccelerate>(() => new CalculatorAccelerate());
        public static CalculatorAccelerate Instance = _instance.Value;

        /// <summary>
        /// Holds one border StackLayout per added line, in the order the lines were added.
        /// </summary>
        private StackLayout _panelLinesAccelerate;
        /// <summary>
        /// The border of the line tapped last, or null; while it is null, keypad presses do
        /// nothing.
        /// </summary>
        private StackLayout _activeLineAccelerate;
        private Label _lblResultTime;
        private Thickness _marginContentPanelSeetigs = new Thickness(5, 0, 5, 0);
        /// <summary>
        /// One entry per line on the panel; the total is the sum of count × time of their kinds.
        /// </summary>
        private List<EntryRefButtonAccelerate> _listEntryesAccelerate = new List<EntryRefButtonAccelerate>();

        /// <summary>
        /// The kinds of speed-up, "d:h:m:s".
        /// </summary>
        private Dictionary<string, string> _kindsAccelerate = new Dictionary<string, string>
        {
            { "1m", "00:00:01:00" }, { "3m", "00:00:03:00" }, { "5m", "00:00:05:00" }, { "10m", "00:00:10:00" },
            { "15m", "00:00:15:00" }, { "30m", "00:00:30:00" }, { "60m", "00:01:00:00" }, { "3h", "00:03:00:00" },
            { "8h", "00:08:00:00" }, { "15h", "00:15:00:00" }, { "24h", "01:00:00:00" }, { "3d", "03:00:00:00" },
            { "7d", "07:00:00:00" }, { "30d", "30:00:00:00" }
        };

        private CalculatorAccelerate()
        {
            InitializeComponent();
            CreateContentPage();
            // This must come after CreateContentPage, which creates _lblResultTime. With no lines
            // yet, it shows a total of zero.
            ShowResultData();
        }

        private void CreateContentPage()
        {
            // Column 0 (star) holds the scrolling data panel, and column 1 (auto) holds the keypad
            // at its own width.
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
                    new ColumnDefinition { Width = GridLength.Auto }
                },
                RowDefinitions =
                {
                    new RowDefinition { Height = GridLength.Star }
                }
            };

            Content = contentGeneral;

            contentGeneral.Children.Add(CreatePanelData(), 0, 0);
            // The keypad calls ButtonUIEntryNumber_onClick on every press, and the same
            // ZeroToNineDelete mode is passed to ChecEntryText there.
            contentGeneral.Children.Add(UIEntryNumbersControls.GetUIControlEntryNumber(ButtonUIEntryNumber_onClick, UIEntryNumbersControls.ModContols.ZeroToNineDelete), 1, 0);
        }

        /// <summary>
        /// Rows: title, instruction, banner, kinds of speed-up, lines, total time.
        /// </summary>
        private ScrollView CreatePanelData()
        {
            ScrollView panelScroll = new ScrollView
            {
                Orientation = ScrollOrientation.Vertical,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand
            };

            Grid data = new Grid
            {
                BackgroundColor = ControlParametrs.colorBorderPanels,
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                RowSpacing = 5,
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = GridLength.Star }
                },
                RowDefinitions =
                {
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Auto }
                }
            };

            panelScroll.Content = data;

            // rowIndex walks the six Auto rows in order; the banner call takes the row before the
            // index is incremented.
            int rowIndex = 0;

            Label lblTitle = new Label
            {
                Text = UserData.LanguageApp.CalculatorAccelerate.Page_TitleText,
                BackgroundColor = ControlParametrs._contentBackgroundColor,
                TextColor = Color.Yellow,
                FontSize = 24,
                Margin = new Thickness(5, 5),
                VerticalTextAlignment = TextAlignment.Center,
                HorizontalTextAlignment = TextAlignment.Center
            };
            data.Children.Add(lblTitle, 0, rowIndex); rowIndex++;

            Label lblInstruction = new Label
            {
                Text = UserData.LanguageApp.CalculatorAccelerate.Page_Text_Instruction,
                BackgroundColor = ControlParametrs._contentBackgroundColor,
                TextColor = ControlParametrs._contentTextColor,
                FontFamily = ControlParametrs._contentTypeText,
                FontSize = 13,
                Padding = new Thickness(5),
                VerticalTextAlignment = TextAlignment.Center,
                HorizontalTextAlignment = TextAlignment.Center
            };
            data.Children.Add(lblInstruction, 0, rowIndex); rowIndex++;

            CreateBunner(ref data, rowIndex, AppConstants.AdMob_bannerAccelerateID); rowIndex++;

            data.Children.Add(CreatePanelKindsAccelerate(), 0, rowIndex); rowIndex++;

            _panelLinesAccelerate = new StackLayout
            {
                BackgroundColor = ControlParametrs._contentBackgroundColor,
                Orientation = StackOrientation.Vertical,
                Padding = new Thickness(0, 2),
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            data.Children.Add(_panelLinesAccelerate, 0, rowIndex); rowIndex++;

            _lblResultTime = new Label
            {
                BackgroundColor = ControlParametrs._contentBackgroundColor,
                TextColor = Color.Yellow,
                FontFamily = ControlParametrs._contentTypeText,
                FontSize = 21,
                Padding = new Thickness(5),
                HorizontalTextAlignment = TextAlignment.Center
            };
            data.Children.Add(_lblResultTime, 0, rowIndex);

            return panelScroll;
        }

        /// <summary>
        /// One button per kind, seven to a row.
        /// </summary>
        private Grid CreatePanelKindsAccelerate()
        {
            Grid panelKinds = new Grid
            {
                BackgroundColor = ControlParametrs._contentBackgroundColor,
                Padding = 5,
                ColumnSpacing = 2,
                RowSpacing = 2
            };

            int index = 0;
            foreach (KeyValuePair<string, string> kind in _kindsAccelerate)
            {
                // NameTime becomes the name shown on the line this button creates, and SetTime
                // receives the kind's "d:h:m:s" text; the total uses the button's GetTime.
                ButtonAccelerate button = new ButtonAccelerate
                {
                    Text = kind.Key,
                    NameTime = kind.Key,
                    SetTime = kind.Value,
                    BackgroundColor = ControlParametrs.colorContentButtons,
                    TextColor = ControlParametrs.colorTextButton,
                    FontFamily = ControlParametrs._contentTypeText,
                    FontSize = ControlParametrs.textSizeUIControls,
                    Padding = 0
                };
                button.Clicked += BtnAccelerate_onClick;

                // Seven columns per row: "3h", at index 7, goes to column 0 of row 1, so the 14
                // kinds fill two rows.
                panelKinds.Children.Add(button, index % 7, index / 7);
                index++;
            }

            return panelKinds;
        }

        /// <summary>
        /// Adds a line for the kind; a kind that already has its line gets no second one.
        /// </summary>
        private void BtnAccelerate_onClick(object sender, EventArgs e)
        {
            ButtonAccelerate button = (ButtonAccelerate)sender;

            // Lines are matched to kinds by the button reference each entry keeps, so a second tap
            // on the same kind returns here without adding a line.
            foreach (EntryRefButtonAccelerate entryAccelerate in _listEntryesAccelerate)
            {
                if (entryAccelerate.ReferenceButtonParent == button)
                {
                    return;
                }
            }

            _panelLinesAccelerate.Children.Add(CreateLineAccelerate(button));

            ShowResultData();
        }

        /// <summary>
        /// The line's border is what a tap selects as the keypad's target: border → line →
        /// [label, entry, delete button].
        /// </summary>
        private StackLayout CreateLineAccelerate(ButtonAccelerate button)
        {
            // A padding of SizeBorder leaves a rim of the border's own color around the inner
            // line; that rim is what changes color when the line is selected.
            StackLayout borderAndLine = new StackLayout
            {
                BackgroundColor = ControlParametrs._contentBackgroundColor,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Padding = ControlParametrs.SizeBorder,
                Margin = _marginContentPanelSeetigs
            };
            borderAndLine.GestureRecognizers.Add(new TapGestureRecognizer
            {
                Command = new Command(() => { SelectLine_Focus(borderAndLine); }),
                NumberOfTapsRequired = 1
            });

            StackLayout line = new StackLayout
            {
                BackgroundColor = ControlParametrs._contentBackgroundColor,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Orientation = StackOrientation.Horizontal
            };

            Label lblName = new Label
            {
                Text = button.NameTime,
                TextColor = ControlParametrs._contentTextColor,
                FontFamily = ControlParametrs._contentTypeText,
                FontSize = 16,
                Margin = new Thickness(4, 1),
                VerticalTextAlignment = TextAlignment.Center
            };

            // The entry is disabled: the keypad is the only way to type.
            EntryRefButtonAccelerate entry = new EntryRefButtonAccelerate
            {
                Text = "0",
                ReferenceButtonParent = button,
                IsEnabled = false,
                WidthRequest = 100,
                BackgroundColor = Color.White,
                TextColor = Color.Black,
                HorizontalTextAlignment = TextAlignment.End,
                HorizontalOptions = LayoutOptions.EndAndExpand,
                VerticalOptions = LayoutOptions.Center
            };
            // Registering the entry here makes the line count toward the total and blocks a second
            // line for the same kind.
            _listEntryesAccelerate.Add(entry);

            ButtonDelete_LineEntryAccelerate btnDelete = new ButtonDelete_LineEntryAccelerate
            {
                Text = "X",
                TextColor = Color.Red,
                BackgroundColor = ControlParametrs.colorContentButtons,
                Padding = 0,
                WidthRequest = 40,
                EntryAccelerate = entry,
                CurrentLineAccelerate = borderAndLine
            };
            // The delete button carries both its entry and its border, so the handler can undo
            // both registrations.
            btnDelete.Clicked += BtnDeleteLine_onClick;

            line.Children.Add(lblName);
            line.Children.Add(entry);
            line.Children.Add(btnDelete);
            borderAndLine.Children.Add(line);

            return borderAndLine;
        }

        private void BtnDeleteLine_onClick(object sender, EventArgs e)
        {
            ButtonDelete_LineEntryAccelerate button = (ButtonDelete_LineEntryAccelerate)sender;

            // Clearing the selection first stops the keypad from writing into an entry that is no
            // longer on screen.
            if (_activeLineAccelerate == button.CurrentLineAccelerate)
            {
                _activeLineAccelerate = null;
            }

            // Once the entry is removed, the same kind's button can add a line again.
            _listEntryesAccelerate.Remove(button.EntryAccelerate);
            _panelLinesAccelerate.Children.Remove(button.CurrentLineAccelerate);

            ShowResultData();
        }

        private void SelectLine_Focus(StackLayout lineAccelerate)
        {
            // Only the previous border is reset, so at most one line shows the active color at a
            // time.
            if (_activeLineAccelerate != null)
            {
                _activeLineAccelerate.BackgroundColor = ControlParametrs._contentBackgroundColor;
            }

            _activeLineAccelerate = lineAccelerate;
            lineAccelerate.BackgroundColor = ControlParametrs.ColorBorderActiveElemetn;
        }

        /// <summary>
        /// The keypad types into the entry of the line selected last; presses wait for a line.
        /// </summary>
        private void ButtonUIEntryNumber_onClick(object sender, EventArgs e)
        {
            if (_activeLineAccelerate == null)
            {
                return;
            }

            // Children[0] is the inner line and Children[1] is its entry, following the add order
            // in CreateLineAccelerate. Reordering those adds breaks this lookup.
            Entry entry = (Entry)((StackLayout)_activeLineAccelerate.Children[0]).Children[1];

            string strResult = UIEntryNumbersControls.ChecEntryText(entry.Text, UIEntryNumbersControls.ModContols.ZeroToNineDelete, (ButtonEntryNumberUI)sender);
            // A count must fit a uint: a digit that pushes it past, is dropped again.
            if (!uint.TryParse(strResult, out uint count))
            {
                // For example, with "4294967295" in the entry, one more digit exceeds
                // uint.MaxValue, TryParse fails, and that digit is removed.
                strResult = strResult.Substring(0, strResult.Length - 1);
            }

            entry.Text = strResult;

            ShowResultData();
        }

        private void ShowResultData()
        {
            uint timeAll = 0;

            // Every entry starts at "0" and changes only through the keypad check above. The sum
            // goes to ParseIntToDate, which reads it as seconds.
            foreach (EntryRefButtonAccelerate entry in _listEntryesAccelerate)
            {
                timeAll += uint.Parse(entry.Text) * entry.ReferenceButtonParent.GetTime;
            }

            _lblResultTime.Text = UserData.LanguageApp.Controls.Page_Text_NameResources_Time + ": " + OtherMethods.ParseIntToDate(timeAll);
        }

        // Панель баннера
        private void CreateBunner(ref Grid panel, int indexRow, string bannerID)
        {
            // The label is added first and the ad control second in the same cell, so the ad is
            // drawn over the label; both span every column of the panel grid.
            var banner_lbl = new LabelForBanner();
            panel.Children.Add(banner_lbl, 0, indexRow);
            Grid.SetColumnSpan(banner_lbl, panel.ColumnDefinitions.Count);

            var banner = new AdMobConrol { AdUnitId = bannerID };
            panel.Children.Add(banner, 0, indexRow);
            Grid.SetColumnSpan(banner, panel.ColumnDefinitions.Count);
        }
    }
}

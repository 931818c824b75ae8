/*
 * Builds Xamarin.Forms layout pieces for the research screen. The first piece is a horizontal
 * strip of nine resource labels followed by a LIST button. The second is one row for a research in
 * use, showing its next level, power and study time, with a delete button. The caller passes in a
 * dictionary that receives the labels keyed by resource so it can set their text later, plus the
 * click handlers for both buttons. The delete button carries the research's category, name and
 * level, so one shared handler can tell which row was clicked.
 */
using LordsMobile_calk.Controls;
using LordsMobile_calk.settings;
using System;
using System.Collections.Generic;
using Xamarin.Forms;

namespace LordsMobile_calk
{
    class ItemResearchPage
    {
        /// <summary>
        /// Dictionary.Add throws on a duplicate key, so the dictionary passed in must not already
        /// hold any of the nine "res_" keys. In practice this means calling once per dictionary.
        /// </summary>
        public static StackLayout GetPanelResourseResearch(ref Dictionary<string, Label> listLabels_ResourseResearch, EventHandler OpenListUseResearchs)
        {
            Color textColor = ControlParametrs._contentTextColor;

            StackLayout panelResourse_Research = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                BackgroundColor = ControlParametrs._contentBackgroundColor,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };

            // Ten columns: nine for the labels and the last, sized to content, for the LIST
            // button. All columns share the width equally except the seventh and the tenth, which
            // size to their content.
            Grid gridResult = new Grid
            {
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                RowDefinitions =
                {
                    new RowDefinition { Height = GridLength.Auto }
                },
                ColumnSpacing = 0,
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = GridLength.Star },
                    new ColumnDefinition { Width = GridLength.Star },
                    new ColumnDefinition { Width = GridLength.Star },
                    new ColumnDefinition { Width = GridLength.Star },
                    new ColumnDefinition { Width = GridLength.Star },
                    new ColumnDefinition { Width = GridLength.Star },
                    new ColumnDefinition { Width = GridLength.Auto },
                    new ColumnDefinition { Width = GridLength.Star },
                    new ColumnDefinition { Width = GridLength.Star },
                    new ColumnDefinition { Width = GridLength.Auto }
                }
            };
            panelResourse_Research.Children.Add(gridResult);

            listLabels_ResourseResearch.Add("res_eat", CreateLabel_res(textColor));
            listLabels_ResourseResearch.Add("res_stone", CreateLabel_res(textColor));
            listLabels_ResourseResearch.Add("res_wood", CreateLabel_res(textColor));
            listLabels_ResourseResearch.Add("res_ore", CreateLabel_res(textColor));
            listLabels_ResourseResearch.Add("res_gold", CreateLabel_res(textColor));
            listLabels_ResourseResearch.Add("res_power", CreateLabel_res(textColor));
            listLabels_ResourseResearch.Add("res_time", CreateLabel_res(textColor));
            listLabels_ResourseResearch.Add("res_book", CreateLabel_res(textColor));
            listLabels_ResourseResearch.Add("res_anima", CreateLabel_res(textColor));

            // Counts every entry in the dictionary, including any the caller added beforehand. The
            // button lands in column 9, the last defined column, only when the dictionary started
            // empty.
            int columnIndex = 0;
            foreach (var item in listLabels_ResourseResearch)
            {
                gridResult.Children.Add(item.Value, columnIndex, 0);
                columnIndex++;
            }

            Button btn_ListResults = new Button
            {
                Text = "LIST",
                TextColor = ControlParametrs.colorTextButton,
                BackgroundColor = ControlParametrs.colorContentButtons,
                FontSize = 8,
                Padding = 0,
                Margin = 2,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                WidthRequest = 30
            };
            // The caller's handler runs on click, with the button as sender.
            btn_ListResults.Clicked += OpenListUseResearchs;
            gridResult.Children.Add(btn_ListResults, columnIndex, 0);

            return panelResourse_Research;
        }

        /// <summary>
        /// Shared style for the resource cells; their text is left empty for the caller to fill
        /// through the dictionary.
        /// </summary>
        private static Label CreateLabel_res(Color textColor)
        {            
            return new Label {
                FontSize = 10,
                TextColor = textColor,
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalTextAlignment = TextAlignment.Center
            };            
        }
        //add to panel
        public static LineUseResearch Create_LineUseResearch(string nameCategory, Research research, int lvl, EventHandler DeleteUseResearch)
        {
            // lvl is a zero-based index into research.lvl and must be below its length, or the
            // indexing below throws.
            Color backColor = ControlParametrs._contentBackgroundColor;
            Color textColor = ControlParametrs._contentTextColor;

            int sizeNormalText = 24;
            // Sub-label font size works out as 22 - 22/3 = 22 - 7 = 15, because of integer
            // division.
            int sizeTextRes = sizeNormalText - 2;
            Thickness labelMarginNameRes = new Thickness(10, 0, 0, 0);
            Thickness labelMarginOthersRes = new Thickness(30, 0, 0, 0);
            TextAlignment textAlignment = TextAlignment.Center;
            Color btnTextColor = Color.Red;
            Color btnColor = ControlParametrs.colorContentButtons;
            int btnPadding = 0;

            // The labels and delete button are stored on the LineUseResearch itself so callers can
            // reach them after construction. The button records the category, name and level
            // passed in.
            LineUseResearch add_LineUseResearch = new LineUseResearch
            {
                BackgroundColor = backColor,
                VerticalOptions = LayoutOptions.StartAndExpand,

                LabelData_NameNextResearch = new Label
                {
                    FontSize = sizeNormalText,
                    FontAttributes = FontAttributes.Bold,
                    TextColor = textColor,
                    Margin = labelMarginNameRes,
                    VerticalTextAlignment = textAlignment,
                },

                LabelData_PowerNextResearch = new Label
                {
                    FontSize = sizeTextRes - (sizeTextRes / 3),
                    TextColor = textColor,
                    Margin = labelMarginOthersRes,
                    VerticalTextAlignment = textAlignment,
                },
                LabelData_TimeNextResearch = new Label
                {
                    FontSize = sizeTextRes - (sizeTextRes / 3),
                    TextColor = textColor,
                    Margin = labelMarginOthersRes,
                    VerticalTextAlignment = textAlignment,
                },

                Btn_DeleteUseResearch = new ButtonRefUseResearch
                {
                    Text = "X",
                    FontSize = sizeNormalText,
                    TextColor = btnTextColor,
                    BackgroundColor = btnColor,
                    Padding = btnPadding,
                    NameCategoryResearch = nameCategory,
                    NameResearch = research.Name,
                    CurrentLVLResearch = lvl,
                    HorizontalOptions = LayoutOptions.End,
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    WidthRequest = 40
                },
            };
            // DeleteUseResearch receives the button as sender, so it can read
            // NameCategoryResearch, NameResearch and CurrentLVLResearch to find the entry to
            // remove.
            add_LineUseResearch.Btn_DeleteUseResearch.Clicked += DeleteUseResearch;

            // Shows the next level as one-based, for example Description "Attack", lvl 0 and
            // Max_lvl 10 give "Attack 1/10".
            add_LineUseResearch.LabelData_NameNextResearch.Text = string.Format("{0} {1}/{2}",
                                                                                      research.Description,
                                                                                      lvl + 1,
                                                                                      research.Max_lvl);
            // Power and time come from the entry at index lvl, the same index that the title shows
            // as lvl + 1.
            add_LineUseResearch.LabelData_PowerNextResearch.Text = "Мощь: " + research.lvl[lvl].Res_power;
            // The raw Res_time value is passed to OtherMethods' formatter rather than being shown
            // directly.
            add_LineUseResearch.LabelData_TimeNextResearch.Text = "Время изучения: " + OtherMethods.ParseIntToDate_andUseSpeedResearch(research.lvl[lvl].Res_time);

            // Layout: row 0 holds the name across columns 0–1 and the button in column 2 spanning
            // both rows. Row 1 holds the time in column 0 and the power in column 1.
            Grid gridContent = new Grid
            {
                VerticalOptions = LayoutOptions.StartAndExpand,
                RowDefinitions = {
                    new RowDefinition{Height = GridLength.Auto},
                    new RowDefinition{Height = GridLength.Auto}
                },
                ColumnDefinitions = {
                    new ColumnDefinition{Width = GridLength.Star},
                    new ColumnDefinition{Width = GridLength.Star},
                    new ColumnDefinition{Width = GridLength.Auto}
                },
                Padding = 0,
                Margin = 0
            };
            gridContent.Children.Add(add_LineUseResearch.LabelData_NameNextResearch, 0, 0);
            Grid.SetColumnSpan(add_LineUseResearch.LabelData_NameNextResearch, 2);
            gridContent.Children.Add(add_LineUseResearch.Btn_DeleteUseResearch, 2, 0);
            Grid.SetRowSpan(add_LineUseResearch.Btn_DeleteUseResearch, 2);
            gridContent.Children.Add(add_LineUseResearch.LabelData_TimeNextResearch, 0, 1);
            gridContent.Children.Add(add_LineUseResearch.LabelData_PowerNextResearch, 1, 1);
            // The grid is the line's only child. The caller adds the returned line to its own
            // panel.
            add_LineUseResearch.Children.Add(gridContent);

            return add_LineUseResearch;
        }
    }
}

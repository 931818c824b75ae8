/*
 * Builds an on-screen number pad and applies its key presses to a text value.
 * GetUIControlEntryNumber lays out 10, 11 or 12 buttons in a two-column grid and wires each one to
 * the caller's click handler. ChecEntryText takes the current text, a mode and the clicked button,
 * and returns the updated text. It ignores keys the mode does not allow: ZeroToNine accepts only
 * digits, and ZeroToNineDelete accepts digits and delete.
 */
namespace LordsMobile_calk.MControls
{
	using System;
	using LordsMobile_calk.settings;
	using Xamarin.Forms;

	public static class UIEntryNumbersControls
	{
		public enum ModContols
		{
			ZeroToNine,
			ZeroToNineDelete,
			ZeroToNineDeleteComma
		}

		public static View GetUIControlEntryNumber(EventHandler actironOnClick, ModContols modContols)
		{
			Grid container = new Grid
			{
				BackgroundColor = ControlParametrs._contentBackgroundColor,
				VerticalOptions = LayoutOptions.FillAndExpand,
				Padding = new Thickness(2)
			};

			container.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
			container.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });

			// An unrecognised mode leaves the count at zero and produces an empty grid.
			int countButtons = 0;

			switch (modContols)
			{
				case ModContols.ZeroToNine:
					countButtons = 10;
					break;
				case ModContols.ZeroToNineDelete:
					countButtons = 11;
					break;
				case ModContols.ZeroToNineDeleteComma:
					countButtons = 12;
					break;
			}

			for (int i = 0; i < countButtons; i++)
			{
				ButtonEntryNumberUI button = new ButtonEntryNumberUI
				{
					Text = i.ToString(),
					TypeUI = ButtonEntryNumberUI.TypeButton.Number,
					ValueUI = i.ToString(),
					BackgroundColor = ControlParametrs.BackcolorBtnUI,
					TextColor = ControlParametrs.colorTextBtnUI,
					FontFamily = ControlParametrs._contentTypeText,
					FontSize = ControlParametrs.textSizeUIControls,
					WidthRequest = 35,
				};
				button.Clicked += actironOnClick;

				// Button i goes to column i % 2 and row i / 2, and a row is added at each even
				// index; button 10 lands in column 0 of row 5, so 12 buttons make six rows.
				if (i % 2 == 0)
				{
					container.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
				}

				container.Children.Add(button, i % 2, i / 2);

				// Delete and comma keys are created as digits and retyped afterwards; the delete
				// key keeps ValueUI "10", which the delete branch never reads.
				if (i == 10)
				{
					button.Text = "<";
					button.TypeUI = ButtonEntryNumberUI.TypeButton.Delete;
				}

				if (i == 11)
				{
					button.Text = ",";
					button.ValueUI = ",";
					button.TypeUI = ButtonEntryNumberUI.TypeButton.Comma;
				}
			}

			return container;
		}

		public static string ChecEntryText(string text, ModContols modEntry, ButtonEntryNumberUI btnOnClic)
		{
			switch (modEntry)
			{
				case ModContols.ZeroToNine:
					if (btnOnClic.TypeUI != ButtonEntryNumberUI.TypeButton.Comma && btnOnClic.TypeUI != ButtonEntryNumberUI.TypeButton.Delete)
					{
						CheckTextOnForeginSimbols(ref text, btnOnClic);
					}

					break;
				case ModContols.ZeroToNineDelete:
					if (btnOnClic.TypeUI != ButtonEntryNumberUI.TypeButton.Comma)
					{
						CheckTextOnForeginSimbols(ref text, btnOnClic);
					}

					break;

				case ModContols.ZeroToNineDeleteComma:
					CheckTextOnForeginSimbols(ref text, btnOnClic);
					break;
			}

			return text;
		}

		private static void CheckTextOnForeginSimbols(ref string text, ButtonEntryNumberUI btn)
		{
			switch (btn.TypeUI)
			{
				case ButtonEntryNumberUI.TypeButton.Delete:
					// Drops the last character and turns an emptied text back into "0", so "5"
					// becomes "0". The text must be non-empty, since Substring with length -1
					// throws.
					text = text.Substring(0, text.Length - 1);
					if (text == string.Empty)
					{
						text = "0";
					}

					break;
				case ButtonEntryNumberUI.TypeButton.Comma:
					// An empty text becomes "0,", which already contains a comma, so nothing more
					// is appended. Otherwise a comma is added only if none exists: "12" becomes
					// "12,", while "1,5" stays unchanged.
					if (text == string.Empty)
					{
						text = "0,";
					}

					int count = 0;
					foreach (char item in text)
					{
						if (item == ',')
						{
							count++;
						}
					}

					if (count == 0)
					{
						text = text + btn.ValueUI;
					}

					break;
				default:
					// A lone "0" is replaced rather than extended, so pressing 7 on "0" gives "7",
					// while 5 on "0," gives "0,5".
					if (text == "0")
					{
						text = string.Empty;
					}

					text = text + btn.ValueUI;
					break;
			}
		}
	}
}

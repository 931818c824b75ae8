/*
 * Builds one horizontal row with a caption label at the start and a read-only numeric entry at the
 * end, nested inside an outer layout padded by the shared border thickness. Colors, font and
 * border come from ControlParametrs when an instance is created. The constructor builds the views
 * first and only then sets the caption, because the label does not exist before CreateComponents
 * runs.
 */
namespace LordsMobile_calk.MControls
{
	using LordsMobile_calk.settings;
	using Xamarin.Forms;

	public class LineEntry
	{
		// background color for item
		private Color _contentBackgroundColor = ControlParametrs._contentBackgroundColor;

		// border color for active item
		private Color _contentActiveBordecolor = ControlParametrs.ColorBorderActiveElemetn;

		// Text color for Label
		private Color _textColorComponentText = ControlParametrs._contentTextColor;

		// Text color for entry
		private Color _textColorComponentEntry = ControlParametrs._contentTextColor;

		// Text type for item
		private string _textTypeComponent = ControlParametrs._contentTypeText;

		// size border for item
		private Thickness _sizeBorder = ControlParametrs.SizeBorder;

		// size text component
		private int _textSizeComponent = 16;

		private Color _borderColor;

		public LineEntry(string text)
		{
			this.CreateComponents();
			this.ComponentText.Text = text;
		}

		public Color BackgroudnColor => this._contentBackgroundColor;

		public Color BorderActiveColor => this._contentActiveBordecolor;

		public Color TextColorComponentText => this._textColorComponentText;

		public string TextType => this._textTypeComponent;

		public Thickness SizeBorder => this._sizeBorder;

		/// <summary>
		/// Fixed at 16 for both label and entry, not taken from ControlParametrs.
		/// </summary>
		public int TextSize => this._textSizeComponent;

		public Label ComponentText { get; set; }

		public Entry ComponentEntry { get; set; }

		public StackLayout ContentLine { get; set; }

		private StackLayout ComponentsLine { get; set; }

		public Color BorderColor => this._borderColor;

		// Create all components for entry
		private void CreateComponents()
		{
			// create contaner component

			this.ContentLine = new StackLayout
			{
				Orientation = StackOrientation.Horizontal,
				VerticalOptions = LayoutOptions.Center,
				HorizontalOptions = LayoutOptions.FillAndExpand,
				BackgroundColor = this.BackgroudnColor,
				Padding = this.SizeBorder
			};

			// Create section component

			this.ComponentsLine = new StackLayout
			{
				Orientation = StackOrientation.Horizontal,
				VerticalOptions = LayoutOptions.Center,
				HorizontalOptions = LayoutOptions.FillAndExpand,
				BackgroundColor = this.BackgroudnColor
			};

			// The inner row sits inside the padded outer layout, so SizeBorder sets the gap
			// between the outer edge and the label and entry.
			this.ContentLine.Children.Add(this.ComponentsLine);

			// Create text component

			this.ComponentText = new Label
			{
				HorizontalOptions = LayoutOptions.StartAndExpand,
				Margin = new Thickness(4, 1),
				FontFamily = this.TextType,
				TextColor = this.TextColorComponentText,
				FontSize = this.TextSize,
				VerticalTextAlignment = TextAlignment.Center,
				HorizontalTextAlignment = TextAlignment.Start
			};

			// Added before the entry, so the caption sits at the start of the row and the entry,
			// with EndAndExpand, at the far end.
			this.ComponentsLine.Children.Add(this.ComponentText);

			// Create entry component

			this.ComponentEntry = new Entry
			{
				Text = "0",
				FontFamily = this.TextType,
				FontSize = this.TextSize,
				IsEnabled = false,
				BackgroundColor = Color.White,
				TextColor = Color.Black,
				WidthRequest = 60,
				HorizontalTextAlignment = TextAlignment.Center,
				Margin = new Thickness(4),
				HorizontalOptions = LayoutOptions.EndAndExpand,
				VerticalOptions = LayoutOptions.Center
			};

			// The entry starts at "0" and is disabled, so users cannot type into it directly; the
			// keypad logic in UIEntryNumbersControls replaces a lone "0" with the first digit
			// pressed.
			this.ComponentsLine.Children.Add(this.ComponentEntry);
		}
	}
}

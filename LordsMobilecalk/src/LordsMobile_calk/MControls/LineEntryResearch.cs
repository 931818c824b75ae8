/*
 * Adds research category and name values to a LineEntry row and lets a caller react to taps on it.
 */
namespace LordsMobile_calk.MControls
{
	using System;
	using Xamarin.Forms;

	public class LineEntryResearch : LineEntry
	{
		public LineEntryResearch(string text, string nameCategoryResearch, string nameResearch)
			: base(text)
		{
			this.NameCategoryResearch = nameCategoryResearch;
			this.NameResearch = nameResearch;
		}

		public string NameCategoryResearch { get; set; }

		public string NameResearch { get; set; }

		/// <summary>
		/// Each call adds another single-tap recognizer to the whole row, and a tap passes this row
		/// to the callback.
		/// </summary>
		public void SetOnClick(Action<LineEntryResearch> Action)
		{
			this.ContentLine.GestureRecognizers.Add(new TapGestureRecognizer
			{
				Command = new Command(() =>
				{
					Action(this);
				}),
				NumberOfTapsRequired = 1
			});
		}
	}
}

/*
 * Keypad button tagged as digit, delete or comma, carrying the text it adds.
 */
namespace LordsMobile_calk.MControls
{
	using Xamarin.Forms;

	public class ButtonEntryNumberUI : Button
	{
		public TypeButton TypeUI { get; set; }

		public string ValueUI { get; set; }

		public enum TypeButton
		{
			Number,
			Delete,
			Comma
		}
	}
}

/*
 * Entry tagged with its keypad mode, defaulting to digits plus delete.
 */
namespace LordsMobile_calk.MControls
{
	using Xamarin.Forms;

	public class MEntry : Entry
	{
		public UIEntryNumbersControls.ModContols TypeEntry { get; set; } = UIEntryNumbersControls.ModContols.ZeroToNineDelete;
	}
}

/*
 * Checks the speed-up calculator: duration buttons add rows, counts typed into those rows drive
 * the total time line, and removing or clearing a row lowers that total.
 */
using Xunit;
using static LordsMobile_calk.Tests.OnPhone;

namespace LordsMobile_calk.Tests
{
    public class AccelerateTests
    {
        [Fact]
        public void TheTotalIsTheSumOfCountTimesTimeAndFollowsTheLines()
        {
            Assert.Contains("\n" + Texts.CalculatorAccelerate.Page_TitleText + "\n", Open(Texts.PageStart.Button_Text_CalculatorAccelerate));
            string total = Texts.Controls.Page_Text_NameResources_Time + ": ";

            Tap("<15m>");
            Tap("<8h>");
            Tap("<15m>");
            // Tapping <15m> a second time must not add a second 15m row.
            Assert.Single(System.Text.RegularExpressions.Regex.Matches(Start(), @"\] 15m  \|"));
            Type("15m  |", "12");
            Type("8h  |", "3");
            // 12 × 15m is 3h and 3 × 8h is 1d, so the total is 1d 3h.
            Assert.Contains(total + "1d 3h 0m 0s", Line(total));

            TapIn("15m  |", "<X>");
            Assert.Null(Line("15m  |"));
            Assert.Contains(total + "1d 0h 0m 0s", Line(total));

            Tap("8h  |");
            // The keypad's backspace removes the only digit and leaves 0.
            Tap("<<>");
            Assert.Contains("8h  |  [0]", Line("8h  |"));
            Assert.Contains(total + "0d 0h 0m 0s", Line(total));
            TapIn("8h  |", "<X>");
        }
    }
}

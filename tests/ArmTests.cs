/*
 * Drives the troop-training calculator. Each check resets the page with OpenCleared, types into
 * the subsidies and training panels with TypeCell, and compares whole screen lines. The checks
 * cover per-row points, time and costs, the totals, the switch between a points task and a
 * troop-count task, hiding the subsidies panel, and the keypad comma read as a decimal mark.
 */
using System.Linq;
using System.Text.RegularExpressions;
using Android.StandIn;
using LordsMobile_calk.LocalizationLanguage;
using Xunit;
using static LordsMobile_calk.Tests.OnPhone;

namespace LordsMobile_calk.Tests
{
    public class ArmTests
    {
        static TextsPage_CalculatorArm Arm => Texts.CalculatorArm;

        /// <summary>Opens the page in points mode, the subsidies shown, speed, task and both panels at 0.</summary>
        static void OpenCleared()
        {
            Open(Texts.PageStart.Button_Text_CalculatorArm);
            // Each switch toggles when the first "(" on its line is tapped, so it is tapped only
            // when the wanted "(on)" state is not shown; the "  |" suffix keeps the subsidies
            // lookup on the switch line itself.
            if (!Line(Arm.Swith_Text_ModeCalculator).Contains("(on)"))
                TapIn(Arm.Swith_Text_ModeCalculator, "(");
            if (!Line(Arm.Swith_Text_PanelSubsidies + "  |").Contains("(on)"))
                TapIn(Arm.Swith_Text_PanelSubsidies + "  |", "(");
            Type(Arm.Page_Text_SpeedTrainingArm, "0");
            Type(Arm.Page_Text_SwapMode_ModePoints, "0");
            TapIn(Arm.Page_Text_TitlePanelSubsidies, "<" + Arm.Button_Text_Reset + ">");
            TapIn(Arm.Page_Text_TitlePanelTrainingCountArm, "<" + Arm.Button_Text_Reset + ">");
        }

        /// <summary>Types into the entry of a tier and type: panel 0 is the subsidies, 1 the training.</summary>
        static void TypeCell(int panel, string tier, int type, string value)
        {
            // Each tier's entries appear once per panel, subsidies first, so ElementAt(panel)
            // picks the panel. The regex finds every tap number followed by an entry's bracketed
            // value, and type indexes those. For example, TypeCell(1, "T2", 0, ...) taps the first
            // entry on the second T2 line.
            string line = Start().Split('\n').Where(screenLine => screenLine.StartsWith(tier + "  |  [")).ElementAt(panel);
            Phone.Tap(int.Parse(Regex.Matches(line, @"\[(\d+)\] \[")[type].Groups[1].Value));
            Keys(value);
        }

        [Fact]
        public void TrainingCountsPointsTimeAndCostsWithSubsidiesAndTotals()
        {
            OpenCleared();
            TypeCell(1, "T2", 0, "100");
            // 100 troops give 200 points and 50 minutes, which is 30 s each.
            Assert.Equal("T2 " + Arm.Page_Text_Parametrs_Infantry + "  |  200  |  100  |  0d 0h 50m 0s   |  10,0K  |  0  |  10,0K  |  10,0K  |  500  |  800", Line("T2 " + Arm.Page_Text_Parametrs_Infantry));

            TypeCell(0, "T2", 0, "25");
            Type(Arm.Page_Text_SpeedTrainingArm, "50");
            // With 25 subsidies and 50 speed, 3000 s / 1.5 = 2000 s, and each cost is divided by
            // 1.25: 10 000 becomes 8 000, 500 becomes 400 and 800 becomes 640.
            Assert.Equal("T2 " + Arm.Page_Text_Parametrs_Infantry + "  |  200  |  100  |  0d 0h 33m 20s   |  8,0K  |  0  |  8,0K  |  8,0K  |  400  |  640", Line("T2 " + Arm.Page_Text_Parametrs_Infantry));

            TypeCell(1, "T4", 3, "2");
            // Two T4 add 30 points and 240 s / 1.5 = 160 s, so 2000 + 160 = 2160 s, which is 36
            // minutes.
            Assert.Equal(Arm.Page_Text_Parametrs_Total + "  |  230  |  102  |  0d 0h 36m 0s   |  10,0K  |  2,0K  |  10,0K  |  10,0K  |  1,4K  |  712", Line(Arm.Page_Text_Parametrs_Total + "  |"));
            Assert.Equal(Texts.Controls.Page_Text_NameResources_Eat + "  |  10 000", Line(Texts.Controls.Page_Text_NameResources_Eat + "  |  1"));

            TapIn(Arm.Page_Text_TitlePanelTrainingCountArm, "<" + Arm.Button_Text_Reset + ">");
            Assert.StartsWith(Arm.Page_Text_Parametrs_Total + "  |  0  |  0  |", Line(Arm.Page_Text_Parametrs_Total + "  |"));
        }

        [Fact]
        public void TheTaskIsPointsOrACountAndTheSubsidiesHide()
        {
            OpenCleared();
            Type(Arm.Page_Text_SwapMode_ModePoints, "1000");
            // In points mode, 1000 points are 1000 T1 at 15 s each, which is 15000 s.
            Assert.Equal("T1  |  1  |  0d 4h 10m 0s   |  1 000", Line("T1  |  1  |"));
            // 1000 / 15 points, rounded up: 67 troops of 2 minutes
            Assert.Equal("T4  |  15  |  0d 2h 14m 0s   |  67", Line("T4  |  15  |"));

            TapIn(Arm.Swith_Text_ModeCalculator, "(on)");
            Assert.NotNull(Line(Arm.Page_Text_SwapMode_ModeCountArm));
            // Out of points mode the 1000 is a troop count: 1000 × 120 s = 120000 s.
            Assert.Equal("T4  |  15  |  1d 9h 20m 0s   |  1 000", Line("T4  |  15  |"));

            TapIn(Arm.Swith_Text_PanelSubsidies + "  |", "(on)");
            Assert.Null(Line(Arm.Page_Text_TitlePanelSubsidies));
            TapIn(Arm.Swith_Text_PanelSubsidies + "  |", "(off)");
            Assert.NotNull(Line(Arm.Page_Text_TitlePanelSubsidies));
        }

        [Fact]
        public void TheKeypadCommaIsTheDecimalMarkUnderADotCulture()
        {
            OpenCleared();
            TypeCell(1, "T1", 0, "100");
            TypeCell(0, "T1", 0, "12,5");
            Type(Arm.Page_Text_SpeedTrainingArm, "25,5");
            // 1500 s / 1.255 rounded up; 5000 food / 1.125
            Assert.StartsWith("T1 " + Arm.Page_Text_Parametrs_Infantry + "  |  100  |  100  |  0d 0h 19m 56s   |  4,4K", Line("T1 " + Arm.Page_Text_Parametrs_Infantry));
        }
    }
}

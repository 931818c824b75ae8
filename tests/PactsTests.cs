/*
 * Drives the pacts calculator in both modes. OpenCleared picks the mode, switches the bonus off
 * and zeroes the entries. Each check then types values and reads the row of each pact level and
 * the "*" row for the user's own pact. Points mode turns a points goal into a count per level;
 * count mode uses one count for every level, with reductions and speed applied.
 */
using LordsMobile_calk.LocalizationLanguage;
using Xunit;
using static LordsMobile_calk.Tests.OnPhone;

namespace LordsMobile_calk.Tests
{
    public class PactsTests
    {
        static TextsPage_CalculatorPacts Pacts => Texts.CalculatorPacts;

        /// <summary>Opens the page in the mode asked for, with every entry and the bonus at 0.</summary>
        static void OpenCleared(bool modePoints)
        {
            Open(Texts.PageStart.Button_Text_CalculatorPacts);
            // The mode switch shows "(on)" in points mode, so it is toggled only when that state
            // differs from modePoints.
            if (Line(Pacts.Page_Text_ModeCount).Contains("(on)") != modePoints)
                TapIn(Pacts.Page_Text_ModeCount, "(");
            if (Line(Pacts.Swith_Text_BonusSpeedCreate).Contains("(on)"))
                TapIn(Pacts.Swith_Text_BonusSpeedCreate, "(");
            // The points goal and the pact count are left out here; the checks that need them type
            // them.
            foreach (string line in new[] { Pacts.Page_Text_ParametrsPointInPact, Pacts.Page_Text_ParametrsUserTimeOnePact, Pacts.Page_Text_SpeedCreatePacts,
                Pacts.Page_Text_ParametrsPact1, Pacts.Page_Text_ParametrsPact2, Pacts.Page_Text_ParametrsPact3, Pacts.Page_Text_ParametrsPact4 })
                Type(line, "0");
        }

        [Fact]
        public void PointsModeCountsThePactsOfEachLevelAndTheOwnPact()
        {
            OpenCleared(modePoints: true);
            Type(Pacts.Page_Text_ParametrsPointsModPoint, "10000");
            Type(Pacts.Page_Text_ParametrsPointInPact, "1000");
            // The own-pact time is typed key by key, commas included; the "*" row below works out
            // to 2 hours per pact.
            Type(Pacts.Page_Text_ParametrsUserTimeOnePact, "0,2,0,0");

            // 10000 / 1200 = 8.3: 9 pacts of 1h 30m
            Assert.StartsWith(Pacts.Page_Text_ParametrsPact1 + "  |  1200  |  9  |  0d 13h 30m 0s   |  0,1М", Line(Pacts.Page_Text_ParametrsPact1 + "  |  1200"));
            // 10000 / 9000 rounds up to 2 pacts of 8 hours each.
            Assert.StartsWith(Pacts.Page_Text_ParametrsPact4 + "  |  9000  |  2  |  0d 16h 0m 0s   |  0,2М", Line(Pacts.Page_Text_ParametrsPact4 + "  |  9000"));
            Assert.StartsWith("*  |  1000  |  10  |  0d 20h 0m 0s ", Line("*  |"));
        }

        [Fact]
        public void CountModeTakesTheCountForEveryPactAndReductionsAndSpeedApply()
        {
            OpenCleared(modePoints: false);
            Type(Pacts.Page_Text_ParametrsPactsModCount, "100");
            Type(Pacts.Page_Text_ParametrsPact1, "25");
            // 100 pacts of 1h 30m take 150 h. The 25 on the first level lowers its cost from 1М to
            // 0,8М, while the second level keeps its full cost.
            Assert.StartsWith(Pacts.Page_Text_ParametrsPact1 + "  |  1200  |  100  |  6d 6h 0m 0s   |  0,8М", Line(Pacts.Page_Text_ParametrsPact1 + "  |  1200"));
            Assert.StartsWith(Pacts.Page_Text_ParametrsPact2 + "  |  2400  |  100  |  12d 12h 0m 0s   |  2,4М", Line(Pacts.Page_Text_ParametrsPact2 + "  |  2400"));
            // The own pact has 0 points after OpenCleared, so its time shows the no-data text.
            Assert.StartsWith("*  |  0  |  100  |  " + Pacts.Page_Text_ParametrsNotData, Line("*  |"));

            Type(Pacts.Page_Text_ParametrsPactsModCount, "1");
            Type(Pacts.Page_Text_SpeedCreatePacts, "40");
            // 5400 s / 1.4 = 3857.1, rounded up
            Assert.Contains("|  1  |  0d 1h 4m 18s ", Line(Pacts.Page_Text_ParametrsPact1 + "  |  1200"));
            TapIn(Pacts.Swith_Text_BonusSpeedCreate, "(off)");
            // (40 + 10) %: 5400 s / 1.5
            Assert.Contains("|  1  |  0d 1h 0m 0s ", Line(Pacts.Page_Text_ParametrsPact1 + "  |  1200"));
        }

        [Fact]
        public void TheKeypadCommaIsTheDecimalMarkUnderADotCulture()
        {
            OpenCleared(modePoints: false);
            // 540000 / 1.255 = 430278.9, rounded up to 430279 s, which is 4d 23h 31m 19s.
            Type(Pacts.Page_Text_ParametrsPactsModCount, "100");
            Type(Pacts.Page_Text_SpeedCreatePacts, "25,5");
            Type(Pacts.Page_Text_ParametrsPact1, "12,5");
            // 540000 s / 1.255 rounded up; 1000000 food / 1.125
            Assert.StartsWith(Pacts.Page_Text_ParametrsPact1 + "  |  1200  |  100  |  4d 23h 31m 19s   |  0,9М", Line(Pacts.Page_Text_ParametrsPact1 + "  |  1200"));
        }
    }
}

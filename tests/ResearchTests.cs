/*
 * Drives the research calculator against the sample table. OpenCleared resets the academy level,
 * the speed and the begin levels from the LVL panel, and OpenCategory goes through the menu to a
 * category. The checks then tap plus and minus on research rows and read the totals line, the plan
 * list and the row texts. They cover keypad bounds, academy and prerequisite limits, cascading
 * lowering, the red mark for a zero cost, removing levels from the list, and saving and loading
 * across a restart in a separate process.
 */
using System.IO;
using Android.StandIn;
using LordsMobile_calk.LocalizationLanguage;
using Xunit;
using static LordsMobile_calk.Tests.OnPhone;

namespace LordsMobile_calk.Tests
{
    /// <summary>The research calculator on the sample table (TextsResearchRU.json names its lines).</summary>
    public class ResearchTests
    {
        static TextsPage_Research Research => Texts.CalculatorResearch;

        /// <summary>Opens the LVL panel and sets the academy level, the speed and every begin level to 0, which clears the plan.</summary>
        static void OpenCleared(string academy = "0", string speed = "0")
        {
            // LVL opens the panel where the begin levels, the academy and the speed are set.
            Open(Texts.PageStart.Button_Text_CalculatorResearch);
            Tap("<LVL>");
            foreach (string category in new[] { "Экономика", "Войска", "Защита" })
            {
                Tap("<" + category + ">");
                // The Line check skips names the current category does not list, so each name is
                // typed only where its line is on screen.
                foreach (string research in new[] { "Производство еды", "Добыча камня", "Атака пехоты", "Здоровье пехоты", "Оборона стены", "Атака ловушек" })
                    if (Line(research + "  |") != null)
                        Type(research + "  |", "0");
            }
            Tap("<" + Research.Button_Text_Settings + ">");
            Type("Академия  |", academy);
            Type(Research.Page_Text_SpeedResearch, speed);
        }

        static string OpenCategory(string image)
        {
            // The menu button shows the category images, and tapping one opens that category's
            // rows.
            Tap("<" + Research.Button_Text_Menu + ">");
            return Tap("[image Image.menuResearch." + image + ".png]");
        }

        [Fact]
        public void TheMenuOpensACategoryWithItsLines()
        {
            OpenCleared();
            Tap("<" + Research.Button_Text_Menu + ">");
            Assert.Contains("[image Image.menuResearch.economic.png]  |  ", Start());
            Assert.Contains("[image Image.menuResearch.protection.png]", Start());

            // Opening a category with nothing set raises an information alert, which is answered
            // before the rows are read.
            Tap("[image Image.menuResearch.economic.png]");
            Assert.Equal("Information: " + Research.Page_TextMessage_NotSetData, Phone.Alert);
            Phone.AnswerAlert(false);
            // At academy 0 both minus and plus are off, and the row names the next level, 1 of 4,
            // with its time and power.
            Assert.Equal("<->(off)  |  [image Image.ImageIconResearch.economic.foodProduction.png]  |  0  |  0  |  <+>(off)  |  Производство еды 1/4 / Время:0d 0h 10m 0s  / Мощь: 600000",
                Line("[image Image.ImageIconResearch.economic.foodProduction.png]"));
            Assert.Contains("Добыча камня 1/3", Start());
        }

        [Fact]
        public void TheKeypadSetsTheAcademyTheSpeedAndBeginLevelsWithinTheirBounds()
        {
            OpenCleared();
            // The academy entry stops at 25 when 30 is typed.
            Assert.Contains("Академия  |  [25]", Type("Академия  |", "30"));
            Type(Research.Page_Text_SpeedResearch, "50");
            Tap("<Экономика>");
            // A begin level stops at the research's top level, 4.
            Assert.Contains("Производство еды  |  [4]", Type("Производство еды  |", "9"));

            OpenCategory("economic");
            // At its top level the row's plus is off, and the max text stands where the next level
            // would be.
            Assert.Contains("ImageIconResearch.economic.foodProduction.png]  |  4  |  0  |  <+>(off)  |  " + Research.Page_Text_ResearchMaxLVL, Line("foodProduction"));
            // 600 s at 150 %
            Assert.Contains("Добыча камня 1/3 / Время:0d 0h 6m 40s ", Line("stoneProduction"));
        }

        [Fact]
        public void PlusFollowsTheAcademyAndThePrerequisitesAndLoweringOneLowersItsDependents()
        {
            // Academy 2 lets food rise to 2 but not to 3.
            OpenCleared(academy: "2");
            OpenCategory("economic");
            Assert.Contains("<+>(off)", Line("stoneProduction"));
            TapIn("foodProduction", "<+>");
            // The planned level stands next to the count of steps added over the begin level.
            Assert.Contains("[image Image.ImageIconResearch.economic.foodProduction.png]  |  1  |  +1", Line("foodProduction"));
            // the same category: stone needs food 1
            TapIn("stoneProduction", "<+>");
            // the academy: food 3 needs academy 4
            TapIn("foodProduction", "<+>");
            // After food 2, food 3 is blocked by the academy, so its plus is off.
            Assert.Contains("<+>(off)", Line("foodProduction"));

            // another category: infantry attack needs food 2, infantry health needs infantry attack 1
            OpenCategory("arm");
            TapIn("infantryAttack", "<+>");
            TapIn("infantryHealth", "<+>");
            Assert.Contains("infantryHealth.png]  |  1  |  +1", Line("infantryHealth"));

            OpenCategory("economic");
            // Lowering food to 1 keeps stone, which needs only food 1, but drops infantry attack,
            // which needs food 2, and infantry health with it.
            TapIn("foodProduction", "<->");
            Assert.Contains("stoneProduction.png]  |  1  |  +1", Line("stoneProduction"));
            OpenCategory("arm");
            Assert.Contains("infantryAttack.png]  |  0  |  0  |  <+>(off)", Line("infantryAttack"));
            Assert.Contains("infantryHealth.png]  |  0  |  0  |  <+>(off)", Line("infantryHealth"));
        }

        [Fact]
        public void MinusStopsAtTheBeginLevel()
        {
            OpenCleared(academy: "6");
            Tap("<Экономика>");
            Type("Производство еды  |", "1");
            OpenCategory("economic");
            // At the begin level minus is off and no steps are planned.
            Assert.Contains("<->(off)  |  [image Image.ImageIconResearch.economic.foodProduction.png]  |  1  |  0", Line("foodProduction"));
            TapIn("foodProduction", "<+>");
            TapIn("foodProduction", "<->");
            // One step up and back down returns to the begin level, with minus off again.
            Assert.Contains("<->(off)  |  [image Image.ImageIconResearch.economic.foodProduction.png]  |  1  |  0", Line("foodProduction"));
        }

        [Fact]
        public void TheTotalsFollowEachStepTheTimeByTheSpeedAndAZeroCostMarksRed()
        {
            OpenCleared(academy: "6", speed: "50");
            OpenCategory("economic");
            TapIn("foodProduction", "<+>");
            TapIn("foodProduction", "<+>");
            // The second screen line holds the totals; 3000 s / 1.5 = 2000 s gives the 33m 20s
            // checked below.
            string total = Start().Split('\n')[1];
            // 100 000 + 200 000 food
            Assert.Contains("Еда: 0,3М  |", total);
            // 600 s + 2400 s at 150 %; 1 + 2 books
            Assert.Contains("Время: 0d 0h 33m 20s   |  Книги: 3  |", total);
            // No total is marked red yet.
            Assert.DoesNotContain("(red)", total);

            OpenCategory("arm");
            // Attack comes first, since health needs attack 1.
            TapIn("infantryAttack", "<+>");
            TapIn("infantryHealth", "<+>");
            TapIn("infantryHealth", "<+>");
            // the second level of infantry health has no gold cost
            Assert.Contains("Золото: 3,6М (red)  |  Мощь", Start().Split('\n')[1]);
            // Taking back the zero-cost level clears the red mark.
            TapIn("infantryHealth", "<->");
            Assert.DoesNotContain("(red)", Start().Split('\n')[1]);
        }

        [Fact]
        public void TheListShowsThePlanInOrderAndXRemovesThatLevelAndThoseAbove()
        {
            OpenCleared(academy: "6");
            OpenCategory("economic");
            TapIn("foodProduction", "<+>");
            TapIn("foodProduction", "<+>");
            TapIn("stoneProduction", "<+>");
            // LIST shows the planned levels in the order they were added, each with an X to tap
            // and a line with its time and power.
            string list = Tap("<LIST>");
            Assert.Contains("Производство еды 1/4  |  [5] <X>\nВремя изучения: 0d 0h 10m 0s   |  Мощь: 600000\nПроизводство еды 2/4  |  [6] <X>\n"
                + "Время изучения: 0d 0h 40m 0s   |  Мощь: 1200000\nДобыча камня 1/3  |  [7] <X>", list);

            // stone needs food 1, so it goes too
            list = TapIn("Производство еды 1/4", "<X>");
            // Food 1, food 2 above it, and stone, which depends on food 1, are all gone, and the
            // time total is back to zero.
            Assert.DoesNotContain("<X>", list);
            Assert.Contains("Время: 0d 0h 0m 0s", list);
        }

        [Fact]
        public void SaveThenLoadAfterARestartBringsBackTheAcademyTheFractionalSpeedAndTheLevels()
        {
            // Both child processes share this home, so the second finds what the first saved.
            string home = ChildPhone.NewHome();
            using (ChildPhone phone = new ChildPhone(home))
            {
                // The child process is driven by the literal button texts shown on its screen.
                phone.Tap("<Исследования>");
                phone.Tap("<LVL>");
                // Loading before any save reports that no data is saved.
                Assert.Contains("Не удалось загрузить данные: сохранённых данных нет.", phone.Tap("<Загрузить>"));
                phone.Tap("Академия");
                phone.Tap("<5>");
                phone.Tap("Скорость исследований, %");
                // The speed is typed as 35,5 and read as 35.5.
                foreach (string key in new[] { "<3>", "<5>", "<,>", "<5>" })
                    phone.Tap(key);
                phone.Tap("<Экономика>");
                phone.Tap("Производство еды");
                // Food begins at level 2, so its next level is 3/4.
                phone.Tap("<2>");
                phone.Tap("<Настройки>");
                // the storage refuses the save: a folder stands where the file goes
                string file = Path.Combine(home, "Documents", "LordDataResearchValue");
                // A folder at the file's path makes the save fail; removing it lets the second
                // save succeed.
                Directory.CreateDirectory(file);
                Assert.Contains("Не удалось сохранить данные.", phone.Tap("<Сохранить>"));
                Directory.Delete(file);
                Assert.Contains("Данные сохранены.", phone.Tap("<Сохранить>"));
            }

            using (ChildPhone phone = new ChildPhone(home))
            {
                phone.Tap("<Исследования>");
                phone.Tap("<LVL>");
                // The new process loads from the shared home.
                Assert.Contains("Данные загружены.", phone.Tap("<Загрузить>"));
                Assert.Contains("Академия  |  [5]", phone.Screen);
                // 5400 / 1.355 = 3985.2, rounded up to 3986 s, which is the 1h 6m 26s below.
                phone.Tap("<МЕНЮ>");
                // 5400 s at 135.5 %, rounded up
                Assert.Contains("Производство еды 3/4 / Время:0d 1h 6m 26s ", phone.Tap("[image Image.menuResearch.economic.png]"));
            }
        }

        [Fact]
        public void AResearchSpeedWithTheKeypadCommaIsReadAsADecimalUnderADotCulture()
        {
            // 600 / 1.355 = 442.8, rounded up to 443 s, which is 7m 23s.
            OpenCleared(speed: "35,5");
            // 600 s at 135.5 %, rounded up
            Assert.Contains("Производство еды 1/4 / Время:0d 0h 7m 23s ", OpenCategory("economic"));
        }
    }
}

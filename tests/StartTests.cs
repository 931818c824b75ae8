/*
 * Drives the app through ChildPhone by reading the text in phone.Screen and sending taps or
 * numbered choices, then checks the start page, the language toggle and Exit. The two language
 * tests give both phones one home directory, so the second phone starts from the LordLanguageValue
 * file that the first one wrote under Documents.
 */
using System.IO;
using Xunit;

namespace LordsMobile_calk.Tests
{
    /// <summary>Start, the language swap and Exit, each in a process of its own.</summary>
    public class StartTests
    {
        [Fact]
        public void StartShowsTheStartPageAndRequestsTheInterstitial()
        {
            using (ChildPhone phone = new ChildPhone(ChildPhone.NewHome()))
            {
                // No tap comes before this check, so starting the app alone is enough to request
                // the interstitial.
                Assert.Contains("(interstitial ad YOUR_ADMOB_TRANSITION_PAGE_ID requested: no ad loaded)", phone.Screen);
                Assert.Contains("Калькулятор стратега  |  [1] [image Image.Flags.FlagRU.png]", phone.Screen);
                Assert.Contains("[2] <Исследования>  |  [3] <Ускорения>  |  Выберите калькулятор", phone.Screen);
                Assert.Contains("[4] <Пакты>  |  [5] <Войска>", phone.Screen);
                Assert.Contains("[6] <Помощь>", phone.Screen);
                Assert.Contains("[7] <Выход>", phone.Screen);
                Assert.Contains("v1.1.4", phone.Screen);
                // Checks that no element of the start page shows the "(missing)" marker.
                Assert.DoesNotContain("(missing)", phone.Screen);
            }
        }

        [Fact]
        public void ContinueSavesTheOtherLanguageAndEndsTheAppWhichThenStartsInIt()
        {
            string home = ChildPhone.NewHome();
            using (ChildPhone phone = new ChildPhone(home))
            {
                // Tap takes the visible label, here the Russian flag image, and returns the alert
                // that it opens.
                string alert = phone.Tap("[image Image.Flags.FlagRU.png]");
                Assert.Contains("Сменить язык?", alert);
                Assert.Contains("[1] Продолжить   [2] Отмена", alert);
                // Choice 1 is Продолжить, and the app then ends instead of redrawing, so the new
                // language only shows on the next start.
                phone.Send("1");
                Assert.True(phone.Ended);
            }
            // A Russian start saves the other language, en_US.
            Assert.Equal("en_US", File.ReadAllText(Path.Combine(home, "Documents", "LordLanguageValue")));

            // A fresh phone on the same home reads the saved value and opens in English, and a
            // second toggle writes ru_RU back, so the swap works both ways.
            using (ChildPhone phone = new ChildPhone(home))
            {
                Assert.Contains("Strategist calculator  |  [1] [image Image.Flags.FlagENG.png]", phone.Screen);
                Assert.Contains("<Research>", phone.Screen);
                phone.Tap("[image Image.Flags.FlagENG.png]");
                phone.Send("1");
                Assert.True(phone.Ended);
            }
            Assert.Equal("ru_RU", File.ReadAllText(Path.Combine(home, "Documents", "LordLanguageValue")));
        }

        [Fact]
        public void CancelLeavesTheLanguageAsItIs()
        {
            string home = ChildPhone.NewHome();
            using (ChildPhone phone = new ChildPhone(home))
            {
                phone.Tap("[image Image.Flags.FlagRU.png]");
                // Choice 2 is Отмена, and Send returns the screen that follows it, which is the
                // Russian start page again.
                string screen = phone.Send("2");
                Assert.Contains("Калькулятор стратега  |  [1] [image Image.Flags.FlagRU.png]", screen);
            }
            // Cancel writes nothing, so a new home still has no language file.
            Assert.False(File.Exists(Path.Combine(home, "Documents", "LordLanguageValue")));
        }

        [Fact]
        public void ExitEndsTheApp()
        {
            using (ChildPhone phone = new ChildPhone(ChildPhone.NewHome()))
            {
                // The button is tapped by its text, not by its number 7.
                phone.Tap("<Выход>");
                Assert.True(phone.Ended);
            }
        }
    }
}

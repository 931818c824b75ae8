/*
 * Checks moving between pages and the ad hooks. The start page buttons and the menu icons each
 * reach their page, and Home returns to the start page. The support icon requests an interstitial
 * and then raises an alert. A pending interstitial display completes once the Android looper runs.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using Android.StandIn;
using LordsMobile_calk.AdMob;
using LordsMobile_calk.Droid.implementation;
using Xamarin.Forms;
using Xunit;
using static LordsMobile_calk.Tests.OnPhone;

namespace LordsMobile_calk.Tests
{
    public class NavigationTests
    {
        [Fact]
        public void StartButtonsAndMenuIconsOpenEachPageAndHomeGoesBack()
        {
            Start();
            // Open returns to the start page before each button, so every page here is reached
            // from there.
            Assert.Contains(Texts.CalculatorResearch.Button_Text_Menu, Open(Texts.PageStart.Button_Text_CalculatorResearch));
            Assert.Contains(Texts.CalculatorAccelerate.Page_Text_Instruction, Open(Texts.PageStart.Button_Text_CalculatorAccelerate));
            Assert.Contains(Texts.CalculatorPacts.Page_TitleText, Open(Texts.PageStart.Button_Text_CalculatorPacts));
            Assert.Contains(Texts.CalculatorArm.Page_TitleText, Open(Texts.PageStart.Button_Text_CalculatorArm));
            Assert.Contains(Texts.DescriptionCalculator.Page_Text_PanelDescription_Title, Open(Texts.PageStart.Button_Text_HelpInfo));

            // The icons are tapped from whatever page is current, and each is checked by a text
            // from its target page.
            Assert.Contains(Texts.CalculatorResearch.Button_Text_Menu, Tap("[image Image.IconNavigationMenu.CalculatorResearch.png]"));
            Assert.Contains(Texts.CalculatorAccelerate.Page_Text_Instruction, Tap("[image Image.IconNavigationMenu.CalculatorAccelerate.png]"));
            Assert.Contains(Texts.CalculatorPacts.Page_TitleText, Tap("[image Image.IconNavigationMenu.icon_CalculatorCreatePacts.png]"));
            Assert.Contains(Texts.CalculatorArm.Page_TitleText, Tap("[image Image.IconNavigationMenu.CalculatorArm.png]"));
            Assert.Contains(Texts.DescriptionCalculator.Button_Text_Arm, Tap("[image Image.IconNavigationMenu.Help.png]"));

            string startPage = Tap("[image Image.IconNavigationMenu.Home.png]");
            Assert.Contains(Texts.PageStart.Page_TitleText_NameApp, startPage);
            // The start page shows no menu icons, so their absence confirms the other page was
            // left.
            Assert.DoesNotContain("IconNavigationMenu", startPage);
        }

        [Fact]
        public void SupportProjectShowsTheInterstitialThenItsMessage()
        {
            Open(Texts.PageStart.Button_Text_HelpInfo);
            TextWriter console = Console.Out;
            StringWriter output = new StringWriter();
            // Console output is captured to read the ad request message, then restored in finally
            // so a failed tap does not leave it redirected.
            Console.SetOut(output);
            try
            {
                Tap("[image Image.IconNavigationMenu.SupportProject.png]");
            }
            finally
            {
                Console.SetOut(console);
            }
            Assert.Contains("(interstitial ad YOUR_ADMOB_TRANSITION_PAGE_ID requested: no ad loaded)", output.ToString());
            Assert.Equal("Information: В разработке", Phone.Alert);
            // The alert is answered so it does not stay pending.
            Phone.AnswerAlert(false);
        }

        [Fact]
        public void BannersShowThroughTheirRendererAndInterstitialsEndWhenNoAdLoads()
        {
            Assert.Contains("РЕКЛАМА  |  [banner: no ad loaded, unit YOUR_ADMOB_BANNER_PACTS_ID]", Open(Texts.PageStart.Button_Text_CalculatorPacts));

            Assert.IsType<InterstitialAdsImplementation>(DependencyService.Get<IAdMobInterstitialAds>());
            Task display = DependencyService.Get<IAdMobInterstitialAds>().Display("unit");
            // Display's task stays incomplete until the looper runs its pending work; after
            // RunPending it has completed successfully.
            Assert.False(display.IsCompleted);
            Android.OS.Looper.RunPending();
            Assert.True(display.IsCompletedSuccessfully);
        }
    }
}

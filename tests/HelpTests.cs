/*
 * Checks the help page: each of its five buttons must show its section title right above that
 * section's first text, with the section's last text also on screen and no "***" anywhere.
 */
using LordsMobile_calk.LocalizationLanguage;
using Xunit;
using static LordsMobile_calk.Tests.OnPhone;

namespace LordsMobile_calk.Tests
{
    public class HelpTests
    {
        [Fact]
        public void EachButtonShowsItsPanelTitleThenItsTextsInOrder()
        {
            TextsPage_DescriptionCalculator texts = Texts.DescriptionCalculator;
            Assert.Contains("\n" + texts.Page_TitleText + "\n", Open(Texts.PageStart.Button_Text_HelpInfo));

            // The buttons are tapped in turn on the same page, and each check uses the screen that
            // Tap returns after its button.
            AssertPanel(Tap("<" + texts.Button_Text_Research + ">"), texts.Page_Text_PanelCalcResearch_Title, texts.Page_Text_PanelCalcResearch_Description, texts.Page_Text_PanelCalcResearch_ButtonList);
            AssertPanel(Tap("<" + texts.Button_Text_Accelerate + ">"), texts.Page_Text_PanelCalcAccelerate_Title, texts.Page_Text_PanelCalcAccelerate_Description, texts.Page_Text_PanelCalcAccelerate_RemoveType);
            AssertPanel(Tap("<" + texts.Button_Text_Pacts + ">"), texts.Page_Text_PanelCalcPacts_Title, texts.Page_Text_PanelCalcPacts_Description, texts.Page_Text_PanelCalcPacts_UserDataResult);
            AssertPanel(Tap("<" + texts.Button_Text_Arm + ">"), texts.Page_Text_PanelCalcArm_Title, texts.Page_Text_PanelCalcArm_Description, texts.Page_Text_PanelCalcArm_PanelAllResourceResult);
            AssertPanel(Tap("<" + texts.Button_Text_Description + ">"), texts.Page_Text_PanelDescription_Title, texts.Page_Text_PanelDescription_Description, texts.Page_Text_PanelDescription_FinishDescription);
        }

        /// <summary>
        /// The title and first text, joined by a newline, must appear together; this checks both
        /// their order and that nothing stands between them.
        /// </summary>
        static void AssertPanel(string screen, string title, string first, string last)
        {
            Assert.Contains(title + "\n" + first + "\n", screen);
            Assert.Contains(last + "\n", screen);
            Assert.DoesNotContain("***", screen);
        }
    }
}

/*
 * Builds a Language for each language and uses reflection to scan its page objects for any
 * readable property that returns the "***" placeholder. A key missing from either text file then
 * fails the test, and the message names the page class and property.
 */
using System.Linq;
using LordsMobile_calk.LocalizationLanguage;
using Xunit;

namespace LordsMobile_calk.Tests
{
    public class TextsTests
    {
        /// <summary>Language.cs shows "***" for a key that its text file lacks.</summary>
        [Theory]
        [InlineData(Language.NameLanguage.ru_RU)]
        [InlineData(Language.NameLanguage.en_US)]
        public void TheTextFileHoldsEveryKeyThatLanguageReads(Language.NameLanguage nameLanguage)
        {
            // UserData.CurrentLanguageApp is saved before the constructor runs and restored after
            // it, so whatever the constructor leaves there does not carry into other tests.
            Language.NameLanguage current = UserData.CurrentLanguageApp;
            Language language = new Language(nameLanguage);
            UserData.CurrentLanguageApp = current;

            object[] pages = { language.PageStart, language.CalculatorAccelerate, language.CalculatorArm, language.CalculatorPacts, language.CalculatorResearch, language.DescriptionCalculator, language.Controls };
            // Each missing text is reported as page type name, a dot and property name.
            var missing = pages.SelectMany(page => page.GetType().GetProperties().Where(property => property.CanRead)
                .Where(property => (string)property.GetValue(page) == "***").Select(property => page.GetType().Name + "." + property.Name));
            Assert.Empty(missing);
        }
    }
}

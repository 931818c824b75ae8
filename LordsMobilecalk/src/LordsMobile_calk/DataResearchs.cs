/*
 * Swaps research texts for translations chosen by the app's current language. A JSON text file
 * named after that language is loaded as sections of key-to-text maps. The "Category" section
 * renames research categories and the academy building. Every other section matches a research
 * category and supplies new descriptions for its researches. Any key the file lacks keeps its
 * current text.
 */
using System.Collections.Generic;
using LordsMobile_calk.LocalizationLanguage;
using static LordsMobile_calk.LocalizationLanguage.Language;

namespace LordsMobile_calk
{
    static partial class DataResearchs
    {
        /// <summary>
        /// The outer key is a research category and the inner key a research id; the Research
        /// objects are changed in place.
        /// </summary>
        private static void UpdateLanguageTextResearch(ref Dictionary<string, Dictionary<string, Research>> updateListResearch)
        {
            if (updateListResearch == null) return;

            string nameFile = "LordsMobile_calk.LocalizationLanguage";

            // For ru_RU the name becomes
            // "LordsMobile_calk.LocalizationLanguage.TextsResearchRU.json"; any other language
            // leaves all texts unchanged.
            switch (UserData.CurrentLanguageApp)
            {
                case NameLanguage.ru_RU:
                    nameFile += ".TextsResearchRU.json";
                    break;
                case NameLanguage.en_US:
                    nameFile += ".TextsResearchENG.json";
                    break;
                default:
                    return;
            }

            Dictionary<string, Dictionary<string, string>> fileLanguage = LoadTextFromFile(nameFile);

            if (fileLanguage == null)
                return;

            if (fileLanguage.ContainsKey("Category"))
            {
                // Loops over a copy so the original dictionary is not enumerated while it is being
                // written to.
                Dictionary<string, string> cloneDescriptionCategoriResearch = new Dictionary<string, string>(_descriptionCategoryResearch);

                foreach (KeyValuePair<string, string> item in cloneDescriptionCategoriResearch)
                {
                    if (fileLanguage["Category"].ContainsKey(item.Key))
                    {
                        _descriptionCategoryResearch[item.Key] = fileLanguage["Category"][item.Key];
                    }
                }
                // The academy's building name is stored in the "Category" section.
                if (fileLanguage["Category"].ContainsKey("academy"))
                {
                    _descriptionBuildings["academy"] = fileLanguage["Category"]["academy"];
                }

            }

            // Snapshot of the category and research keys, so the loop below does not enumerate the
            // dictionaries it updates.
            Dictionary<string, Dictionary<string, string>> dataCloneResearchsPrimaryLanguage = new Dictionary<string, Dictionary<string, string>>();
            foreach (KeyValuePair<string, Dictionary<string, Research>> entry in updateListResearch)
            {
                dataCloneResearchsPrimaryLanguage.Add(entry.Key, new Dictionary<string, string>());

                foreach (KeyValuePair<string, Research> entry2 in entry.Value)
                {
                    dataCloneResearchsPrimaryLanguage[entry.Key].Add(entry2.Key, entry2.Value.Description);
                }
            }

            // Only existing keys are visited, so file entries with no matching research are
            // ignored.
            foreach (KeyValuePair<string, Dictionary<string, string>> entry in dataCloneResearchsPrimaryLanguage)
            {
                if (fileLanguage.ContainsKey(entry.Key))
                {
                    foreach (KeyValuePair<string, string> entry2 in entry.Value)
                    {
                        if (fileLanguage[entry.Key].ContainsKey(entry2.Key))
                        {
                            updateListResearch[entry.Key][entry2.Key].Description = fileLanguage[entry.Key][entry2.Key];
                        }
                    }
                }
            }
        }
    }
}

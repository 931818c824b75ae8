/*
 * Holds which research a user picked, as a category, a name and a current level, all set once
 * through the constructor. These are the same three values the delete button in ItemResearchPage
 * carries.
 */
using LordsMobile_calk.settings;
using Xamarin.Forms;

namespace LordsMobile_calk
{
    class ResearchMainData
    {
        public string NameResearch { get; set; }
        public string CategoryResearch { get; set; }
        public int CurrentLVLResearch { get; set; }

        public ResearchMainData(string categoryResearch, string nameResearch, int currentLVLResearch)
        {
            NameResearch = nameResearch;
            CategoryResearch = categoryResearch;
            CurrentLVLResearch = currentLVLResearch;
        }
    }
}

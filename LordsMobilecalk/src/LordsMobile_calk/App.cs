using System.Globalization;
using LordsMobile_calk.Pages;
using Xamarin.Forms;

namespace LordsMobile_calk
{
    public class App : Application
    {
        public App()
        {
            // The keypads type "," as the decimal mark, so the app reads and writes its numbers
            // with it, whatever the phone's culture.
            CultureInfo culture = (CultureInfo)CultureInfo.CurrentCulture.Clone();
            culture.NumberFormat.NumberDecimalSeparator = ",";
            culture.NumberFormat.NumberGroupSeparator = " ";
            CultureInfo.CurrentCulture = CultureInfo.DefaultThreadCurrentCulture = culture;

            MainPage = new StartPage();
        }
    }
}

/*
 * Launcher activity that sets up Xamarin.Forms and the mobile ads SDK with the app's id, then
 * hands Android the shared App so its pages are shown.
 */
using Android.App;
using Android.Gms.Ads;
using Android.OS;
using LordsMobile_calk.AdMob;

namespace LordsMobile_calk.Droid
{
    [Activity(Label = "LordsMobile_calk", MainLauncher = true)]
    public class MainActivity : global::Xamarin.Forms.Platform.Android.FormsAppCompatActivity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            global::Xamarin.Forms.Forms.Init(this, savedInstanceState);
            MobileAds.Initialize(ApplicationContext, AppConstants.AppId);
            LoadApplication(new App());
        }
    }
}

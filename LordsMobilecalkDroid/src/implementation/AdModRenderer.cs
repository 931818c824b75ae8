/*
 * Shows the shared AdMobConrol element on Android as a smart-banner AdView, built once with the
 * element's ad unit id and sized by screen height.
 */
using Xamarin.Forms.Platform.Android;
using LordsMobile_calk.AdMob;
using Android.Gms.Ads;
using LordsMobile_calk.Droid.implementation;
[assembly: Xamarin.Forms.ExportRenderer(typeof(AdMobConrol), typeof(AdModRenderer))]
namespace LordsMobile_calk.Droid.implementation
{
    public class AdModRenderer : ViewRenderer<AdMobConrol, AdView>
    {
        public AdModRenderer(Android.Content.Context context) : base(context)
        {

        }

        /// <summary>
        /// Screen height in dp picks the banner height: up to 400 gives 40, up to 720 gives 62,
        /// else 102; 1920 px at density 3 is 640 dp, so 62.
        /// </summary>
        int GetSmartBannerDpHeight()
        {
            var metrics = Resources.DisplayMetrics;
            var dpHeight = metrics.HeightPixels / metrics.Density;

            if (dpHeight <= 400)
            {
                return 40;
            }
            if (dpHeight <= 720)
            {
                return 62;
            }

            return 102;
        }

        protected override void OnElementChanged(ElementChangedEventArgs<AdMobConrol> e)
        {
            base.OnElementChanged(e);

            // Control stays null until SetNativeControl, so the view is built and its ad requested
            // once.
            if (Control == null)
            {


                var bannerAdView = new AdView(Context)
                {
                    AdSize = AdSize.SmartBanner,
                    AdUnitId = Element.AdUnitId,
                };



                var requestbuilder = new AdRequest.Builder();

                bannerAdView.LoadAd(requestbuilder.Build());

                Element.HeightRequest = GetSmartBannerDpHeight();
                SetNativeControl(bannerAdView);
            }
        }
    }
}

/*
 * Android side of IAdMobInterstitialAds, registered through Xamarin.Forms' DependencyService.
 * Display creates an interstitial for the given unit id, attaches a listener that shows it once it
 * has loaded, starts the load and returns a task. The task completes with the ad's IsLoaded value
 * when the ad is closed or fails to load, whichever comes first.
 */
using System;
using System.Threading.Tasks;
using Android.Gms.Ads;
using LordsMobile_calk.AdMob;
using LordsMobile_calk.Droid.implementation;
using Xamarin.Forms;

[assembly: Xamarin.Forms.Dependency(typeof(InterstitialAdsImplementation))]
namespace LordsMobile_calk.Droid.implementation
{
    public class InterstitialAdsImplementation : IAdMobInterstitialAds
    {
        [Obsolete]
        public Task Display(string adId)
        {
            var displayTask = new TaskCompletionSource<bool>();

            var interstitialAd = new InterstitialAd(Forms.Context)
            {
                AdUnitId = adId,
            };

            var adInterstitialListener =
                new AdInterstitialListener(interstitialAd)
                {
                    AdClosed = () =>
                    {
                        // Both callbacks capture the same displayTask variable; setting it to null
                        // afterwards lets only the first event complete the task.
                        if (displayTask != null)
                        {
                            displayTask.TrySetResult(interstitialAd.IsLoaded);
                            displayTask = null;
                        }
                    },
                    AdFailed = () =>
                    {
                        if (displayTask != null)
                        {
                            displayTask.TrySetResult(interstitialAd.IsLoaded);
                            displayTask = null;
                        }
                    }
                };


            var requestbuilder = new AdRequest.Builder();
            interstitialAd.AdListener = adInterstitialListener;
            interstitialAd.LoadAd(requestbuilder.Build());

            return displayTask.Task;

        }

    }
}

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
        public System.Threading.Tasks.Task Display(string adId)
        {
            var displayTask = new TaskCompletionSource<bool>();

            var AdIntersitial = new InterstitialAd(Forms.Context)
            {
                AdUnitId = adId,
            };

            var velocitizeAdInterstitialListener =
                new AdInterstitialListener(AdIntersitial)
                {
                    AdClosed = () =>
                    {
                        if (displayTask != null)
                        {
                            displayTask.TrySetResult(AdIntersitial.IsLoaded);
                            displayTask = null;
                        }
                    },
                    AdFailed = () =>
                    {
                        if (displayTask != null)
                        {
                            displayTask.TrySetResult(AdIntersitial.IsLoaded);
                            displayTask = null;
                        }
                    }
                };


            var requestbuilder = new AdRequest.Builder();
            AdIntersitial.AdListener = velocitizeAdInterstitialListener;
            AdIntersitial.LoadAd(requestbuilder.Build());

            return Task.WhenAll(new Task[] { displayTask.Task });

        }

    }
}

// Stand-in for Google's mobile ads (Android.Gms.Ads). There is no ad network here, so every load
// fails: an interstitial calls its listener's OnAdFailedToLoad, and a banner shows as a line
// saying that no ad was loaded, with its unit id.
using System;

namespace Android.Gms.Ads
{
    public static class MobileAds
    {
        public static void Initialize(Android.Content.Context context, string appId)
        {
        }
    }

    public class AdRequest
    {
        public const int ErrorCodeNoFill = 3;

        public class Builder
        {
            public AdRequest Build()
            {
                return new AdRequest();
            }
        }
    }

    public class AdSize
    {
        // full width, height by the screen
        public static readonly AdSize SmartBanner = new AdSize(-1, -2);

        public AdSize(int width, int height)
        {
        }
    }

    public class AdListener
    {
        public virtual void OnAdLoaded() { }
        public virtual void OnAdClicked() { }
        public virtual void OnAdClosed() { }
        public virtual void OnAdFailedToLoad(int errorCode) { }
    }

    public class AdView
    {
        public AdView(Android.Content.Context context) { }

        public AdSize AdSize { get; set; }
        public string AdUnitId { get; set; }

        public void LoadAd(AdRequest request)
        {
        }

        public override string ToString()
        {
            return "[banner: no ad loaded, unit " + AdUnitId + "]";
        }
    }

    public class InterstitialAd
    {
        public InterstitialAd(Android.Content.Context context) { }

        public string AdUnitId { get; set; }
        public AdListener AdListener { get; set; }
        public bool IsLoaded { get; private set; }

        public void LoadAd(AdRequest request)
        {
            Console.WriteLine("(interstitial ad " + AdUnitId + " requested: no ad loaded)");
            Android.OS.Looper.Post(() => AdListener?.OnAdFailedToLoad(AdRequest.ErrorCodeNoFill));
        }

        public void Show()
        {
        }
    }
}

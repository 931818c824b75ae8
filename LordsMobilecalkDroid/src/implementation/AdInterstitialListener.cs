/*
 * Ad listener for one interstitial: it shows the ad as soon as it has loaded and passes close and
 * load-failure events on to the AdClosed and AdFailed callbacks, which the caller sets. A click
 * shows the ad again if it is loaded, then reports a close.
 */
using Android.Gms.Ads;
using System;

namespace LordsMobile_calk.Droid.implementation
{
    public class AdInterstitialListener : AdListener
    {
        private readonly InterstitialAd _interstitialAd;

        public AdInterstitialListener(InterstitialAd interstitialAd)
        {
            _interstitialAd = interstitialAd;
        }

        public Action AdLoaded { get; set; }

        public Action AdClosed { get; set; }

        public Action AdFailed { get; set; }

        public override void OnAdLoaded()
        {
            base.OnAdLoaded();
            _interstitialAd.Show();
        }

        public override void OnAdClicked()
        {
            base.OnAdClicked();
            if (_interstitialAd.IsLoaded)
            {
                _interstitialAd.Show();
            }

            AdClosed.Invoke();
        }

        public override void OnAdClosed()
        {
            base.OnAdClosed();
            AdClosed?.Invoke();
        }

        public override void OnAdFailedToLoad(int errorCode)
        {
            base.OnAdFailedToLoad(errorCode);
            AdFailed?.Invoke();
        }
    }
}

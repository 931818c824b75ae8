/*
 * Shows an interstitial ad for a given ID as an awaitable Task.
 */
using System.Threading.Tasks;

namespace LordsMobile_calk.AdMob
{
    public interface IAdMobInterstitialAds
    {
        Task Display(string adId);
   }
}

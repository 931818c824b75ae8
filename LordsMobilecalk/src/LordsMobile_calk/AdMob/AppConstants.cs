/*
 * Supplies AdMob identifiers as static read-only properties: one app ID plus one ad-unit ID per
 * screen or banner slot. Each getter switches on Device.RuntimePlatform on every read, with an
 * Android case and a default case. In the shown code both cases return the same string, so every
 * platform gets identical IDs. Nothing is cached or shared, so the properties can be read in any
 * order.
 */
using Xamarin.Forms;

namespace LordsMobile_calk.AdMob
{
    /// <summary>
    /// The class is not static, but every member is, so callers read AppConstants.AppId and the
    /// rest without creating an instance.
    /// </summary>
    public class AppConstants
    {
        /// <summary>
        /// The app-level ID, as opposed to the ad-unit IDs below. RuntimePlatform is a string, so
        /// each case matches it against the Device.Android string constant.
        /// </summary>
        public static string AppId
        {
            get
            {
                switch (Device.RuntimePlatform)
                {
                    case Device.Android:
                        return "YOUR_ADMOB_APP_ID";
                    default:
                        return "YOUR_ADMOB_APP_ID";
                }
            }
        }

        /// <summary>
        /// The ad-unit ID for the general banner, kept apart from the per-section banners further
        /// down.
        /// </summary>
        public static string BannerUsualId
        {
            get
            {
                switch (Device.RuntimePlatform)
                {
                    case Device.Android:
                        return "YOUR_ADMOB_BANNER_USUAL_ID";
                    default:
                        return "YOUR_ADMOB_BANNER_USUAL_ID";
                }
            }
        }

        /// <summary>
        /// The only ad-unit ID here whose name does not call it a banner.
        /// IAdMobInterstitialAds.Display takes a string ad ID of this kind.
        /// </summary>
        public static string AdMob_TransitionPageId
        {
            get
            {
                switch (Device.RuntimePlatform)
                {
                    case Device.Android:
                        return "YOUR_ADMOB_TRANSITION_PAGE_ID";
                    default:
                        return "YOUR_ADMOB_TRANSITION_PAGE_ID";
                }
            }
        }

        /// <summary>
        /// The Accelerate, Pacts, Arm, DescriptionApp and Research banner names reuse the section
        /// words of the Button_Text_ entries in TextsPage_DescriptionCalculator.
        /// </summary>
        public static string AdMob_bannerAccelerateID
        {
            get
            {
                switch (Device.RuntimePlatform)
                {
                    case Device.Android:
                        return "YOUR_ADMOB_BANNER_ACCELERATE_ID";
                    default:
                        return "YOUR_ADMOB_BANNER_ACCELERATE_ID";
                }
            }
        }

        public static string AdMob_bannerPactsID
        {
            get
            {
                switch (Device.RuntimePlatform)
                {
                    case Device.Android:
                        return "YOUR_ADMOB_BANNER_PACTS_ID";
                    default:
                        return "YOUR_ADMOB_BANNER_PACTS_ID";
                }
            }
        }

        public static string AdMob_bannerArmID
        {
            get
            {
                switch (Device.RuntimePlatform)
                {
                    case Device.Android:
                        return "YOUR_ADMOB_BANNER_ARM_ID";
                    default:
                        return "YOUR_ADMOB_BANNER_ARM_ID";
                }
            }
        }

        public static string AdMob_bannerDescriptionAppID
        {
            get
            {
                switch (Device.RuntimePlatform)
                {
                    case Device.Android:
                        return "YOUR_ADMOB_BANNER_DESCRIPTION_APP_ID";
                    default:
                        return "YOUR_ADMOB_BANNER_DESCRIPTION_APP_ID";
                }
            }
        }

        public static string AdMob_bannerResearchID
        {
            get
            {
                switch (Device.RuntimePlatform)
                {
                    case Device.Android:
                        return "YOUR_ADMOB_BANNER_RESEARCH_ID";
                    default:
                        return "YOUR_ADMOB_BANNER_RESEARCH_ID";
                }
            }
        }
    }
}

/*
 * Logs an AdClick event on top of the shared context. Its ad_type is rewarded_video for a rewarded
 * placement and interstitial for any other placement.
 */
using CalsaLio.Ads.API.Data;
using CalsaLio.API;
using CalsaLio.Strange;

namespace CalsaLio.Analytics.Commands {
    public class AdClickAnalyticsCommand : AnalyticsCommand {
        [Inject] private AdShowData showData;

        public override void Execute() {
            string adType = showData.placement.IsRewarded() ? AnalyticsCategory.Advertisement.AdType.REWARDED_VIDEO : AnalyticsCategory.Advertisement.AdType.INTERSTITIAL;

            analytics.LogEvent(Event(AnalyticsCategory.Advertisement.AD_CLICK)
                    .Parameter("ad_type", adType),
                AnalyticsServiceType.Everything);
        }
    }
}

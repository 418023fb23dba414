/*
 * Logs two events for one banner display: an ad_displayed event under monetization and banner
 * carrying the provider and a value of 1, and a generic AdImpression tagged banner.
 */
using CalsaLio.Ads.API.Data;

namespace CalsaLio.Analytics.Commands {
    public class BannerAdShowAnalyticsCommand : AnalyticsCommand {
        [Inject] private AdShowData adShowData;

        public override void Execute() {
            analytics.LogEvent(Event(AnalyticsCategory.Monetization.Banner.AD_DISPLAYED)
                    .ST1(AnalyticsCategory.MONETIZATION)
                    .ST2(AnalyticsCategory.Monetization.BANNER)
                    .ST3(adShowData.provider)
                    .Value(1),
                API.AnalyticsServiceType.Everything);
            
            // These literals equal Advertisement.AD_IMPRESSION and AdType.BANNER.
            analytics.LogEvent(Event("AdImpression")
                    .Parameter("ad_type", "banner"),
                API.AnalyticsServiceType.Everything);
        }
    }
}

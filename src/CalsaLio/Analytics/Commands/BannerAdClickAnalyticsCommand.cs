/*
 * Logs two events for one banner click: an ad_clicked event under monetization and banner carrying
 * the provider and a value of 1, and a generic AdClick tagged banner.
 */
using CalsaLio.Ads.API.Data;

namespace CalsaLio.Analytics.Commands {
    public class BannerAdClickAnalyticsCommand : AnalyticsCommand {
        [Inject] private AdShowData adShowData;

        public override void Execute() {
            analytics.LogEvent(Event(AnalyticsCategory.Monetization.Banner.AD_CLICKED)
                    .ST1(AnalyticsCategory.MONETIZATION)
                    .ST2(AnalyticsCategory.Monetization.BANNER)
                    .ST3(adShowData.provider)
                    .Value(1),
                API.AnalyticsServiceType.Everything);

            // These literals equal Advertisement.AD_CLICK and AdType.BANNER.
            analytics.LogEvent(Event("AdClick")
                    .Parameter("ad_type", "banner"),
                API.AnalyticsServiceType.Everything);
        }
    }
}

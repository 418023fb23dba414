/*
 * Logs a video-started event with MONETIZATION as ST1, the placement's label as ST2 and the
 * provider as ST3, plus a rewarded flag and a value of 1.
 */
using CalsaLio.Ads.API.Data;
using CalsaLio.Ads.API.Models;
using CalsaLio.Analytics.Extensions;
using CalsaLio.API;
using CalsaLio.Strange;

namespace CalsaLio.Analytics.Commands {
    public class AdShowAnalyticsCommand : AnalyticsCommand {
        [Inject] private AdShowData showData;
        [Inject] private IAdsEnabledModel adsEnabledModel;

        public override void Execute() {
            // Placements with ads disabled log nothing, the same gate the ad-complete command
            // applies.
            if (!adsEnabledModel.IsAdEnabled(showData.placement)){
                return;
            }

            analytics.LogEvent(Event(AnalyticsCategory.Monetization.VIDEO_STARTED)
                    .ST1(AnalyticsCategory.MONETIZATION)
                    .ST2(showData.placement.ToAnalytics())
                    .ST3(showData.provider)
                    .Parameter(AnalyticsCategory.Monetization.Params.REWARDED, showData.placement.IsRewarded())
                    .Value(1),
                AnalyticsServiceType.Everything);
        }
    }
}

/*
 * Logs analytics when an ad video ends, but only for placements whose ads are enabled. A finished
 * or skipped result logs a video-finished event and then an AdImpression event. A skip also logs a
 * video-skipped event after those two, and any other result logs nothing.
 */
using CalsaLio.Ads.API.Data;
using CalsaLio.Ads.API.Models;
using CalsaLio.Analytics.Extensions;
using CalsaLio.API;
using CalsaLio.Economy.Bonuses.Currency;
using CalsaLio.Strange;

namespace CalsaLio.Analytics.Commands {
    public class AdCompleteAnalyticsCommand : AnalyticsCommand {
        [Inject] private AdResultData resultData;
        [Inject] private IAdsEnabledModel adsEnabledModel;
        [Inject] private ICurrencyBonusModel currencyBonusModel;

        public override void Execute() {
            if (!adsEnabledModel.IsAdEnabled(resultData.placement)) {
                return;
            }

            if (resultData.result == AdResult.Finished || resultData.result == AdResult.Skipped) {
                LogVideoFinishEvent();
                LogAdImpressionEvent();
                if (resultData.result == AdResult.Skipped) {
                    LogVideoEvent(AnalyticsCategory.Monetization.VIDEO_SKIPPED, 1);
                }
            }
        }

        /// <summary>
        /// The value is 1, except on the Currency placement. There it is the amount the currency
        /// bonus model reports as collectable, so the event records the size of the reward.
        /// </summary>
        private void LogVideoFinishEvent() {
            int value = 1;
            if (resultData.placement == AdPlacement.Currency) {
                value = currencyBonusModel.AmountToCollect;
            }

            LogVideoEvent(AnalyticsCategory.Monetization.VIDEO_FINISHED, value);
        }

        private void LogVideoEvent(string eventName, int value) {
            analytics.LogEvent(Event(eventName)
                    .ST1(AnalyticsCategory.MONETIZATION)
                    .ST2(resultData.placement.ToAnalytics())
                    .ST3(resultData.provider)
                    .Parameter(AnalyticsCategory.Monetization.Params.REWARDED, resultData.placement.IsRewarded())
                    .Value(value),
                AnalyticsServiceType.Everything);
        }
        
        private void LogAdImpressionEvent() {
            // These literals equal the AdType constants, so impressions use the same ad_type
            // labels as the click command.
            string adType = resultData.placement.IsRewarded() ? "rewarded_video" : "interstitial";

            analytics.LogEvent(Event(AnalyticsCategory.Advertisement.AD_IMPRESSION)
                    .Parameter("ad_type", adType),
                AnalyticsServiceType.Everything);
        }
    }
}

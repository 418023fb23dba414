/*
 * Logs analytics when a video for an ad-unlocked customization item starts or completes. Init
 * subscribes two handlers, one per signal, and each passes a fixed event name to LogAdItemEvent.
 * That method reads the item's watched and required ad counts from the ad items model and sends
 * them, tagged bonus/custom, with the item id.
 */
using CalsaLio.Analytics.Extensions;
using CalsaLio.Economy.AdItems.API;
using CalsaLio.Economy.AdItems.Signals;
using JetBrains.Annotations;

namespace CalsaLio.Analytics.Models
{
    [UsedImplicitly]
    public class AdItemsAnalyticsModel
    {
        [Inject] private IAnalyticsService analytics;
        [Inject] private AnalyticsEventFactory factory;

        [Inject]
        private IAdItemsModel adItemsModel;

        [Inject]
        private OnAdItemVideoStartedSignal onAdItemVideoStartedSignal;

        [Inject]
        private OnAdItemVideoCompletedSignal onAdItemVideoCompletedSignal;

        /// <summary>
        /// Nothing is logged until this runs, since the handlers are attached only here.
        /// </summary>
        public void Init()
        {
            onAdItemVideoStartedSignal.AddListener(LogAdItemVideoStarted);
            onAdItemVideoCompletedSignal.AddListener(LogAdItemVideoCompleted);
        }

        private void LogAdItemVideoCompleted(API.CustomizationID customizationID)
        {
            LogAdItemEvent(customizationID, "preset_ad_finished");
        }

        private void LogAdItemVideoStarted(API.CustomizationID customizationID)
        {
            LogAdItemEvent(customizationID, "preset_ad_clicked");
        }

        private void LogAdItemEvent(API.CustomizationID customizationID, string eventName)
        {
            // Both counts are read at the moment the signal fires, so whether a just-finished
            // video is already included depends on whether the ad items model updated before this
            // listener ran.
            var adsToWatchCount = adItemsModel.GetAdsToWatchCount(customizationID);
            var watchedAdsCount = adItemsModel.GetWatchedAdsCount(customizationID);

            analytics.LogEvent(factory.CreateEvent(eventName)
                .ST1("bonus")
                .ST2("custom")
                    .Parameter("preset_videos_completed", watchedAdsCount)
                    .Parameter("preset_videos_to_complete", adsToWatchCount)
                    .Parameter("item_to_unlock_id", customizationID.ToAnalytics()));
        }
    }
}

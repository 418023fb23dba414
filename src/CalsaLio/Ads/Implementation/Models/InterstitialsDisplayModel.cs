/*
 * Decides whether an interstitial may play now by comparing session statistics with config
 * thresholds, and runs a follow-up action once the ad is done or skipped. The first ad ever uses
 * the first-ad thresholds and later ads use the next-ads thresholds. Both the elapsed time and the
 * deaths-and-levels since the last ad must pass.
 */
using CalsaLio.Ads.API.Data;
using CalsaLio.Ads.API.Models;
using CalsaLio.Ads.Implementation.Configs;
using CalsaLio.Config;
using CalsaLio.Statistics.API;
using CalsaLio.Utils.Extensions;
using JetBrains.Annotations;
using UnityEngine;
using UnityEngine.Events;

namespace CalsaLio.Ads.Implementation.Models
{
    [UsedImplicitly]
    public class InterstitialsDisplayModel
    {
        [Inject] protected IFullscreenAdsModel fullscreenAds;
        [Inject] protected IConfigService configService;
        [Inject] protected ISessionStatistics sessionStatistics;
        [Inject] protected ILifetimeStatistics lifetimeStatistics;

        /// <summary>
        /// Fetched from the config service on every access.
        /// </summary>
        private InterstitialAdsConfig Config => configService.GetConfig<InterstitialAdsConfig>();

        public bool TryShowAd(AdPlacement placement, UnityAction nextAction = null)
        {
            void OnComplete(AdResultData data)
            {
                nextAction.Dispatch();
            }

            // Subscribed before the show request, so a completion dispatched during TryShowAd
            // still runs nextAction.
            fullscreenAds.OnAdComplete.OnceListener += OnComplete;

            // Pacing is checked first, so the provider is asked only when the thresholds allow a
            // show.
            if (ShouldShowAd() && fullscreenAds.TryShowAd(placement))
            {
                return true;
            }
            
            // On refusal the listener is removed and nextAction runs at once, so the caller
            // continues whether or not an ad plays.
            fullscreenAds.OnAdComplete.OnceListener -= OnComplete;
            nextAction.Dispatch();
            return false;
        }

        private bool ShouldShowAd()
        {
            var isFirstAd = lifetimeStatistics.AdsDisplayedCount == 0;
            var param = isFirstAd ? Config.FirstAdShowParameters : Config.NextAdsShowParameters; 
            return ShouldShowAd(param);
        }
        
        private bool ShouldShowAd(InterstitialShowParameters showParameters)
        {
            var secondsFromLastAdViewed = GetSecondsFromLastAdViewed();
            // Time must strictly exceed its threshold, but the count only has to reach its
            // threshold. With 60 and 3, that means more than 60 s and at least 3 deaths-and-levels
            // since the last ad.
            var isShowTimeReached = secondsFromLastAdViewed > showParameters.TimeBeforeAdShown;

            var deathsFromLastAdViewed = GetDeathsFromLastAdViewed();
            var isDeathsOverlimit = deathsFromLastAdViewed >= showParameters.DeathsAndLevelsBeforeAdShown;
            
            return isShowTimeReached && isDeathsOverlimit;
        }

        private float GetSecondsFromLastAdViewed()
        {
            // With AllAdsResetCounter on, the last ad of any type restarts the wait; otherwise
            // only the last interstitial does.
            var lastAdTime = Config.AllAdsResetCounter
                ? sessionStatistics.AdsTimeStatistics.LastAdTime
                : sessionStatistics.AdsTimeStatistics.LastInterstitialAdTime;

            // Measured on unscaled time, so a timeScale pause does not stop the clock; the stored
            // ad time has to be on the same clock.
            return Time.unscaledTime - lastAdTime;
        }

        private int GetDeathsFromLastAdViewed()
        {
            var lastAdCount = Config.AllAdsResetCounter
                ? sessionStatistics.AdsDeathsAndLevelsStatistics.LastAdDeathsAndLevelsCount
                : sessionStatistics.AdsDeathsAndLevelsStatistics.LastInterstitialCount;

            return sessionStatistics.DeathsAndLevelsCount - lastAdCount;
        }
    }
}

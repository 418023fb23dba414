/*
 * Builds a comma-separated list of rewarded ad placement names for analytics and caches it. Init
 * subscribes to ads-status changes and remove-ads config changes, and both of them rebuild the
 * string. If neither has fired yet, the getter builds the string on first read. While ads are
 * enabled every rewarded placement is listed; otherwise placements flagged in either remove-ads
 * mask are dropped. The finalizer detaches both handlers.
 */
using System.Linq;
using CalsaLio.Ads.API.Models;
using CalsaLio.Ads.API.Data;
using CalsaLio.Ads.Configs;
using CalsaLio.Config;
using CalsaLio.Utils.Extensions;
using JetBrains.Annotations;

namespace CalsaLio.Analytics.Models
{
    /// <summary>
    /// Keeping tracking of ad status change and generating ad placements for analytics
    /// </summary>
    [UsedImplicitly]
    public class AdsEnabledAnalyticsModel
    {
        [Inject] private IAdsEnabledModel adsEnabledModel;
        [Inject] private IConfigService configService;
        private RemoveAdsConfig config;

        /// <summary>
        /// List of currently(!) available rewarded ads, needed for analytics
        /// </summary>
        private string rewardedAdsString;

        public string RewardAdsStringForAnalytics
        {
            get
            {
                // Only null counts as "not built", so an empty list (no placements qualify) stays
                // cached as an empty string.
                if (rewardedAdsString == null)
                {
                    GenerateRewardedAdsString(adsEnabledModel.AreAdsEnabled);
                }

                return rewardedAdsString;
            }
        }

        private void GenerateRewardedAdsString(bool newAdsStatus)
        {
            rewardedAdsString = GenerateString(newAdsStatus);
        }

        /// <summary>
        /// The new config is ignored here; the rebuild reads the stored config, which is the same
        /// object the event is attached to.
        /// </summary>
        private void OnChanged(AbstractConfig newConfig)
        {
            GenerateRewardedAdsString(adsEnabledModel.AreAdsEnabled);
        }

        private string GenerateString(bool adsStatus)
        {
            var allPlacements = ((AdPlacement[]) AdPlacement.GetValues(typeof(AdPlacement)));
            // With ads disabled the filter calls CanRewardedBeShown, which reads config, so Init
            // must have run before the string is built in that state.
            var rewardedPlacements = adsStatus ? allPlacements.Where(x=>x.IsRewarded()) : allPlacements.Where(x=>x.IsRewarded() && CanRewardedBeShown(x));
            // The "G" format writes each enum member's name, so two qualifying placements A and B
            // give "A,B".
            return string.Join(",", rewardedPlacements.Select(placement => placement.ToString("G")).ToArray());
        }

        /// <summary>
        /// A placement is kept only if its rewarded mask is in neither the free-with-remove-ads
        /// mask nor the hidden-after-remove-ads mask.
        /// </summary>
        private bool CanRewardedBeShown(AdPlacement placement)
        {
            return !config.FreePlacementsWithRemoveAdsMask.EnumHasFlag(placement.GetRewardedAdsMask()) 
                && !config.PlacementsHiddenAfterRemoveAds.EnumHasFlag(placement.GetRewardedAdsMask());
        }

        public void Init()
        {
            adsEnabledModel.adsStatusChangedEvent+= GenerateRewardedAdsString;
            config = configService.GetConfig<RemoveAdsConfig>();
            config.OnChanged += OnChanged;
        }

        /// <summary>
        /// Runs only when the garbage collector finalizes the instance, not at a fixed point in the
        /// app's lifetime.
        /// </summary>
        ~AdsEnabledAnalyticsModel()
        {
            adsEnabledModel.adsStatusChangedEvent -= GenerateRewardedAdsString;
            if(config != null)
                config.OnChanged -= OnChanged;
        }
    }
}

/*
 * Gates ads behind a persisted remove-ads flag and forwards other calls to the fullscreen and
 * banner models passed to Init. With ads off, interstitials and rewarded placements in the
 * config's free mask report ready. Showing them dispatches a show signal and a Finished completion
 * at once, so callers proceed as if the ad had played. Init must run before any call that reads
 * the config or the inner models. Setting the flag saves it and raises adsStatusChangedEvent.
 */
using CalsaLio.Ads.API.Data;
using CalsaLio.Ads.API.Models;
using CalsaLio.Ads.API.Signals;
using CalsaLio.Ads.Configs;
using CalsaLio.Utils.Extensions;
using CalsaLio.Utils.PlayerPrefs;
using JetBrains.Annotations;
using strange.extensions.injector.api;
using UnityEngine;
using UnityEngine.Events;

namespace CalsaLio.Ads.Implementation.Models
{
    [UsedImplicitly]
    public class AdsEnabledModel : IAdsEnabledModel
    {
        private IFullscreenAdsModel fullscreenAdsModel;
        private IBannerAdsModel bannerAdsModel;
        
        private const string KEY_BASE = "CalsaLio.Ads.";
        /// <summary>
        /// Persisted through BoolPP under this key with default true, so ads stay on until removed;
        /// despite the key name it also gates banners and free rewarded placements.
        /// </summary>
        private readonly BoolPP areAdsEnabled = new BoolPP(KEY_BASE + "isInterstitalAdsEnabled", true);
        private RemoveAdsConfig removeAdsConfig;
        
        public event UnityAction<bool> adsStatusChangedEvent;

        [Inject]
        public OnAdCompleteSignal OnAdComplete { get; private set; }
        
        [Inject] 
        private OnAdShowSignal OnAdShow;
        [Inject]
        private CalsaLio.Config.IConfigService config;

        public bool AreAdsEnabled
        {
            get => areAdsEnabled;
            private set
            {
                areAdsEnabled.Value = value;
                // Raised after the value is stored, carrying the new value read back.
                adsStatusChangedEvent.Dispatch(AreAdsEnabled);
            }
        }

        /// <summary>
        /// True only when ads are removed and the placement's rewarded mask bit is in the free
        /// mask; with ads on it is always false.
        /// </summary>
        private bool IsPlacementIncludedInRemoveAdsMode(AdPlacement placement)
        {
            return !AreAdsEnabled && removeAdsConfig.FreePlacementsWithRemoveAdsMask.EnumHasFlag(placement.GetRewardedAdsMask());
        }
        
        /// <summary>
        /// A placement is hidden only when ads are removed, it is rewarded and its bit is in
        /// PlacementsHiddenAfterRemoveAds; in every other case this returns true.
        /// </summary>
        public bool ShouldShowRewardedPlacement(AdPlacement placement)
        {
            bool shouldShow = true;
            if (!AreAdsEnabled && placement.IsRewarded())
            {
                shouldShow = !removeAdsConfig.PlacementsHiddenAfterRemoveAds.EnumHasFlag(placement.GetRewardedAdsMask());
            }

            return shouldShow;
        }

        /// <summary>
        /// removeAdsConfig stays null until this runs, and the remove-ads checks read it whenever
        /// ads are off.
        /// </summary>
        public void Init(IFullscreenAdsModel fullscreenAdsModel, IBannerAdsModel bannerAdsModel)
        {
            removeAdsConfig = config.GetConfig<RemoveAdsConfig>();
            this.bannerAdsModel = bannerAdsModel;
            this.fullscreenAdsModel = fullscreenAdsModel;
        }

        public void EnableAds(bool isEnabled)
        {
            // Destroy before clearing the flag, because DestroyBanner does nothing once
            // AreAdsEnabled is false.
            if (!isEnabled)
            {
                DestroyBanner();
            }
            AreAdsEnabled = isEnabled;
            Debug.Log("[RemoveAdsModel] IsInterstitalAdsEnabled: " + AreAdsEnabled);
        }

        public bool IsAdEnabled(AdPlacement adPlacement)
        {
            // Interstitials need ads on; rewarded placements are enabled unless ads are removed
            // and they are in the free mask; a placement that is neither gets false. Example: ads
            // removed and rewarded bit in the free mask gives false, so TryShowAd completes it
            // without a provider.
            return (adPlacement.IsInterstitial() && AreAdsEnabled) || (adPlacement.IsRewarded() && !IsPlacementIncludedInRemoveAdsMode(adPlacement));
        }

        public bool TryShowAd(AdPlacement adPlacement)
        {
            if (IsAdEnabled(adPlacement))
            {
                return fullscreenAdsModel.TryShowAd(adPlacement);
            }
            // A disabled ad still counts as shown and finished, so completion listeners run and
            // the call returns true.
            CompleteDisabledAd(adPlacement);
            return true;
        }

        private void CompleteDisabledAd(AdPlacement adPlacement)
        {
            var provider = GetProviderId();
            OnAdShow.Dispatch(new AdShowData(adPlacement, provider));
            OnAdComplete.Dispatch(new AdResultData(adPlacement, AdResult.Finished, provider));
        }

        public bool IsAdReady(AdPlacement placement)
        {
            // Mirrors IsAdEnabled, so placements that are disabled never wait on provider loading.
            if (placement.IsInterstitial() && !AreAdsEnabled)
            {
                return true;
            }

            if (placement.IsRewarded() && IsPlacementIncludedInRemoveAdsMode(placement))
            {
                return true;
            }
            return fullscreenAdsModel.IsAdReady(placement);
        }

        public void SetConsent(bool consent)
        {
            fullscreenAdsModel.SetConsent(consent);
            bannerAdsModel.SetConsent(consent);
        }

        /// <summary>
        /// With ads removed, these report no banner and a height of 0, whatever the banner model
        /// holds.
        /// </summary>
        public bool IsBannerShown => AreAdsEnabled && bannerAdsModel.IsBannerShown;
        public float LastShownBannerHeight => AreAdsEnabled ? bannerAdsModel.LastShownBannerHeight : 0f;

        public void CreateBanner()
        {
            if (AreAdsEnabled)
            {
                bannerAdsModel.CreateBanner();
            }
        }

        public void DestroyBanner()
        {
            if (AreAdsEnabled)
            {
                bannerAdsModel.DestroyBanner();
            }
        }

        public string GetProviderId()
        {
            return fullscreenAdsModel.GetProviderId();
        }

        /// <summary>
        /// Detaches both inner models from their provider events; the banner model also destroys
        /// its banner.
        /// </summary>
        public void ResetCallbacks()
        {
            fullscreenAdsModel.ResetCallbacks();
            bannerAdsModel.ResetCallbacks();
        }
    }
}

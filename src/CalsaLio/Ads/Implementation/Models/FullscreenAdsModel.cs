/*
 * Wraps a fullscreen provider service for the app. The provider's completion and click events are
 * logged and dispatched again as signals. A show request the provider accepts dispatches a show
 * signal with the provider's ID. Handlers are subscribed in the constructor and removed in
 * ResetCallbacks, and readiness and consent calls are forwarded unchanged.
 */
using CalsaLio.Ads.API.Data;
using CalsaLio.Ads.API.Models;
using CalsaLio.Ads.API.Signals;
using CalsaLio.Ads.Implementation.Services;
using JetBrains.Annotations;
using UnityEngine;
using UnityEngine.Events;

namespace CalsaLio.Ads.Implementation.Models
{
    [UsedImplicitly]
    public class FullscreenAdsModel : IFullscreenAdsModel
    {
        private readonly IFullscreenAdsProviderService adsProviderService;

        public FullscreenAdsModel(IFullscreenAdsProviderService adsProviderService)
        {
            this.adsProviderService = adsProviderService;
            adsProviderService.OnAdComplete += AdCompleted;
            adsProviderService.OnAdClick += AdClicked;
        }
        
        /// <summary>
        /// Set by injection after the constructor has run, and the event handlers dispatch through
        /// these properties.
        /// </summary>
        [Inject]
        public OnAdShowSignal OnAdShow { get; private set; }
        
        [Inject]
        public OnAdCompleteSignal OnAdComplete { get; private set; }

        [Inject]
        public OnAdClickSignal OnAdClick { get; private set; }

        private void AdCompleted(AdResultData adResultData)
        {
            Debug.LogFormat("[Ads] Ad complete: {0} from: {1}.", adResultData.placement, adResultData.provider);
            OnAdComplete.Dispatch(adResultData);
        }

        private void AdClicked(AdShowData adShowData)
        {
            Debug.LogFormat("[Ads] Ad clicked: {0} from: {1}.", adShowData.placement, adShowData.provider);
            OnAdClick.Dispatch(adShowData);
        }

        public void SetConsent(bool consent)
        {
            adsProviderService.SetConsent(consent);
        }

        public bool IsAdReady(AdPlacement placement)
        {
            return adsProviderService.IsAdReady(placement);
        }

        public bool TryShowAd(AdPlacement placement)
        {
            // The show signal goes out only when the provider accepts the request; on false
            // nothing is dispatched and the caller handles the refusal.
            if (adsProviderService.TryShowAd(placement))
            {
                OnAdShow.Dispatch(new AdShowData(placement, adsProviderService.ProviderID));
                return true;
            }
            return false;
        }

        public string GetProviderId()
        {
            return adsProviderService.ProviderID;
        }

        /// <summary>
        /// After this, the provider's events no longer reach the signals.
        /// </summary>
        public void ResetCallbacks()
        {
            adsProviderService.OnAdComplete -= AdCompleted;
            adsProviderService.OnAdClick -= AdClicked;
        }
    }
}

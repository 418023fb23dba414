/*
 * Connects a banner provider service to app signals. The provider's show, click and hide events
 * update IsBannerShown and LastShownBannerHeight and are dispatched again as signals. Create and
 * destroy requests go back to the service for the fixed Banner placement. Handlers are subscribed
 * in the constructor and removed in ResetCallbacks.
 */
using CalsaLio.Ads.API.Data;
using CalsaLio.Ads.API.Models;
using CalsaLio.Ads.API.Signals;
using CalsaLio.Ads.Implementation.Services;
using CalsaLio.Utils;
using UnityEngine;

namespace CalsaLio.Ads.Implementation.Models
{
    public class BannerAdsModel : IBannerAdsModel
    {
        [Inject] private BannerShowSignal bannerShowSignal;
        [Inject] private BannerClickSignal bannerClickSignal;
        [Inject] private BannerHideSignal bannerHideSignal;

        private readonly IBannerAdsProviderService service;
        
        public BannerAdsModel(IBannerAdsProviderService adsProviderService)
        {
            service = adsProviderService;
            service.OnBannerShow += OnBannerShow;
            service.OnBannerClick += OnBannerClick;
            service.OnBannerHide += OnBannerHide;
        }

        public bool IsBannerShown { get; private set; }
        public float LastShownBannerHeight { get; private set; }

        private void OnBannerShow(float dpHeight)
        {
            IsBannerShown = true;
            // The provider reports height in dp; scaling it to pixels and adding the safe-area
            // bottom inset gives the screen y of the banner's top. For example, 50 dp at scale 3
            // with a 34 px inset gives 184.
            var pxHeight = dpHeight * DisplayUtils.DpToPxScaleFactor;
            var screenAreaY = Screen.safeArea.y + pxHeight;
            // This offset, not the raw banner height, is stored and dispatched, so listeners can
            // shift UI by it directly.
            LastShownBannerHeight = screenAreaY;
            bannerShowSignal.Dispatch(new AdShowData(AdPlacement.Banner, service.ProviderID), screenAreaY);
        }

        private void OnBannerClick()
        {
            bannerClickSignal.Dispatch(new AdShowData(AdPlacement.Banner, service.ProviderID));
        }

        private void OnBannerHide()
        {
            IsBannerShown = false;
            bannerHideSignal.Dispatch();
        }

        public void SetConsent(bool consent)
        {
            service.SetConsent(consent);
        }

        public void ResetCallbacks()
        {
            // The banner is destroyed before the handlers are removed; unlike DestroyBanner, this
            // neither clears IsBannerShown nor dispatches the hide signal.
            if (service != null)
            {
                service.DestroyBanner(AdPlacement.Banner);
                service.OnBannerHide -= OnBannerHide;
                service.OnBannerShow -= OnBannerShow;
                service.OnBannerClick -= OnBannerClick;
            }
        }

        public void CreateBanner()
        {
            service.CreateBanner(AdPlacement.Banner);
        }

        /// <summary>
        /// Clears the state and dispatches hide itself rather than waiting for the provider's hide
        /// event, so listeners react at once.
        /// </summary>
        public void DestroyBanner()
        {
            service.DestroyBanner(AdPlacement.Banner);
            IsBannerShown = false;
            bannerHideSignal.Dispatch();
        }
    }
}

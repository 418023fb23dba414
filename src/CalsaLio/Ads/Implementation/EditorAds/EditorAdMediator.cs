/*
 * Shows the editor ad overlay when an ad starts for the editor provider and hides it when any ad
 * completes. Listeners are added on register and removed on remove, and the view starts hidden.
 */
using CalsaLio.Ads.API.Data;
using CalsaLio.Ads.API.Signals;
using CalsaLio.Ads.Implementation.Services;
using CalsaLio.Strange;

namespace CalsaLio.Ads.Implementation.EditorAds
{
    public class EditorAdMediator : HMediator<EditorAdView>
    {        
        [Inject] private OnAdShowSignal onAdShowSignal;
        [Inject] private OnAdCompleteSignal onAdCompleteSignal;

        public override void OnRegister()
        {
            onAdShowSignal.AddListener(ShowAd);
            onAdCompleteSignal.AddListener(Hide);
            View.Hide();
        }

        private void ShowAd(AdShowData data)
        {
            // Show signals from other providers are ignored, so the overlay appears only for the
            // editor service.
            if (data.provider == EditorFullscreenAdsService.EDITOR_PROVIDER_ID)
            {
                View.Show(data.placement);
            }
        }

        /// <summary>
        /// Hides on every completion, whatever the provider, including the completion that its own
        /// buttons dispatch.
        /// </summary>
        private void Hide(AdResultData data)
        {
            View.Hide();
        }

        public override void OnRemove()
        {
            onAdShowSignal.RemoveListener(ShowAd);
            onAdCompleteSignal.RemoveListener(Hide);
        }
    }
}

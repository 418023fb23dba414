/*
 * Editor ad provider that reports every placement ready and accepts every show request. Completion
 * comes from the editor overlay buttons dispatching OnAdCompleteSignal with EDITOR_PROVIDER_ID.
 */
using CalsaLio.Ads.API.Data;
using UnityEngine.Events;

namespace CalsaLio.Ads.Implementation.Services
{
    public class EditorFullscreenAdsService : IFullscreenAdsProviderService
    {
        public event UnityAction<AdResultData> OnAdComplete;
        public event UnityAction<AdShowData> OnAdClick;
        
        public string ProviderID => EDITOR_PROVIDER_ID;
        /// <summary>
        /// EditorAdMediator matches this ID to show the overlay, and its buttons report it as the
        /// result's provider.
        /// </summary>
        public const string EDITOR_PROVIDER_ID = "editor";

        public void SetConsent(bool consent)
        {
        }

        public bool IsAdReady(AdPlacement placement)
        {
            return true;
        }

        public bool TryShowAd(AdPlacement placement)
        {
            return true;
        }
    }
}

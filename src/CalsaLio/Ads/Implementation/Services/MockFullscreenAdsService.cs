/*
 * Fullscreen provider that never has an ad: every placement reports not ready, every show request
 * is refused, and its events drop all handlers. With it, FullscreenAdsModel never dispatches a
 * show, and InterstitialsDisplayModel runs its next action at once.
 */
using CalsaLio.Ads.API.Data;
using JetBrains.Annotations;
using UnityEngine.Events;

namespace CalsaLio.Ads.Implementation.Services
{
    [UsedImplicitly]
    public class MockFullscreenAdsService : IFullscreenAdsProviderService
    {
        private const string PROVIDER_ID = "mockFullscreen";

        /// <summary>
        /// Empty accessors mean subscribing in FullscreenAdsModel's constructor stores nothing.
        /// </summary>
        public event UnityAction<AdResultData> OnAdComplete {
            add { }
            remove { }
        }

        public event UnityAction<AdShowData> OnAdClick {
            add { }
            remove { }
        }

        public string ProviderID => PROVIDER_ID;

        public void SetConsent(bool consent)
        {
        }

        public bool IsAdReady(AdPlacement placement)
        {
            return false;
        }

        public bool TryShowAd(AdPlacement placement)
        {
            return false;
        }
    }
}

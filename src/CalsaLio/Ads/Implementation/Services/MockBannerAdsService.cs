/*
 * Banner provider that does nothing: consent, create and destroy calls are empty, and its events
 * discard every handler. BannerAdsModel therefore never gets a show, click or hide from it and
 * changes state only through its own DestroyBanner.
 */
using CalsaLio.Ads.API.Data;
using JetBrains.Annotations;
using UnityEngine.Events;

namespace CalsaLio.Ads.Implementation.Services
{
    [UsedImplicitly]
    public class MockBannerAdsService : IBannerAdsProviderService
    {
        private const string PROVIDER_ID = "mockBanner";
        public string ProviderID => PROVIDER_ID;

        public void SetConsent(bool consent)
        {
        }

        /// <summary>
        /// Empty add and remove accessors drop subscribers, so no handler is stored or called.
        /// </summary>
        public event UnityAction<float> OnBannerShow {
            add { }
            remove { }
        }

        public event UnityAction OnBannerClick {
            add { }
            remove { }
        }

        public event UnityAction OnBannerHide {
            add { }
            remove { }
        }
		
        public void CreateBanner(AdPlacement placement)
        {
        }

        public void DestroyBanner(AdPlacement placement)
        {
        }
    }
}

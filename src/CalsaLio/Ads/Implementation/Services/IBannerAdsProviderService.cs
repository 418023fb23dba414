/*
 * Banner ad provider contract on top of IAdsProviderService: callers create and destroy a banner
 * per placement, then observe show (with a float), click and hide events.
 */
using CalsaLio.Ads.API.Data;
using UnityEngine.Events;

namespace CalsaLio.Ads.Implementation.Services
{
    public interface IBannerAdsProviderService : IAdsProviderService
    {
        event UnityAction<float> OnBannerShow;
        event UnityAction OnBannerClick;
        event UnityAction OnBannerHide;
        
        void CreateBanner(AdPlacement placement);
        void DestroyBanner(AdPlacement placement);
    }
}

/*
 * Fullscreen ad provider contract on top of IAdsProviderService: callers check readiness per
 * placement and attempt a show, then receive completion results and click data through events.
 */
using CalsaLio.Ads.API.Data;
using UnityEngine.Events;

namespace CalsaLio.Ads.Implementation.Services
{
    public interface IFullscreenAdsProviderService : IAdsProviderService
    {
        event UnityAction<AdResultData> OnAdComplete;
        event UnityAction<AdShowData> OnAdClick;
        
        bool IsAdReady(AdPlacement placement);
        bool TryShowAd(AdPlacement placement);
    }
}

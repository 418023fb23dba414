using CalsaLio.Ads.API.Data;
using CalsaLio.Ads.API.Signals;

namespace CalsaLio.Ads.API.Models
{
    /// <summary>
    /// Fullscreen (rewarded and interstitial) ads; OnAdComplete carries every result.
    /// </summary>
    public interface IFullscreenAdsModel
    {
        OnAdCompleteSignal OnAdComplete { get; }
        bool IsAdReady(AdPlacement placement);
        bool TryShowAd(AdPlacement placement);
        void SetConsent(bool consent);
        string GetProviderId();
        void ResetCallbacks();
    }
}

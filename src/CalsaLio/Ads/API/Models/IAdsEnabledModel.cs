using CalsaLio.Ads.API.Data;
using UnityEngine.Events;

namespace CalsaLio.Ads.API.Models
{
    /// <summary>
    /// Both ad models behind the paid ad-free mode; Init must run before any other member.
    /// </summary>
    public interface IAdsEnabledModel : IFullscreenAdsModel, IBannerAdsModel
    {
        bool AreAdsEnabled { get; }
        event UnityAction<bool> adsStatusChangedEvent;
        bool ShouldShowRewardedPlacement(AdPlacement placement);
        void Init(IFullscreenAdsModel fullscreenAdsModel, IBannerAdsModel bannerAdsModel);
        void EnableAds(bool isEnabled);
        bool IsAdEnabled(AdPlacement adPlacement);
    }
}

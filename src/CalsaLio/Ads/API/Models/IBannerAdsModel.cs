namespace CalsaLio.Ads.API.Models
{
    /// <summary>
    /// The banner; LastShownBannerHeight is in pixels, safe area included.
    /// </summary>
    public interface IBannerAdsModel
    {
        bool IsBannerShown { get; }
        float LastShownBannerHeight { get; }
        void CreateBanner();
        void DestroyBanner();
        void SetConsent(bool consent);
        void ResetCallbacks();
    }
}

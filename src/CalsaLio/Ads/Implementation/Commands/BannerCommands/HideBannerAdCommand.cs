/*
 * Destroys the banner unconditionally. It is bound to OnAdShowSignal, so the banner is removed
 * whenever an ad is shown.
 */
using CalsaLio.Ads.API.Models;
using CalsaLio.Strange;

namespace CalsaLio.Ads.Implementation.Commands.BannerCommands
{
    public class HideBannerAdCommand : HCommand
    {
        [Inject] protected IBannerAdsModel bannerAdsModel;

        public override void Execute()
        {
            bannerAdsModel.DestroyBanner();
        }
    }
}

/*
 * Reapplies the result-phase banner rule after an ad completes, but only for a Currency placement
 * whose result is not Failed. Any other completion leaves the banner as it is.
 */
using CalsaLio.Ads.API.Data;
using CalsaLio.Strange;
using JetBrains.Annotations;

namespace CalsaLio.Ads.Implementation.Commands.BannerCommands
{
    internal class ShowBannerAfterCurrencyAd : ShowBannerResultCommand
    {
        [Inject] private AdResultData resultData;
        
        [UsedImplicitly]
        public override void Execute()
        {
            if (resultData.placement == AdPlacement.Currency && resultData.result != AdResult.Failed)
            {
                base.Execute();
            }
        }
    }
}

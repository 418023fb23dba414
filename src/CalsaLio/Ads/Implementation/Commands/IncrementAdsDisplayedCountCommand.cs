/*
 * Adds one to the lifetime displayed-ads count for each completed ad whose result is not Failed,
 * so Finished and any other non-Failed result both count.
 */
using CalsaLio.Ads.API.Data;
using CalsaLio.Statistics.API;
using CalsaLio.Strange;

namespace CalsaLio.Ads.Implementation.Commands
{
    public class IncrementAdsDisplayedCountCommand : HCommand
    {
        [Inject] private AdResultData adResult;
        [Inject] private ILifetimeStatistics lifetimeStatistics;

        public override void Execute()
        {
            if (adResult.result != AdResult.Failed)
                lifetimeStatistics.AdsDisplayedCount++;
        }
    }
}

/*
 * After a non-Failed ad completion, copies the session's current deaths-and-levels count into the
 * last interstitial mark or the last rewarded mark, depending on how the placement is classified.
 */
using CalsaLio.Ads.API.Data;
using CalsaLio.Statistics.API;
using CalsaLio.Strange;
using JetBrains.Annotations;

namespace CalsaLio.Ads.Implementation.Commands
{
    public class UpdateLastAdDeathCommand : HCommand
    {
        [Inject] private AdResultData adResult;
        [Inject] private ISessionStatistics sessionStatistics;

        [UsedImplicitly]
        public override void Execute()
        {
            if (adResult.result != AdResult.Failed)
            {
                UpdateLastAdDeath();
            }
        }

        private void UpdateLastAdDeath()
        {
            // The two checks run independently. Under the current classification a placement is at
            // most one of the two, so Banner and unlisted placements update nothing. For example,
            // a Continue ad at count 7 sets LastRewardedCount to 7.
            if (adResult.placement.IsInterstitial())
            {
                sessionStatistics.AdsDeathsAndLevelsStatistics.LastInterstitialCount =
                    sessionStatistics.DeathsAndLevelsCount;
            }

            if (adResult.placement.IsRewarded())
            {
                sessionStatistics.AdsDeathsAndLevelsStatistics.LastRewardedCount =
                    sessionStatistics.DeathsAndLevelsCount;
            }
        }
    }
}

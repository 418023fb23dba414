/*
 * After any non-Failed ad completion, stamps the current time as the last rewarded or last
 * interstitial ad time in the session statistics.
 */
using CalsaLio.Ads.API.Data;
using CalsaLio.Statistics.API;
using CalsaLio.Strange;
using JetBrains.Annotations;
using UnityEngine;

namespace CalsaLio.Ads.Implementation.Commands
{
    public class UpdateLastAdTimeCommand : HCommand
    {
        [Inject] private AdResultData adResultData;
        [Inject] private ISessionStatistics sessionStatistics;

        [UsedImplicitly]
        public override void Execute()
        {
            if (adResultData.result != AdResult.Failed)
            {
                UpdateLastAdTime();
            }
        }

        private void UpdateLastAdTime()
        {
            // Unscaled time counts from startup and ignores Time.timeScale, so stamps keep
            // advancing while the game is paused at timeScale 0.
            float time = Time.unscaledTime;

            if (adResultData.placement.IsRewarded())
            {
                sessionStatistics.AdsTimeStatistics.LastRewardedAdTime = time;
            }

            if (adResultData.placement.IsInterstitial())
            {
                sessionStatistics.AdsTimeStatistics.LastInterstitialAdTime = time;
            }
        }
    }
}

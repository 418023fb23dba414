/*
 * Stamps the game end with unscaled time, which fixes LastGameDuration as end minus start instead
 * of a running value.
 */
using CalsaLio.Statistics.API;
using CalsaLio.Strange;
using UnityEngine;

namespace CalsaLio.Statistics.Commands
{
    public class UpdateLastGameDurationCommand : HCommand {
        [Inject]
        private IGameplayStatistics gameplayStatistics;

        public override void Execute()
        {
            gameplayStatistics.LastGameEndTime = Time.unscaledTime;
        }
    }
}

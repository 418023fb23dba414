/*
 * Marks the gameplay statistics as outside gameplay, so later currency updates are no longer
 * recorded.
 */
using CalsaLio.Statistics.API;
using CalsaLio.Strange;

namespace CalsaLio.Statistics.Commands
{
	public class DisableGameplayStatusInGameplayStatisticsCommand : HCommand {
        [Inject]
        private IGameplayStatistics gameplayStatistics;

        public override void Execute()
        {
            gameplayStatistics.IsInGameplay = false;
        }
    }
} 

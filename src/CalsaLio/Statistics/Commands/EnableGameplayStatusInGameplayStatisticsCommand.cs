/*
 * Marks the gameplay statistics as in gameplay, which lets TryRecordGameplaySoftCurrency store
 * currency changes.
 */
using CalsaLio.Statistics.API;
using CalsaLio.Strange;

namespace CalsaLio.Statistics.Commands
{
    public class EnableGameplayStatusInGameplayStatisticsCommand : HCommand {
        [Inject]
        private IGameplayStatistics gameplayStatistics;

        public override void Execute()
        {
            gameplayStatistics.IsInGameplay = true;
        }
    }
}

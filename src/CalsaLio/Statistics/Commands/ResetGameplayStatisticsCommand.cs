/*
 * Clears the recorded gameplay currency and end time, and restarts the game timer from now.
 */
using CalsaLio.Statistics.API;
using CalsaLio.Strange;

namespace CalsaLio.Statistics.Commands
{
    public class ResetGameplayStatisticsCommand : HCommand {
        [Inject]
        private IGameplayStatistics gameplayStatistics;

        public override void Execute()
        {
            gameplayStatistics.Reset();
        }
    }
}

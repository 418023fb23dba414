/*
 * Stores the injected level number as the persisted current level in the lifetime statistics.
 */
using CalsaLio.Statistics.API;
using CalsaLio.Strange;

namespace CalsaLio.Statistics.Commands
{
    public class UpdateCurrentLevelCommand : HCommand {
        [Inject]
        private ILifetimeStatistics lifetimeStatistics;
        [Inject]
        private int currentLevel { get; set; }

        public override void Execute()
        {
            lifetimeStatistics.CurrentLevel = currentLevel;
        }
    }
}

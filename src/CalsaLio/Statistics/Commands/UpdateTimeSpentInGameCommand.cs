/*
 * Adds the time since the last baseline to the stored total and moves the baseline to now.
 */
using CalsaLio.Statistics.API;
using CalsaLio.Strange;

namespace CalsaLio.Statistics.Commands
{
    public class UpdateTimeSpentInGameCommand : HCommand {
        [Inject]
        private ITimeSpentStatistics timeSpentStatisticsModel;

        public override void Execute()
        {
            timeSpentStatisticsModel.UpdateAndSave();
        }
    }
}

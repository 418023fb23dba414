/*
 * Moves the time-spent baseline to now, so time before this call is not added to the total.
 */
using CalsaLio.Statistics.API;
using CalsaLio.Strange;

namespace CalsaLio.Statistics.Commands
{
    public class ResetTimeSpentCountingCommand : HCommand {
        [Inject]
        private ITimeSpentStatistics timeSpentStatisticsModel;

        public override void Execute()
        {
            timeSpentStatisticsModel.ResetCounting();
        }
    }
}

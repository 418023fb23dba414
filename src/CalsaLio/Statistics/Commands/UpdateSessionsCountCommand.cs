/*
 * Adds one to the persisted lifetime session count.
 */
using CalsaLio.Statistics.API;
using CalsaLio.Strange;

namespace CalsaLio.Statistics.Commands
{
	public class UpdateSessionsCountCommand : HCommand {
        [Inject]
        private ILifetimeStatistics lifetimeStatistics;

        public override void Execute()
        {
            lifetimeStatistics.SessionsCount++;
        }
    }
}

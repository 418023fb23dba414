/*
 * Adds one to the session's deaths and levels counter, which is kept in memory and not saved.
 */
using CalsaLio.Statistics.API;
using CalsaLio.Strange;

namespace CalsaLio.Statistics.Commands
{
	public class IncrementDeathsAndLevelsCommand : HCommand {
        [Inject]
        private ISessionStatistics sessionStatistics;

        public override void Execute()
        {
            sessionStatistics.DeathsAndLevelsCount++;
        }
    }
}

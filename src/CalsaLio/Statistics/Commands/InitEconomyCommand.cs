/*
 * Initialises the economy model and then the economy statistics, whose Init subscribes to the
 * economy's soft currency changes.
 */
using CalsaLio.Economy;
using CalsaLio.Statistics.API;
using CalsaLio.Strange;

namespace CalsaLio.Statistics.Commands
{
	public class InitEconomyCommand : HCommand {
        [Inject]
        private IEconomyModel economy;
        [Inject]
        private IEconomyStatistics economyStatistics;

        public override void Execute()
        {
            economy.Init();
            economyStatistics.Init();
        }
    }
}

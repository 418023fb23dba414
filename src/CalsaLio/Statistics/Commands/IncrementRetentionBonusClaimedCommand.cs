/*
 * Adds one to the statistics count of claimed retention bonuses each time the command runs.
 */
using CalsaLio.Statistics.API;
using CalsaLio.Strange;

namespace CalsaLio.Statistics.Commands
{
	public class IncrementRetentionBonusClaimedCommand : HCommand
	{
		[Inject] private IEconomyStatistics economyStatistics;

		public override void Execute()
		{
			// Lifetime counter, sent as gifts_claimed.
			economyStatistics.RetentionBonusesClaimed++;
		}
	}
}

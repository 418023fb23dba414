using CalsaLio.Statistics.API;
using CalsaLio.Strange;

namespace CalsaLio.Statistics.Commands
{
	/// <summary>
	/// Counts one more game, both in the persisted lifetime total and in the in-memory session
	/// total.
	/// </summary>
	public class UpdateGamesPlayedCommand : HCommand
	{
		[Inject] private ILifetimeStatistics lifetimeStatistics;
		[Inject] private ISessionStatistics sessionStatistics;

		public override void Execute()
		{
			lifetimeStatistics.GamesPlayed++;
			sessionStatistics.GamesPlayed++;
		}
	}
}

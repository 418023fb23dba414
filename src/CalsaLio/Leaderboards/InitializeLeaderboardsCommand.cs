/*
 * Starts the leaderboard model with the authenticated user's newUID. It runs whenever the
 * authentication signal fires.
 */
using CalsaLio.Auth;
using CalsaLio.Strange;

namespace CalsaLio.Leaderboards
{
	public class InitializeLeaderboardsCommand : HCommand
	{
		[Inject] private AuthData authData = null;
		[Inject] private ILeaderboardModel leaderboard = null;

		public override void Execute()
		{
			leaderboard.Init(authData.newUID);
		}
	}
}

/*
 * Pairs the leaderboard window's views with their mediators: the best score, nickname, list and
 * node views. The avatars window button gets two mediators, its own and HButtonSoundMediator.
 */
using CalsaLio.Profile.Avatars;
using CalsaLio.Profile.Nicknames;
using CalsaLio.Score;
using CalsaLio.Strange;
using CalsaLio.Strange.Audio;

namespace CalsaLio.Leaderboards
{
	public class BindLeaderboardsWindowCommand : HBindCommand
	{
		public override void Execute()
		{
			mediationBinder.BindView<BestScoreView>().ToMediator<BestScoreMediator>();
			mediationBinder.BindView<NicknameView>().ToMediator<NicknameMediator>();
			mediationBinder.BindView<LeaderboardListView>().ToMediator<LeaderboardListMediator>();
			mediationBinder.BindView<LeaderboardNodeView>().ToMediator<LeaderboardNodeMediator>();
			
			mediationBinder.BindView<AvatarsWindowButton>().ToMediator<AvatarsWindowButtonMediator>()
				.ToMediator<HButtonSoundMediator>();
		}
	}
}

/*
 * Registers leaderboard bindings shared across contexts: the change signal, a singleton
 * leaderboard model and the best-score signal, all marked cross-context. It then routes best-score
 * updates, authentication, nickname changes and avatar changes to their commands. Authentication
 * starts InitializeLeaderboardsCommand.
 */
using CalsaLio.Auth;
using CalsaLio.Profile.Avatars;
using CalsaLio.Profile.Nicknames;
using CalsaLio.Score;
using CalsaLio.Strange;

namespace CalsaLio.Leaderboards
{
	public class BindCoreLeaderboardsCommand : HBindCommand
	{
		public override void Execute()
		{
			injectionBinder.Bind<OnLeaderboardChangeSignal>().ToSingleton().CrossContext();
			injectionBinder.Bind<ILeaderboardModel>().To<LeaderboardModel>().ToSingleton().CrossContext();
			injectionBinder.Bind<UpdateBestScoreSignal>().ToSingleton().CrossContext();
			
			commandBinder.Bind<UpdateBestScoreSignal>().To<UpdateBestScoreCommand>();
			commandBinder.Bind<OnAuthenticateSignal>().To<InitializeLeaderboardsCommand>();
			commandBinder.Bind<NicknameChangedSignal>().To<UpdateLeaderboardNicknameCommand>();
			commandBinder.Bind<AvatarChangedSignal>().To<UpdateLeaderboardAvatarCommand>();
		}
	}
}

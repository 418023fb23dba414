/*
 * Command that passes the injected nickname to SetMyNickname on the bound leaderboard model.
 */
using CalsaLio.Strange;

namespace CalsaLio.Leaderboards
{
    public class UpdateLeaderboardNicknameCommand : HCommand
    {
        [Inject]
        private string nickname;

        [Inject]
        private ILeaderboardModel leaderboard;

        public override void Execute()
        {
            leaderboard.SetMyNickname(nickname);
        }
    }
}

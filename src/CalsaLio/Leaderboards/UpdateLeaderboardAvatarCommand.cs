/*
 * Command that passes the injected avatar value to SetMyAvatar on the bound leaderboard model.
 */
using CalsaLio.Strange;

namespace CalsaLio.Leaderboards
{
    public class UpdateLeaderboardAvatarCommand : HCommand
    {
        [Inject]
        private int avatar;

        [Inject]
        private ILeaderboardModel leaderboard;

        public override void Execute()
        {
            leaderboard.SetMyAvatar(avatar);
        }
    }
}

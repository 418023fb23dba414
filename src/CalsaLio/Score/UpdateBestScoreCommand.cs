/*
 * Promotes the current score to the best score. Only when that succeeds does it submit the new
 * best to the leaderboard, together with the profile's nickname and avatar.
 */
using CalsaLio.Leaderboards;
using CalsaLio.Profile;
using CalsaLio.Strange;

namespace CalsaLio.Score
{
    public class UpdateBestScoreCommand : HCommand
    {
        [Inject] 
        private IScoreModel score;
        
        [Inject]
        private ILeaderboardModel leaderboard;
        
        [Inject] 
        private IProfileModel profile;
        
        public override void Execute()
        {
            if (score.TryUpdateBestScore())
            {
                leaderboard.SetMyBestScore(score.BestScore, profile.Nickname, profile.Avatar);
            }
        }
    }
}

/*
 * Plain data for one leaderboard row, filled by the model and shown by a row view.
 */
namespace CalsaLio.Leaderboards
{
    public class LeaderboardNodeData
    {
        public LeaderboardNodeData()
        {

        }

        public bool IsMyNode { get; set; }
        public string Nickname { get; set; }
        public long Avatar { get; set; }
        public long Score { get; set; }
    }
}

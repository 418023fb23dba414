/*
 * Leaderboard contract: Init takes a user ID, setters update your own best score, nickname and
 * avatar, and the entry list and change signal expose the results.
 */
using System.Collections.Generic;

namespace CalsaLio.Leaderboards
{
    public interface ILeaderboardModel
    {
        List<LeaderboardNodeData> LeaderboardData { get; }
        
        OnLeaderboardChangeSignal OnLeaderboardChange { get; }

        void Init(string uid);

        void SetMyBestScore(int score, string nickname, int avatar);

        void SetMyNickname(string nickname);

        void SetMyAvatar(int avatar);
    }
}

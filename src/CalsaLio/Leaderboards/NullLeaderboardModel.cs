/*
 * Leaderboard model with no database behind it. Init publishes an empty list through the change
 * signal, and the three write methods do nothing.
 */
using CalsaLio.Database;
using JetBrains.Annotations;
using strange.extensions.signal.impl;
using System.Collections.Generic;

namespace CalsaLio.Leaderboards
{
    [UsedImplicitly]
    public class NullLeaderboardModel : ILeaderboardModel
    {
        public NullLeaderboardModel()
        {

        }

        /// <summary>
        /// Null until Init assigns an empty list.
        /// </summary>
        public List<LeaderboardNodeData> LeaderboardData { get; private set; }

        [Inject]
        public OnLeaderboardChangeSignal OnLeaderboardChange { get; private set; }

        public void Init(string uid)
        {
            LeaderboardData = new List<LeaderboardNodeData>();
            // Dispatches so that listeners still receive an update, with zero entries.
            OnLeaderboardChange.Dispatch(LeaderboardData);
        }

        public void SetMyBestScore(int score, string nickname, int avatar) {  }
        public void SetMyNickname(string nickname) {  }
        public void SetMyAvatar(int avatar) {  }
    }
}

/*
 * Signal carrying the leaderboard list, dispatched by the models and heard by row mediators.
 */
using CalsaLio.Strange;
using System.Collections.Generic;

namespace CalsaLio.Leaderboards
{
    public class OnLeaderboardChangeSignal : HSignal<List<LeaderboardNodeData>>
    {
        public OnLeaderboardChangeSignal()
        {

        }
    }
}

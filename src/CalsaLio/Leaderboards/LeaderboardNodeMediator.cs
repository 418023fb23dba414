/*
 * Connects one leaderboard row view to the leaderboard model. On register it starts listening for
 * list changes and draws the current list at once, taking the entry at the row's index and its
 * avatar sprite. On remove it stops listening.
 */
using CalsaLio.Profile.Avatars;
using CalsaLio.Strange;
using UnityEngine;

namespace CalsaLio.Leaderboards
{
    public class LeaderboardNodeMediator : HMediator<LeaderboardNodeView>
    {
        [Inject]
        private AvatarsFactory avatarsFactory;

        [Inject]
        private ILeaderboardModel leaderboard;

        public LeaderboardNodeMediator()
        {

        }

        public override void OnRegister()
        {
            leaderboard.OnLeaderboardChange.AddListener(OnLeaderboardUpdate);
            // Draws immediately, so a row created after the last change still shows data.
            OnLeaderboardUpdate(leaderboard.LeaderboardData);
        }

        private void OnLeaderboardUpdate(System.Collections.Generic.List<LeaderboardNodeData> leaderboardData)
        {
            // If the row's index is outside the list, the row keeps its previous contents.
            // Example: the row at index 5 with 3 entries is left unchanged.
            if (View.Index >= 0 && View.Index < leaderboardData.Count)
            {
                var data = leaderboardData[View.Index];
                Sprite avatarSprite = avatarsFactory.GetAvatar(data.Avatar);
                View.Refresh(data, avatarSprite);
            }
        }

        public override void OnRemove()
        {
            leaderboard.OnLeaderboardChange.RemoveListener(OnLeaderboardUpdate);
        }
    }
}

/*
 * Keeps the list view's node count equal to the number of leaderboard entries. It subscribes to
 * change events, refreshes once with the current data at register, and unsubscribes on remove.
 * Only the entry count reaches the view.
 */
using System.Collections.Generic;
using CalsaLio.Strange;

namespace CalsaLio.Leaderboards
{
	public class LeaderboardListMediator : HMediator<LeaderboardListView>
	{
		#region Dependencies

		[Inject] private ILeaderboardModel leaderboard = null;

		#endregion
		
		public override void OnRegister()
        {
            leaderboard.OnLeaderboardChange.AddListener(RefreshList);
			RefreshList(leaderboard.LeaderboardData);
		}

		private void RefreshList(List<LeaderboardNodeData> data) => View.RefreshList(data.Count);
        
		public override void OnRemove()
		{
			leaderboard.OnLeaderboardChange.RemoveListener(RefreshList);
		}
	}
}

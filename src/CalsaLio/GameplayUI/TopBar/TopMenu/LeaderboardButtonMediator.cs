/*
 * On click, creates a LeaderboardWindow through the injected WindowFactory and shows it
 * immediately.
 */
using CalsaLio.Leaderboards;
using CalsaLio.Strange;
using CalsaLio.Windows.Factory;

namespace CalsaLio.GameplayUI.TopBar.TopMenu
{
	public class LeaderboardButtonMediator : HButtonMediator<LeaderboardButton>
	{
		#region Dependencies

		[Inject] private WindowFactory windowFactory = null;

		#endregion

		protected override void OnClick()
		{
			windowFactory.CreateWindow<LeaderboardWindow>().Show();
		}
	}
}

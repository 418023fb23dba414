/*
 * Logs rank_closed, tagged menu and button, each time the leaderboard window hides, with ST3 set
 * to the game state read from the game-state analytics model at that moment.
 */
using CalsaLio.Analytics.Models;
using CalsaLio.API;
using CalsaLio.Leaderboards;
using CalsaLio.Analytics.Mediators.Base;

namespace CalsaLio.Analytics.Mediators
{
	public class LeaderboardWindowAnalyticsMediator : WindowAnalyticsMediatorBase<LeaderboardWindow>
	{
		#region INJECT

		[Inject]
		private IAnalyticsService	 		analytics;
		[Inject]
		private AnalyticsEventFactory 		factory;
		[Inject]
		private GameStateAnalyticsModel		gameStateAnalytics;

		#endregion

		protected override void LogCloseEvent()
		{
			analytics.LogEvent( factory.CreateEvent( "rank_closed" ).ST1( "menu" )
									   .ST2( "button" )
									   .ST3( this.gameStateAnalytics.State ),
			                    AnalyticsServiceType.Everything );

		}
	}
}

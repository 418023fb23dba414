/*
 * Logs options_closed, tagged menu, each time the settings window hides; unlike the button
 * mediators, it puts the game state in ST2 and sets no ST3.
 */
using CalsaLio.Analytics.Models;
using CalsaLio.API;
using CalsaLio.Settings.API;
using CalsaLio.Analytics.Mediators.Base;

namespace CalsaLio.Analytics.Mediators
{
	public class SettingsWindowAnalyticsMediator : WindowAnalyticsMediatorBase<SettingsWindow>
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
			analytics.LogEvent( factory.CreateEvent( "options_closed" ).ST1( "menu" )
									   .ST2( gameStateAnalytics.State ),
			                    AnalyticsServiceType.Everything );
		}
	}
}

/*
 * Logs options_clicked, tagged menu and button, when the settings button is clicked, with ST3 set
 * to the current game state from the game-state analytics model.
 */
using CalsaLio.Analytics.Models;
using CalsaLio.API;
using CalsaLio.GameplayUI.TopBar.TopMenu;
using CalsaLio.Strange;

namespace CalsaLio.Analytics.Mediators
{
	public class SettingsButtonAnalyticsMediator : HButtonMediator<SettingsButton>
	{
		[Inject]
		private IAnalyticsService			analytics;
		[Inject]
		private AnalyticsEventFactory		factory;
		[Inject]
		private GameStateAnalyticsModel		gameStateAnalytics;

		protected override void OnClick()
		{
			analytics.LogEvent( factory.CreateEvent("options_clicked").ST1( "menu" )
									   .ST2( "button" )
									   .ST3( this.gameStateAnalytics.State ),
			                    AnalyticsServiceType.Everything );
		}
	}
}

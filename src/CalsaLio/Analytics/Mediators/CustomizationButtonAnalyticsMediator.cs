/*
 * Logs presets_clicked, tagged menu and button, when the customization button is clicked, with ST3
 * set to the current game state from the game-state analytics model.
 */
using CalsaLio.Analytics.Models;
using CalsaLio.API;
using CalsaLio.GameplayUI.BottomMenu;
using CalsaLio.Strange;

namespace CalsaLio.Analytics.Mediators
{
	public class CustomizationButtonAnalyticsMediator : HButtonMediator<CustomizationButton>
	{
		[Inject]
		private IAnalyticsService			analytics;
		[Inject]
		private AnalyticsEventFactory		factory;
		[Inject]
		private GameStateAnalyticsModel		gameStateAnalytics;

		protected override void OnClick()
		{
			analytics.LogEvent( factory.CreateEvent("presets_clicked").ST1( "menu" )
									   .ST2( "button" )
									   .ST3( this.gameStateAnalytics.State ),
			                    AnalyticsServiceType.Everything );
		}
	}
}

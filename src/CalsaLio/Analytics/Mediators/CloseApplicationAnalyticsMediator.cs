/*
 * Logs game_exit_yes, tagged menu and exit, when the close-application button is clicked; the quit
 * window mediator logs the displayed and no events.
 */
using CalsaLio.API;
using CalsaLio.Quit;
using CalsaLio.Strange;

namespace CalsaLio.Analytics.Mediators
{
	public class CloseApplicationAnalyticsMediator : HButtonMediator<CloseApplicationButton>
	{
		#region INJECT

		[Inject]
		private IAnalyticsService	 analytics;
		[Inject]
		private AnalyticsEventFactory factory;

		#endregion

		#region OVERRIDE METHODS

		protected override void OnClick()
		{
			analytics.LogEvent( factory.CreateEvent( "game_exit_yes" ).ST1( "menu" ).ST2( "exit" ), AnalyticsServiceType.Everything );
		}

		#endregion
	}
}

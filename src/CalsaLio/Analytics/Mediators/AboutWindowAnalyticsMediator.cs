/*
 * Logs an about_closed event, tagged menu and options, whenever the about window hides; the base
 * class ties LogCloseEvent to the window's hide event.
 */
using CalsaLio.API;
using CalsaLio.Analytics.Mediators.Base;
using CalsaLio.Settings.API;
using CalsaLio.Strange;

namespace CalsaLio.Analytics.Mediators
{
	public class AboutWindowAnalyticsMediator : WindowAnalyticsMediatorBase<AboutWindow>
	{
		#region INJECT

		[Inject]
		private IAnalyticsService	 analytics;
		[Inject]
		private AnalyticsEventFactory factory;

		#endregion

		#region OVERRIDE METHODS

		protected override void LogCloseEvent()
		{
			analytics.LogEvent( factory.CreateEvent("about_closed").ST1( "menu" ).ST2( "options" ), AnalyticsServiceType.Everything );
		}

		#endregion
	}
}

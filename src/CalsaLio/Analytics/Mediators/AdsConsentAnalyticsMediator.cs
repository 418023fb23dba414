/*
 * Logs each click on the personalized-ads switch as a turned-on or turned-off event, tagged menu
 * and options, with service type Everything.
 */
using CalsaLio.API;
using CalsaLio.Settings.API;
using CalsaLio.Strange;

namespace CalsaLio.Analytics.Mediators
{
	public class AdsConsentAnalyticsMediator : HToggleMediator<AdsConsentSwitch>
	{
		#region INJECT

		[Inject]
		private IAnalyticsService	 analytics;
		[Inject]
		private AnalyticsEventFactory factory;

		#endregion

		#region STRANGE METHODS

		protected override void OnClick( bool value )
		{
			// A true value logs personalized_ads_turned_on and a false value logs
			// personalized_ads_turned_off.
			LogEvent( value ? "personalized_ads_turned_on" : "personalized_ads_turned_off" );
		}

		#endregion

		#region PRIVATE METHODS

		private void LogEvent( string eventName )
		{
			analytics.LogEvent( factory.CreateEvent(eventName).ST1( "menu" ).ST2( "options" ), AnalyticsServiceType.Everything );
		}

		#endregion
	}
}

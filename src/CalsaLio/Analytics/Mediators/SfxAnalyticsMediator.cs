/*
 * Logs sound_turned_on or sound_turned_off, tagged menu and options, chosen by the sound-effects
 * switch's new value on each toggle click.
 */
using CalsaLio.API;
using CalsaLio.Settings.API;
using CalsaLio.Strange;

namespace CalsaLio.Analytics.Mediators
{
	public class SfxAnalyticsMediator : HToggleMediator<SfxSwitch>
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
			LogEvent( value ? "sound_turned_on" : "sound_turned_off" );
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

/*
 * Logs gdpr_displayed, tagged menu and options, when the terms and conditions window's component
 * starts, which Unity runs once before its first frame.
 */
using CalsaLio.API;
using CalsaLio.GDPR.API;
using CalsaLio.Strange;

namespace CalsaLio.Analytics.Mediators
{
	public class TermsAndConditionsWindowAnalyticsMediator : HMediator<TermsAndConditionsWindow>
	{
		#region INJECT

		[Inject]
		private IAnalyticsService	 analytics;
		[Inject]
		private AnalyticsEventFactory factory;

		#endregion

		#region UNITY METHODS

		private void Start()
		{
			analytics.LogEvent( factory.CreateEvent("gdpr_displayed").ST1( "menu" ).ST2( "options" ),
			                    AnalyticsServiceType.Everything );
		}

		#endregion
	}
}

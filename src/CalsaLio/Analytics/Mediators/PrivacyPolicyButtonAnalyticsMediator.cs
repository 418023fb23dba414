/*
 * Logs gdpr_clicked, tagged menu and options, with service type Everything each time the privacy
 * policy button is clicked.
 */
using CalsaLio.API;
using CalsaLio.Settings.API;
using CalsaLio.Strange;

namespace CalsaLio.Analytics.Mediators
{
	public class PrivacyPolicyButtonAnalyticsMediator : HButtonMediator<PrivacyPolicyButton>
	{
		#region INJECT

		[Inject]
		private IAnalyticsService	 analytics;
		[Inject]
		private AnalyticsEventFactory factory;

		#endregion

		#region STRANGE METHODS

		protected override void OnClick()
		{
			analytics.LogEvent( factory.CreateEvent( "gdpr_clicked" ).ST1( "menu" ).ST2( "options" ), AnalyticsServiceType.Everything );
		}

		#endregion
	}
}

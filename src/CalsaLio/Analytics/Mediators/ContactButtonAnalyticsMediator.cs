/*
 * Logs contact_support_clicked, tagged menu and options, with service type Everything each time
 * the contact button is clicked.
 */
using CalsaLio.API;
using CalsaLio.Settings.API;
using CalsaLio.Strange;

namespace CalsaLio.Analytics.Mediators
{
	public class ContactButtonAnalyticsMediator : HButtonMediator<ContactButton>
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
			analytics.LogEvent( factory.CreateEvent( "contact_support_clicked" ).ST1( "menu" ).ST2( "options" ), AnalyticsServiceType.Everything );
		}

		#endregion
	}
}

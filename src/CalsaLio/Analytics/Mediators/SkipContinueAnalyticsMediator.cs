/*
 * Logs skip-continue analytics tagged gameplay and continue: no_thanks_button_click on each click,
 * and no_thanks_button_shown when the component is enabled.
 */
using CalsaLio.API;
using CalsaLio.Analytics.Models;
using CalsaLio.GameplayUI.Content.Continue;
using CalsaLio.Strange;

namespace CalsaLio.Analytics.Mediators
{
	public class SkipContinueAnalyticsMediator : HButtonMediator<SkipContinueButton>
	{
		#region INJECT

		[Inject]
		private IAnalyticsService	 analytics;
		[Inject]
		private AnalyticsEventFactory factory;
		[Inject]
		private ContinueAnalyticsModel continueAnalytics;

		#endregion

		#region OVERRIDE METHODS

		protected override void OnClick()
		{
			analytics.LogEvent( factory.CreateEvent("no_thanks_button_click").ST1( "gameplay" ).ST2( "continue" ), AnalyticsServiceType.Everything );
		}

		/// <summary>
		/// As Unity's enable message, this runs each time the component becomes enabled, but it
		/// logs only if the continue analytics model allows it.
		/// </summary>
		private void OnEnable()
		{
			if (continueAnalytics.CanLogContinue)
			{
				analytics.LogEvent( factory.CreateEvent("no_thanks_button_shown").ST1( "gameplay" ).ST2( "continue" ), AnalyticsServiceType.Everything );
			}
		}

		#endregion
	}
}

/*
 * Logs challenge_screen_closed, tagged bonus, each time the challenges window hides, through the
 * base class's hide subscription.
 */
using CalsaLio.API;
using CalsaLio.Challenges.Implementation.View;
using CalsaLio.Analytics.Mediators.Base;

namespace CalsaLio.Analytics.Mediators.Challenges
{
	public class ChallengesWindowAnalyticsMediator : WindowAnalyticsMediatorBase<ChallengesWindow>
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
			analytics.LogEvent( factory.CreateEvent( "challenge_screen_closed" ).ST1( "bonus" ), AnalyticsServiceType.Everything );
		}

		#endregion
	}
}

/*
 * Turns one click on a challenge popup button into up to three analytics events, each chosen by
 * the view's concrete button type. A click first logs the button's own click event. It then logs
 * challenge_start if the button begins a challenge, and finally challenge_screen_show if the
 * button leads back to the challenges screen. For example, a fail-retry button logs
 * challenge_fail_try_again, then challenge_start with ST3 challenge_fail_try_again. All events
 * carry ST1 bonus.
 */
using CalsaLio.API;
using CalsaLio.Challenges.API.Models;
using CalsaLio.Challenges.Implementation.View.Popup;
using CalsaLio.Challenges.Implementation.View.Popup.Complete;
using CalsaLio.Challenges.Implementation.View.Popup.Fail;
using CalsaLio.Challenges.Implementation.View.Popup.Pause;
using CalsaLio.Challenges.Implementation.View.Popup.Start;
using CalsaLio.Strange;

namespace CalsaLio.Analytics.Mediators.Challenges
{
	public class ChallengePopupButtonsAnalyticsMediator : HButtonMediator<ChallengePopupButtonBase>
	{
		#region INJECT

		[Inject]
		private IChallengesModel	 challengesModel;
		[Inject]
		private IAnalyticsService	 analytics;
		[Inject]
		private AnalyticsEventFactory factory;

		#endregion

		#region OVERRIDE METHODS

		protected override void OnClick()
		{
			// The checks run in this order, so a button's click event is always logged before its
			// start or screen-show event.
			CheckAndLogButtonClickEvents();
			CheckAndLogChallengeStartEvents();
			CheckAndLogChallengesScreenShowEvent();
		}

		private void CheckAndLogButtonClickEvents()
		{
			// Each line keeps the earlier result unless the view matches its type, so a view that
			// matches none leaves null and logs nothing.
			string eventName = null;
			eventName = View is ChallengeFailRetryButton ? "challenge_fail_try_again" : eventName;
			eventName = View is ChallengeFailOkButton ? "challenge_fail_ok" : eventName;
			eventName = View is ChallengeCompleteOkButton ? "challenge_success_ok" : eventName;
			eventName = View is ChallengePauseRetryButton ? "challenge_restart_window_ok" : eventName;
			eventName = View is ChallengePauseCancelButton ? "challenge_restart_window_leave" : eventName;

			if (eventName != null)
			{
				LogButtonClick( eventName );
			}
		}

		private void CheckAndLogChallengeStartEvents()
		{
			string source = null;
			// The start button has no click event of its own; it only logs challenge_start with
			// source challenge.
			source = View is ChallengeStartButton ? "challenge" : source;
			source = View is ChallengePauseRetryButton ? "challenge_restart_window_ok" : source;
			source = View is ChallengeFailRetryButton ? "challenge_fail_try_again" : source;

			if (source != null)
			{
				LogChallengeStart( source );
			}
		}

		private void CheckAndLogChallengesScreenShowEvent()
		{
			string source = null;
			// These three buttons also log challenge_screen_show, with their own click event name
			// as the source.
			source = View is ChallengePauseCancelButton ? "challenge_restart_window_leave" : source;
			source = View is ChallengeFailOkButton ? "challenge_fail_ok" : source;
			source = View is ChallengeCompleteOkButton ? "challenge_success_ok" : source;

			if (source != null)
			{
				LogChallengesScreenShow( source );
			}
		}

		#endregion

		#region PRIVATE METHODS

		private void LogButtonClick( string eventName )
		{
			var evnt = BuildDefaultEvent( eventName );
			AddChallengeIds( evnt );

			analytics.LogEvent( evnt, AnalyticsServiceType.Everything );
		}

		private void LogChallengeStart( string source )
		{
			var evnt = BuildDefaultEvent( "challenge_start" ).ST3( source );
			AddChallengeIds( evnt );

			analytics.LogEvent( evnt, AnalyticsServiceType.Everything );
		}

		private void LogChallengesScreenShow( string source )
		{
			// This event carries the completed-challenge count instead of a challenge ID and
			// index.
			analytics.LogEvent( BuildDefaultEvent( "challenge_screen_show" )
					                  .ST3( source )
					                  .Parameter( "successful_challenges", challengesModel.CompletedChallengesCount ),
			                    AnalyticsServiceType.Everything );
		}

		private void AddChallengeIds( AnalyticsEvent targetEvent )
		{
			// ID and index are added only when no challenge is active, the same condition the
			// popup mediator uses.
			if (!challengesModel.IsChallengeActive)
			{
				var currentChallenge = challengesModel.GetChallenge( View.ChallengeId );

				targetEvent.Parameter( "challenge_id", currentChallenge.ConfigData.Id )
				           .Parameter( "challenge_n", currentChallenge.Index );
			}
		}

		/// <summary>
		/// This builder adds no challenge IDs; LogButtonClick and LogChallengeStart add them
		/// through AddChallengeIds.
		/// </summary>
		private AnalyticsEvent BuildDefaultEvent( string eventName )
		{
			return factory.CreateEvent( eventName ).ST1( "bonus" );
		}

		#endregion
	}
}

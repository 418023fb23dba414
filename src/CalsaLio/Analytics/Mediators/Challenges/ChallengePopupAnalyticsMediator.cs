/*
 * Logs challenge popup analytics. When the popup starts, it looks up a show event for the popup's
 * current state. When the popup hides, it logs challenge_closed, but only from the Start state.
 * Both kinds of event come from BuildDefaultEvent, which tags them bonus and adds the challenge ID
 * and index only while no challenge is active.
 */
using System.Collections.Generic;
using CalsaLio.API;
using CalsaLio.Challenges.API.Models;
using CalsaLio.Challenges.Implementation.View.Popup;
using CalsaLio.Analytics.Mediators.Base;

namespace CalsaLio.Analytics.Mediators.Challenges
{
	public class ChallengePopupAnalyticsMediator : WindowAnalyticsMediatorBase<ChallengePopup>
	{
		#region INJECT

		[Inject]
		private IChallengesModel	 challengesModel;
		[Inject]
		private IAnalyticsService	 analytics;
		[Inject]
		private AnalyticsEventFactory factory;

		#endregion

		#region FIELDS

		/// <summary>
		/// Maps each popup state to its show-event name; it is filled in OnRegister and stays null
		/// before that.
		/// </summary>
		private Dictionary<ChallengePopupState, string> showEvents;

		#endregion

		#region OVERRIDE METHODS

		public override void OnRegister()
		{
			// The base call subscribes the hide handler, so close events work alongside the start
			// subscription added next.
			base.OnRegister();
			View.OnWindowStart += OnWindowStart;

			showEvents = new Dictionary<ChallengePopupState, string>
				             {
					             { ChallengePopupState.Start, "challenge_show" },
					             { ChallengePopupState.Fail, "challenge_fail_show" },
					             { ChallengePopupState.Complete, "challenge_success_show" },
					             { ChallengePopupState.Pause, "challenge_restart_window_show" }
				             };
		}

		public override void OnRemove()
		{
			View.OnWindowStart -= OnWindowStart;
			base.OnRemove();
		}

		private void OnWindowStart()
		{
			// Only the four mapped states log anything; for example, Pause logs
			// challenge_restart_window_show and an unmapped state logs nothing.
			if (showEvents.ContainsKey( View.ActiveState ))
			{
				var eventName = showEvents[ View.ActiveState ];
				analytics.LogEvent( BuildDefaultEvent( eventName ), AnalyticsServiceType.Everything );
			}
		}

		protected override void LogCloseEvent()
		{
			// A close from any state other than Start logs no event.
			if (View.ActiveState != ChallengePopupState.Start)
			{
				return;
			}

			analytics.LogEvent( BuildDefaultEvent( "challenge_closed" ), AnalyticsServiceType.Everything );
		}

		#endregion

		#region PRIVATE METHODS

		private AnalyticsEvent BuildDefaultEvent( string eventName )
		{
			var result = factory.CreateEvent( eventName ).ST1( "bonus" );

			if (!challengesModel.IsChallengeActive)
			{
				var currentChallenge = challengesModel.GetChallenge( View.ChallengeId );

				result.Parameter( "challenge_id", currentChallenge.ConfigData.Id )
				      .Parameter( "challenge_n", currentChallenge.Index );
			}

			return result;
		}

		#endregion
	}
}

/*
 * Logs analytics for the challenges button. Each OnShow from the view logs challenge_button_show.
 * Each click logs challenge_button_clicked and then challenge_screen_show with the
 * completed-challenge count. Every event is tagged ST1 bonus and ST3 menu.
 */
using CalsaLio.API;
using CalsaLio.Challenges.API.Models;
using CalsaLio.Challenges.Implementation.View;
using CalsaLio.Strange;

namespace CalsaLio.Analytics.Mediators.Challenges
{
	public class ChallengesButtonAnalyticsMediator : HButtonMediator<ChallengesButton>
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

		public override void OnRegister()
		{
			base.OnRegister();
			View.OnShow += OnButtonShown;
		}

		protected override void OnClick()
		{
			// The click event is logged before the screen-show event.
			analytics.LogEvent( BuildDefaultEvent( "challenge_button_clicked" ), AnalyticsServiceType.Everything );
			analytics.LogEvent( BuildDefaultEvent( "challenge_screen_show" )
					                  .Parameter( "successful_challenges", challengesModel.CompletedChallengesCount ),
			                    AnalyticsServiceType.Everything );
		}

		private void OnButtonShown()
		{
			analytics.LogEvent( BuildDefaultEvent( "challenge_button_show" ), AnalyticsServiceType.Everything );
		}

		private AnalyticsEvent BuildDefaultEvent( string name )
		{
			return factory.CreateEvent( name ).ST1( "bonus" ).ST3( "menu" );
		}

		public override void OnRemove()
		{
			// Unsubscribing stops shows after removal from being logged by a detached mediator.
			View.OnShow -= OnButtonShown;
			base.OnRemove();
		}

		#endregion
	}
}

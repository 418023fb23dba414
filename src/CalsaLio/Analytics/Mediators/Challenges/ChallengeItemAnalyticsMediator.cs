/*
 * Logs a challenge_clicked event, tagged bonus, when a challenge item is clicked, and adds the
 * clicked challenge's config ID and index.
 */
using CalsaLio.API;
using CalsaLio.Challenges.API.Models;
using CalsaLio.Challenges.Implementation.View;
using CalsaLio.Strange;

namespace CalsaLio.Analytics.Mediators.Challenges
{
	public class ChallengeItemAnalyticsMediator : HButtonMediator<ChallengeItemButton>
	{
		#region INJECT

		[Inject]
		private IChallengesModel	challengesModel;
		[Inject]
		private IAnalyticsService	analytics;
		[Inject]
		private AnalyticsEventFactory factory;

		#endregion

		#region OVERRIDE METHODS

		protected override void OnClick()
		{
			// The view's ChallengeId picks the challenge, and the model is asked at click time, so
			// the event reflects the challenge's data at that moment.
			var currentChallenge = challengesModel.GetChallenge( View.ChallengeId );
			analytics.LogEvent( factory.CreateEvent("challenge_clicked")
			                           .ST1( "bonus" )
			                           .Parameter( "challenge_id", currentChallenge.ConfigData.Id )
			                           .Parameter( "challenge_n", currentChallenge.Index ),
			                    AnalyticsServiceType.Everything );
		}

		#endregion
	}
}

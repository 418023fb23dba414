/*
 * Logs game_exited, tagged gameplay, when the restart button is clicked, with the current score
 * from the score model as the event value.
 */
using CalsaLio.API;
using CalsaLio.GameplayUI.Content;
using CalsaLio.Score;
using CalsaLio.Strange;

namespace CalsaLio.Analytics.Mediators
{
	public class RestartButtonAnalyticsMediator : HButtonMediator<RestartButton>
	{
		#region INJECT

		[Inject]
		private IAnalyticsService	 analytics;
		[Inject]
		private AnalyticsEventFactory factory;
		[Inject]
		private IScoreModel			  score;

		#endregion

		#region OVERRIDE

		protected override void OnClick()
		{
			analytics.LogEvent( factory.CreateEvent( "game_exited" ).ST1( "gameplay" ).Value( score.CurrentScore ),
			                    AnalyticsServiceType.Everything );
		}

		#endregion
	}
}

/*
 * Logs the "later" event when the close button is clicked.
 */
namespace CalsaLio.Feedback.Implementation
{
	public class CloseFeedbackWindowAnalyticsMediator : FeedbackWindowButtonAnalyticsMediatorBase
	{
		protected override void OnClick()
		{
			LogEvent("later");
		}
	}
}

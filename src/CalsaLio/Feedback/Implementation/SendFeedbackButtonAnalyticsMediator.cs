/*
 * Logs the "feedback" event when the send button is clicked.
 */
namespace CalsaLio.Feedback.Implementation
{
	public class SendFeedbackButtonAnalyticsMediator : FeedbackWindowButtonAnalyticsMediatorBase
	{
		protected override void OnClick()
		{
			LogEvent("feedback");
		}
	}
}

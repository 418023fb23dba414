/*
 * Shared base for the feedback button analytics mediators. Each subclass picks an event name in
 * OnClick, and LogEvent tags it with fixed menu, rate and window labels.
 */
using CalsaLio.API;
using CalsaLio.Strange;
using CalsaLio.Analytics;

namespace CalsaLio.Feedback.Implementation
{
	public abstract class FeedbackWindowButtonAnalyticsMediatorBase : HButtonMediator<HButton>
	{
		[Inject]
		protected IAnalyticsService analytics;

		[Inject]
		protected AnalyticsEventFactory factory;

		protected void LogEvent(string eventName)
		{
			analytics.LogEvent(factory.CreateEvent(eventName)
				.ST1("menu")
				.ST2("rate")
				.ST3("thumbsdown_window"),
				AnalyticsServiceType.Everything);
		}
	}
}

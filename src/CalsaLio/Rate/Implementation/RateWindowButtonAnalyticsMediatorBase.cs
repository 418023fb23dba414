/*
 * Shared base for the rate window's button mediators: subclasses pass an event name to LogEvent,
 * which sends it to every analytics service type tagged with menu and rate.
 */
using CalsaLio.Analytics;
using CalsaLio.API;
using CalsaLio.Strange;

namespace CalsaLio.Rate.Implementation
{
    public abstract class RateWindowButtonAnalyticsMediatorBase : HButtonMediator<HButton>
    {
        [Inject]
        protected IAnalyticsService analytics;

        [Inject]
        protected AnalyticsEventFactory factory;

        protected void LogEvent(string eventName)
        {
            analytics.LogEvent(factory.CreateEvent(eventName).ST1("menu").ST2("rate"), AnalyticsServiceType.Everything);
        }
    }
}

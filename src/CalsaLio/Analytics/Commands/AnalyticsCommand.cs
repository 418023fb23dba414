/*
 * Base for analytics commands; it supplies the analytics service and an Event helper that builds
 * events through the shared factory.
 */
using CalsaLio.API;
using CalsaLio.Strange;

namespace CalsaLio.Analytics.Commands {
    public abstract class AnalyticsCommand : HCommand {
        [Inject] protected AnalyticsEventFactory factory;
        [Inject] protected IAnalyticsService analytics;

        protected AnalyticsEvent Event(string eventName) {
            return factory.CreateEvent(eventName);
        }
    }
}

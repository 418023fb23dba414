/*
 * Logs plain or monetization events to the analytics services chosen by the includedServices
 * argument, which defaults to Everything.
 */
using CalsaLio.API;

namespace CalsaLio.Analytics
{
    public interface IAnalyticsService
    {
        void LogEvent(AnalyticsEvent e, AnalyticsServiceType includedServices = AnalyticsServiceType.Everything);
        void LogMonetizationEvent(MonetizationAnalyticsEvent e, AnalyticsServiceType includedServices = AnalyticsServiceType.Everything);
    }
}

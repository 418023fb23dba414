using CalsaLio.Analytics;
using CalsaLio.Statistics.API;
using JetBrains.Annotations;
using strange.framework.api;

namespace CalsaLio.API
{
    /// <summary>
    /// Facade for statistics and analytics.
    /// </summary>
    public class HUtils
    {
        private readonly ILifetimeStatistics lifetimeStatistics;
        private readonly AnalyticsEventFactory factory;
        private readonly IAnalyticsService analytics;

        public HUtils(IInstanceProvider instanceProvider)
        {
            lifetimeStatistics = instanceProvider.GetInstance<ILifetimeStatistics>();
            factory = instanceProvider.GetInstance<AnalyticsEventFactory>();
            analytics = instanceProvider.GetInstance<IAnalyticsService>();
        }

        /// <summary>
        /// Games finished over all sessions.
        /// </summary>
        [PublicAPI]
        public int GetGamesPlayedCount() => lifetimeStatistics.GamesPlayed;

        /// <summary>
        /// Sends an event with the shared parameters and the given ones to every provider.
        /// </summary>
        [PublicAPI]
        public void SendAnalyticsEvent(string eventName, params AnalyticsParamData[] parameters)
        {
            var analyticsEvent = factory.CreateEvent(eventName);
            foreach (var parameter in parameters)
            {
                parameter.TryAddToEvent(analyticsEvent);
            }
            analytics.LogEvent(analyticsEvent);
        }
    }
}

/*
 * Sends analytics events to Firebase Analytics when the Firebase flag is among the requested
 * services, converting each event's parameter dictionary into Firebase Parameter objects. Regular
 * and monetization events are sent the same way, by event name plus converted parameters.
 */
using System;
using System.Linq;
using Firebase.Analytics;
using CalsaLio.API;
using CalsaLio.Utils.Extensions;

namespace CalsaLio.Analytics.Services
{
    public class FirebaseAnalyticsService : IAnalyticsService
    {
        private AnalyticsServiceType Type => AnalyticsServiceType.Firebase;
        
        public void LogEvent(AnalyticsEvent e, AnalyticsServiceType includedServices = AnalyticsServiceType.Everything)
        {
            // With the default Everything the check passes; a flag set without Firebase returns
            // before anything is sent.
            if (!includedServices.EnumHasFlag(Type))
                return;
            
            global::Firebase.Analytics.FirebaseAnalytics.LogEvent(e.EventName, GetParameters(e));
        }

        public void LogMonetizationEvent(MonetizationAnalyticsEvent e,
            AnalyticsServiceType includedServices = AnalyticsServiceType.Everything)
        {
            if (!includedServices.EnumHasFlag(Type))
                return;

            global::Firebase.Analytics.FirebaseAnalytics.LogEvent(e.EventName, GetParameters(e));
        }

        private static Parameter[] GetParameters(AnalyticsEvent e)
        {
            // Sized to every entry so each parameter keeps its slot by index.
            var parameters = new Parameter[e.parameters.Count];

            var index = 0;
            foreach (var parameter in e.parameters) {
                switch (parameter.Value) {
                    case bool value:
                        // Booleans go out as text, "True" or "False".
                        parameters[index] = new Parameter(parameter.Key, value.ToString());
                        break;
                    case string value:
                        parameters[index] = new Parameter(parameter.Key, value);
                        break;
                    case int value:
                        parameters[index] = new Parameter(parameter.Key, value);
                        break;
                    case long value:
                        // Longs are sent as doubles; magnitudes above 2^53 can lose exact integer
                        // precision.
                        parameters[index] = new Parameter(parameter.Key, Convert.ToDouble(value));
                        break;
                    case double value:
                        parameters[index] = new Parameter(parameter.Key, value);
                        break;
                    default:
                        // Any other type, including float, uint and a null value, lands here, so
                        // such parameters are logged and left out.
                        UnityEngine.Debug.LogErrorFormat("[FirebaseAnalytics] Incorrect type: {0}.", parameter.Value?.GetType());
                        break;
                }

                // Incremented for every entry, including rejected types; their empty slots are left
                // out of what is sent.
                index++;
            }

            return parameters.Where(p => p != null).ToArray();
        }
    }
}

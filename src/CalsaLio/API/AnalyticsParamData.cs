/*
 * Holds one analytics parameter as a name and a boxed value, and copies it onto an AnalyticsEvent
 * by choosing the Parameter overload that matches the value's runtime type.
 */
using CalsaLio.Analytics;

namespace CalsaLio.API
{
    public struct AnalyticsParamData
    {
        private readonly string name;
        private readonly object value;

        public AnalyticsParamData(string name, object value)
        {
            this.name = name;
            this.value = value;
        }

        public void TryAddToEvent(AnalyticsEvent eventData)
        {
            // Accepted types are bool, int, float, double, string, long and uint. Any other type
            // is logged as an error and the event is left unchanged. A null value also falls
            // through, since null matches no type pattern.
            switch (value)
            {
                case bool boolValue:
                    eventData.Parameter(name, boolValue);
                    break;
                case int intValue:
                    eventData.Parameter(name, intValue);
                    break;
                case float floatValue:
                    eventData.Parameter(name, floatValue);
                    break;
                case double doubleValue:
                    eventData.Parameter(name, doubleValue);
                    break;
                case string stringValue:
                    eventData.Parameter(name, stringValue);
                    break;
                case long longValue:
                    eventData.Parameter(name, longValue);
                    break;
                case uint uintValue:
                    eventData.Parameter(name, uintValue);
                    break;
                default:
                    UnityEngine.Debug.LogErrorFormat("[Analytics] Wrong parameter type: {0}", name);
                    break;
            }
        }
    }
}

using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace CalsaLio.Analytics
{
    /// <summary>
    /// A named event and its parameters, built fluently; a parameter set twice keeps the last value.
    /// A null text is stored as AnalyticsValue.NULL, floats as double and uints as long, the types
    /// every provider takes.
    /// </summary>
    public class AnalyticsEvent
    {
        public readonly Dictionary<string, object> parameters = new Dictionary<string, object>();

        protected AnalyticsEvent(string eventName)
        {
            EventName = eventName;
        }

        public string EventName { get; }

        public static AnalyticsEvent Create(string eventName) => new AnalyticsEvent(eventName);

        public AnalyticsEvent ST1(string value) => Parameter("st1", value);
        public AnalyticsEvent ST2(string value) => Parameter("st2", value);
        public AnalyticsEvent ST3(string value) => Parameter("st3", value);
        public AnalyticsEvent Value(int value) => Parameter("value", value);

        public AnalyticsEvent Parameter(string name, string value) => Set(name, value ?? AnalyticsValue.NULL);
        public AnalyticsEvent Parameter(string name, int value) => Set(name, value);
        public AnalyticsEvent Parameter(string name, long value) => Set(name, value);
        public AnalyticsEvent Parameter(string name, bool value) => Set(name, value);
        public AnalyticsEvent Parameter(string name, double value) => Set(name, value);
        public AnalyticsEvent Parameter(string name, float value) => Set(name, (double)value);
        public AnalyticsEvent Parameter(string name, uint value) => Set(name, (long)value);

        /// <summary>
        /// "name {key=value, ...}", numbers in invariant culture.
        /// </summary>
        public override string ToString() => EventName + " {" + string.Join(", ",
            parameters.Select(p => p.Key + "=" + Convert.ToString(p.Value, CultureInfo.InvariantCulture))) + "}";

        private AnalyticsEvent Set(string name, object value)
        {
            parameters[name] = value;
            return this;
        }
    }
}

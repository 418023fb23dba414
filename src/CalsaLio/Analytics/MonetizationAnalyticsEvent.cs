/*
 * An analytics event that carries an amount in cents as a parameter. It can be created only
 * through the static Create, because the constructor is private.
 */
namespace CalsaLio.Analytics
{
    public class MonetizationAnalyticsEvent : AnalyticsEvent
    {
        #region variables

            private const string CENTS_KEY = "cents";

        #endregion

        #region properties

            public int Cents
            {
                // Returns 0 when the key is absent; otherwise it unboxes the int that the
                // constructor stored.
                get { return parameters.ContainsKey(CENTS_KEY) ? (int) parameters[CENTS_KEY] : 0; }
            }

        #endregion

        #region methods

              private MonetizationAnalyticsEvent(string eventName,int cents) : base(eventName)
            {
                parameters.Add(CENTS_KEY, cents);
            }

            /// <summary>
            /// The new modifier hides the base Create, so callers must pass cents.
            /// </summary>
            public static new MonetizationAnalyticsEvent Create(string eventName,int cents)
            {
                return new MonetizationAnalyticsEvent(eventName, cents);
            }
        #endregion
    }
}

/*
 * Holds one settable flag in memory only, not persisted, for other code to read and write.
 */
using JetBrains.Annotations;

namespace CalsaLio.Analytics.Models
{
    [UsedImplicitly]
    public class RateButtonAnalyticsModel
    {
        public bool WasRateShownEventAlreadySent { get; set; }
    }
}

using System;

namespace CalsaLio.Utils
{
    /// <summary>
    /// Utility class for working with dates and time.
    /// </summary>
    public static class DateTimeUtils
    {
        /// <summary>
        /// Unix epoch in UTC; timestamps are whole seconds from this point.
        /// </summary>
        private static DateTime Epoch => new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        /// <summary>
        /// Convert timestamp to DateTime.
        /// </summary>
        /// <param name="timestamp"></param>
        /// <returns></returns>
        public static DateTime FromTimestamp(long timestamp)
        {
            // A timestamp of 86400 gives 2 January 1970, 00:00 UTC, with Kind Utc.
            return Epoch.AddSeconds(timestamp);
        }

        /// <summary>
        /// Convert DateTime to timestamp.
        /// </summary>
        /// <param name="dateTime"></param>
        /// <returns></returns>
        public static long ToTimestamp(this DateTime dateTime)
        {
            return dateTime.TotalSeconds();
        }

        private static long TotalSeconds(this DateTime dateTime)
        {
            // Fractions are cut toward zero, so 1.9 s becomes 1; the input's Kind is not
            // converted.
            return (long) (dateTime - Epoch).TotalSeconds;
        }
    }
}

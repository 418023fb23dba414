using System;

namespace CalsaLio.API
{
    /// <summary>
    /// Analytics providers an event goes to; Everything names them all.
    /// </summary>
    [Flags]
    public enum AnalyticsServiceType
    {
        None = 0,
        HBI = 1,
        AppsFlyer = 2,
        Firebase = 4,
        Everything = HBI | AppsFlyer | Firebase
    }
}

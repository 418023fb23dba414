using System;
using UnityEngine;

namespace CalsaLio.Config
{
    /// <summary>
    /// Settings of the analytics providers that need them.
    /// </summary>
    [CreateAssetMenu(fileName = "AnalyticsConfig", menuName = "CalsaLio/Analytics/AnalyticsConfig")]
    public class AnalyticsConfig : AbstractConfig
    {
        [SerializeField] private HBIAnalyticsConfig hbi;
        [SerializeField] private AFAnalyticsConfig appsFlyer;

        public HBIAnalyticsConfig HBI => hbi;
        public AFAnalyticsConfig AppsFlyer => appsFlyer;
    }

    [Serializable]
    public class HBIAnalyticsConfig
    {
        [SerializeField] private string sku;

        /// <summary>
        /// The game's code in the in-house analytics, sent with every event.
        /// </summary>
        public string Sku => sku;
    }

    [Serializable]
    public class AFAnalyticsConfig
    {
        public string devKey;
    }
}

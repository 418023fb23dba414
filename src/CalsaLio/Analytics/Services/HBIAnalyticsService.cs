using System;
using CalsaLio.API;
using CalsaLio.Config;
using CalsaLio.Utils.Extensions;
using CalsaLio.Utils.PlayerPrefs;
using HBI;

namespace CalsaLio.Analytics.Services
{
    /// <summary>
    /// Sends events to the in-house analytics server under a user id made once per install and kept
    /// in player prefs. ClearData forgets that id, so later events come from a new user.
    /// </summary>
    public class HBIAnalyticsService : IAnalyticsService, IAnalyticsUserID, IClearData
    {
        private const string USER_ID_KEY = "CalsaLio.Analytics.HBI.userId";

        private readonly StringPP userId = new StringPP(USER_ID_KEY);
        private readonly HBIAnalyticsConfig config;

        public HBIAnalyticsService(HBIAnalyticsConfig config)
        {
            this.config = config;
        }

        public string UserId
        {
            get
            {
                if (userId.Value.IsNullOrEmpty())
                    userId.Value = Guid.NewGuid().ToString("N");
                return userId;
            }
        }

        public void LogEvent(AnalyticsEvent e, AnalyticsServiceType includedServices = AnalyticsServiceType.Everything)
        {
            if (includedServices.EnumHasFlag(AnalyticsServiceType.HBI))
                HBIServer.Receive(config.Sku, UserId, e);
        }

        public void LogMonetizationEvent(MonetizationAnalyticsEvent e,
            AnalyticsServiceType includedServices = AnalyticsServiceType.Everything)
        {
            LogEvent(e, includedServices);
        }

        public void ClearData()
        {
            HPlayerPrefs.DeleteKey(USER_ID_KEY);
        }
    }
}

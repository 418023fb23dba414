/*
 * Fans analytics events out to the HBI, AppsFlyer and Firebase services and takes the user ID from
 * the HBI service. The service list is built from the injected config service on the first event
 * or UserId access. Without an analytics config the list stays empty and events only reach the
 * Unity log; initialization is still marked done and not retried.
 */
using System;
using System.Collections.Generic;
using CalsaLio.API;
using CalsaLio.Config;
using JetBrains.Annotations;
using UnityEngine;
using Object = UnityEngine.Object;

namespace CalsaLio.Analytics.Services
{
    [UsedImplicitly]
    public class MainAnalyticsService : IAnalyticsService, IAnalyticsUserID, IClearData
    {
        /// <summary>
        /// Injected; Init reads both the analytics and app identification configs from it, so
        /// injection must happen before first use.
        /// </summary>
        [Inject] private IConfigService config;

        private readonly List<IAnalyticsService> services = new List<IAnalyticsService>();
        private IAnalyticsUserID userIDService;
        private bool initialized;

        public string UserId
        {
            get
            {
                // With the analytics feature off, or no analytics config, this returns an empty
                // string without touching a provider.
                if (CalsaLio.Features.HFeatures.Analytics)
                {
                    TryInit();
                    if (userIDService != null)
                        return userIDService.UserId;
                }
                return String.Empty;
            }
        }

        public void LogEvent(AnalyticsEvent e, AnalyticsServiceType includedServices = AnalyticsServiceType.Everything)
        {
            TryInit();
            
            Debug.LogFormat("[Analytics] Sending analytics event: {0}.", e);
            // includedServices goes to every service unchanged; each one decides whether it
            // applies, as the Firebase service does with its flag check.
            foreach (var service in services)
                service.LogEvent(e, includedServices);
        }

        public void LogMonetizationEvent(MonetizationAnalyticsEvent e, AnalyticsServiceType includedServices = AnalyticsServiceType.Everything)
        {
            TryInit();
            
            Debug.LogFormat("[Analytics] Sending monetization analytics event: {0}.", e);
            foreach (var service in services)
                service.LogMonetizationEvent(e, includedServices);
        }

        /// <summary>
        /// Does not call TryInit, so before any event or UserId access the list is empty and
        /// nothing is cleared.
        /// </summary>
        public void ClearData()
        {
            foreach (var service in services)
            {
                if(service is IClearData clearDataService)
                    clearDataService.ClearData();
            }
        }

        private void TryInit()
        {
            if (!initialized)
                Init();
        }

        private void Init()
        {
            var analyticsConfig = config.GetConfig<AnalyticsConfig>();

            if (analyticsConfig != null)
            {
                // HBI is added first and also serves as the user ID source.
                var hbi = new HBIAnalyticsService(analyticsConfig.HBI);
                services.Add(hbi);
                userIDService = hbi;

                var appsFlyer = new AppsFlyerAnalyticsService(analyticsConfig.AppsFlyer, config.GetConfig<AppIdentificationConfig>());
                services.Add(appsFlyer);
                
                services.Add(new FirebaseAnalyticsService());
            }
            else
            {
                Debug.LogError("[Init] Analytics config not found.");
            }

            // Set even when the config is missing, so the error is logged only once.
            initialized = true;
        }
    }
}

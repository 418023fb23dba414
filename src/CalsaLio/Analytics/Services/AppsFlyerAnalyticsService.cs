/*
 * Sends analytics events to AppsFlyer. The constructor sets the customer user id to the device
 * identifier and sets the debug flag, then runs platform setup. On iPhone it sets the iOS app id
 * and dev key and tracks the launch; on Android it sets the app id to the application identifier
 * and initializes with the dev key. Other platforms get no setup. Both logging methods forward an
 * event only when the included-services mask contains AppsFlyer, converting every parameter value
 * to a string.
 */
using System.Collections.Generic;
using System.Linq;
using CalsaLio.API;
using CalsaLio.Config;
using CalsaLio.Utils;
using CalsaLio.Utils.Extensions;
using UnityEngine;

namespace CalsaLio.Analytics.Services
{
    public class AppsFlyerAnalyticsService : IAnalyticsService
    {
        #region methods

        public AppsFlyerAnalyticsService(AFAnalyticsConfig afAnalyticsConfig, AppIdentificationConfig appIdentificationConfig)
        {
            AppsFlyer.setCustomerUserID(SystemInfo.deviceUniqueIdentifier);
            AppsFlyer.setIsDebug(Debug.isDebugBuild);

            switch (ApplicationUtil.Platform)
            {
                case RuntimePlatform.IPhonePlayer:
                    InitializeIPhonePlayer(afAnalyticsConfig,appIdentificationConfig);
                    break;

                case RuntimePlatform.Android:
                    InitializeAndroid(afAnalyticsConfig);
                    break;
            }
        }

        #endregion

        #region properties

        private AnalyticsServiceType Type
        {
            get { return AnalyticsServiceType.AppsFlyer; }
        }

        #endregion

        #region methods
        void InitializeIPhonePlayer(AFAnalyticsConfig afAnalyticsConfig, AppIdentificationConfig appIdentificationConfig)
        {
            AppsFlyer.setAppID(appIdentificationConfig.IOSAppId);

            AppsFlyer.setAppsFlyerKey(afAnalyticsConfig.devKey);

            AppsFlyer.trackAppLaunch();
        }

        void InitializeAndroid(AFAnalyticsConfig afAnalyticsConfig)
        {
            AppsFlyer.setAppID(Application.identifier);
            AppsFlyer.init(afAnalyticsConfig.devKey);
        }

        public void LogEvent(AnalyticsEvent e, AnalyticsServiceType includedServices = AnalyticsServiceType.Everything)
        {
            // Callers that pass a mask without the AppsFlyer flag skip this service.
            if (includedServices.EnumHasFlag(Type))
            {
                AppsFlyer.trackRichEvent(e.EventName, GetParameters(e));
            }
        }

        public void LogMonetizationEvent(MonetizationAnalyticsEvent e,
            AnalyticsServiceType includedServices = AnalyticsServiceType.Everything)
        {
            if (includedServices.EnumHasFlag(Type))
            {
                // Monetization events go through the same path, so cents arrives as a string
                // parameter like any other value.
                AppsFlyer.trackRichEvent(e.EventName, GetParameters(e));
            }
        }

        private static Dictionary<string, string> GetParameters(AnalyticsEvent e)
        {
            // Each value is converted with ToString, so an int 99 is sent as "99".
            return e.parameters.ToDictionary(q => q.Key, q => q.Value.ToString());
        }
        #endregion
    }
}

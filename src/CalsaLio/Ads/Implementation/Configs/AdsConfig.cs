/*
 * Holds ad provider settings as a Unity config asset: app IDs per platform and a placement list
 * for each provider. AdsConfig picks the production or sandbox MoPub block each time it is read,
 * and each AdsProviderConfig resolves its app ID for the running platform. Placements can be
 * looked up by enum value or by ad unit ID.
 */
using System.Linq;
using CalsaLio.Ads.API.Data;
using CalsaLio.Config;
using CalsaLio.Utils;
using UnityEngine;

namespace CalsaLio.Ads.Implementation.Configs
{
    [CreateAssetMenu(fileName = "AdsConfig.asset", menuName = "CalsaLio/Ads/AdsConfig")]
    public class AdsConfig : AbstractConfig
    {
        [SerializeField, Header("MoPub Settings")]
        private AdsProviderConfig moPubProduction;

        [SerializeField]
        private AdsProviderConfig moPubSandbox;

        [SerializeField]
        private AdsProviderConfig unity;

        [SerializeField]
        private string appLovinSDKKey;
        
        /// <summary>
        /// ApplicationUtil.IsProduction is checked on every read, so the result follows its value
        /// at call time.
        /// </summary>
        public AdsProviderConfig MoPub => ApplicationUtil.IsProduction ? moPubProduction : moPubSandbox;
        public AdsProviderConfig Unity => unity;
        public string AppLovinSdkKey => appLovinSDKKey;
    }
    
    [System.Serializable]
    public class AdsProviderConfig
    {
        [SerializeField] private string androidAppID;
        [SerializeField] private string iOSAppID;
        [SerializeField] private AdPlacementData[] placements;

        public string AppID
        {
            get
            {
                switch (Application.platform)
                {
                    case RuntimePlatform.Android:
                        return androidAppID;

                    case RuntimePlatform.IPhonePlayer:
                        return iOSAppID;
                }
                // Any platform other than the Android or iOS player, the editor included, gets an
                // empty ID.
                return string.Empty;
            }
        }

        public AdPlacementData[] Placements => placements;

        public AdPlacementData GetAdPlacementData(AdPlacement placement)
        {
            // Returns the first matching entry, or null when none matches; later duplicates are
            // never reached.
            return placements.FirstOrDefault(data => data.Placement == placement);
        }

        public AdPlacementData GetAdPlacementData(string adUnitID)
        {
            // Matches by ad unit ID the same way, so provider callbacks that carry only a unit ID
            // can be mapped back to a placement.
            return placements.FirstOrDefault(data => data.ID == adUnitID);
        }
    }
}

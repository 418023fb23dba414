/*
 * Config asset with a master switch for banner ads and one flag for each game phase where a banner
 * may appear, all exposed read-only.
 */
using CalsaLio.Config;
using UnityEngine;

namespace CalsaLio.Ads.Implementation.Configs
{
    [CreateAssetMenu(fileName = "BannerAdConfig.asset", menuName = "CalsaLio/Ads/BannerAdConfig")]
    public class BannerAdConfig : AbstractConfig
    {
        [SerializeField] private bool enabled;
        [SerializeField] private BannerPlaces places;

        public bool Enabled => enabled;
        public BannerPlaces Places => places;

        /// <summary>
        /// Serializable so the phase flags are edited inline as part of the asset.
        /// </summary>
        [System.Serializable]
        public struct BannerPlaces
        {
            public bool startPhase;
            public bool gameplayPhase;
            public bool continueButtonPhase;
            public bool pausePhase;
            public bool resultPhase;
        }
    }
}

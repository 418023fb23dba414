/*
 * Config asset for interstitial pacing. It holds one set of time and count thresholds for the
 * first ad and another for later ads. It also holds switches for whether ads of any type reset the
 * counters and whether the restart ad is on.
 */
using CalsaLio.Config;
using UnityEngine;

namespace CalsaLio.Ads.Implementation.Configs
{
    [CreateAssetMenu(fileName = "InterstitialAdsConfig", menuName = "CalsaLio/Ads/InterstitialAdsConfig")]
    public class InterstitialAdsConfig : AbstractConfig
    {
        [SerializeField] private InterstitialShowParameters firstAdShowParameters;
        [SerializeField] private InterstitialShowParameters nextAdsShowParameters;
        /// <summary>
        /// True means time and count are measured since the last ad of any type; false means since
        /// the last interstitial only, as read by InterstitialsDisplayModel.
        /// </summary>
        [SerializeField] private bool allAdsResetCounter = true;
        [SerializeField] private bool isRestartAdEnabled = true;

        public InterstitialShowParameters FirstAdShowParameters => firstAdShowParameters;
        public InterstitialShowParameters NextAdsShowParameters => nextAdsShowParameters;
        public bool AllAdsResetCounter => allAdsResetCounter;
        public bool IsRestartAdEnabled => isRestartAdEnabled;
    }

    [System.Serializable]
    public struct InterstitialShowParameters
    {
        [SerializeField] private float timeBeforeAdShown;
        [SerializeField] private int deathsBeforeAdShown;
        
        public float TimeBeforeAdShown => timeBeforeAdShown;
        /// <summary>
        /// The serialized field holds a deaths count, but it is exposed and compared as a
        /// deaths-and-levels threshold; the check uses &gt;=, so 0 means no wait.
        /// </summary>
        public int DeathsAndLevelsBeforeAdShown => deathsBeforeAdShown;
    }
}

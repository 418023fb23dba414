/*
 * Asset holding the remove-ads settings: whether the button is enabled, its colours, and two
 * RewardedAdsMask flag sets that name rewarded placements.
 */
using CalsaLio.Ads.API.Data;
using CalsaLio.Config;
using CalsaLio.Utils.Attributes;
using JetBrains.Annotations;
using UnityEngine;

namespace CalsaLio.Ads.Configs
{
    [CreateAssetMenu(fileName = "RemoveAdsConfig.asset", menuName = "CalsaLio/Ads/RemoveAdsConfig")]
    public class RemoveAdsConfig : AbstractConfig
    {
        [UsedImplicitly]
        [SerializeField]
        private bool isButtonEnabled;

        /// <summary>
        /// EnumFlags lets the inspector tick several placements. To test one placement, mask this
        /// set with the flag from AdPlacement.GetRewardedAdsMask.
        /// </summary>
        [UsedImplicitly]
        [SerializeField]
        [EnumFlags]
        private RewardedAdsMask freePlacementsWithRemoveAds;

        [UsedImplicitly]
        [SerializeField]
        [EnumFlags]
        private RewardedAdsMask placementsHiddenAfterRemoveAds;

        [UsedImplicitly] [SerializeField]
        private RemoveAdsButtonColors buttonColors;

        public bool IsButtonEnabled => isButtonEnabled;
        public RemoveAdsButtonColors ButtonColors => buttonColors;
        public RewardedAdsMask FreePlacementsWithRemoveAdsMask => freePlacementsWithRemoveAds;


        public RewardedAdsMask PlacementsHiddenAfterRemoveAds => placementsHiddenAfterRemoveAds;
    }
}

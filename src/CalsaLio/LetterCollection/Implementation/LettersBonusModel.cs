/*
 * Chooses the reward for letter words: the first configured customization item that is not yet
 * unlocked, otherwise the soft-currency bonus if its amount is positive, otherwise nothing. The
 * choice stays cached in currentReward until Refresh clears it and rebuilds the item list.
 * BonusItems fills itself on first use, and CollectItem applies the cached reward and dispatches
 * OnLettersBonusCollectedSignal.
 */
using System.Collections.Generic;
using System.Linq;
using CalsaLio.API;
using CalsaLio.Config;
using CalsaLio.Economy;
using CalsaLio.Economy.Bonuses.Api;
using CalsaLio.Economy.Bonuses.RetentionBonus.Data;
using CalsaLio.LetterCollection.API;
using CalsaLio.LetterCollection.API.Signals;
using JetBrains.Annotations;
using UnityEngine;

namespace CalsaLio.LetterCollection.Implementation
{
    [UsedImplicitly]
    public class LettersBonusModel : ILettersBonusModel, IBonusItemModel
    {
        [Inject] private IEconomyModel economyModel;
        [Inject] private IConfigService configService;
        [Inject] private OnLettersBonusCollectedSignal onLettersBonusCollected;
        
        private LetterQuestConfig lettersConfig;

        private IEnumerable<ItemBonusData> bonusItems;
        private IBonusData currentReward;

        /// <summary>
        /// LetterQuestModel.IsEnabled depends on this, so when no reward is left the letter quest
        /// counts as disabled.
        /// </summary>
        public bool IsAnyRewardAvailable => GetBonusData() != null;

        /// <summary>
        /// True for any reward other than the soft-currency bonus, so GetCurrentIcon returns an
        /// icon only for item rewards.
        /// </summary>
        private bool IsCustomRewardAvailable => !GetBonusData().ID.Equals(SoftCurrencyBonusData.CURRENCY_BONUS_ID);
        private LetterQuestConfig LettersConfig => lettersConfig ? lettersConfig : lettersConfig = configService.GetConfig<LetterQuestConfig>();
        private IEnumerable<ItemBonusData> BonusItems
        {
            get
            {
                if (bonusItems == null)
                {
                    Refresh();
                }

                return bonusItems;
            }
            set => bonusItems = value;
        }

        public void Init()
        {
        }

        public IBonusData GetBonusData()
        {
            if (currentReward == null)
            {
                currentReward = GetAvailableReward();
            }

            return currentReward;
        }

        public Sprite GetCurrentIcon() => IsCustomRewardAvailable ? GetBonusData().GetIcon(economyModel) : null;

        public bool IsItemInBonus(CustomizationID id) => BonusItems.Any(q => q.customizationID.Equals(id));

        public void Refresh()
        {
            if (LettersConfig == null)
            {
                return;
            }

            currentReward = null;
            // Where is deferred, so the unlock check runs again each time BonusItems is enumerated
            // and picks up items unlocked after Refresh.
            BonusItems = LettersConfig.ItemsBonuses.Where(q => !economyModel.IsCustomizationItemUnlocked(q.customizationID));
        }

        public void CollectItem()
        {
            var collectedReward = GetBonusData();
            // currentReward is not cleared here, so the same reward stays cached until Refresh is
            // called.
            collectedReward.CollectingStrategy.Collect(collectedReward, economyModel);
            onLettersBonusCollected.Dispatch(collectedReward);
        }
        
        private IBonusData GetAvailableReward()
        {
            IBonusData bonus = null;
            if (BonusItems != null && BonusItems.Any())
            {
                bonus = BonusItems.FirstOrDefault();
            }

            if (bonus == null && LettersConfig.SoftCurrencyBonus.Amount > 0)
            {
                bonus = LettersConfig.SoftCurrencyBonus;
            }

            return bonus;
        }
    }
}

/*
 * Grants an item bonus by unlocking its customization item and then trying to make it the active
 * item in its category.
 */
using CalsaLio.API;
using CalsaLio.Economy.Bonuses.RetentionBonus.Data;

namespace CalsaLio.Economy.Bonuses.RetentionBonus.Strategies
{


    public class CollectItemRetentionBonus : ICollectBonus
    {
        public void Collect(IBonusData bonusData, IEconomyModel economy)
        {
            // Bonus data of any other type is ignored and has no effect.
            if (bonusData is ItemBonusData typedBonusData)
            {
                CustomizationID customizationID = typedBonusData.customizationID;
                economy.UnlockCustomizationItem(customizationID);
                economy.TrySetActiveCustomizationItem(customizationID);
            }
        }
    }
}

/*
 * Grants a soft currency bonus by adding the bonus amount to the economy's soft currency balance,
 * whatever the bonus data type.
 */
using CalsaLio.API;
using CalsaLio.Economy.Bonuses.RetentionBonus.Data;

namespace CalsaLio.Economy.Bonuses.RetentionBonus.Strategies
{
    public class CollectSoftCurrencyRetentionBonus : ICollectBonus
    {
        public void Collect(IBonusData bonusData, IEconomyModel economy)
        {
            economy.SoftCurrency += bonusData.Amount;
        }
    }
}

/*
 * Describes one bonus: its ID, seconds to claim and amount, a strategy that collects it, and an
 * icon resolved through the economy model.
 */
using CalsaLio.Economy.Bonuses.RetentionBonus.Strategies;
using UnityEngine;

namespace CalsaLio.Economy.Bonuses.RetentionBonus.Data
{
    public interface IBonusData
    {
        string ID { get; }
        int SecondsToClaim { get; }
        int Amount { get; }
        
        ICollectBonus CollectingStrategy { get;  }
        
        Sprite GetIcon(IEconomyModel economy);
    }
}

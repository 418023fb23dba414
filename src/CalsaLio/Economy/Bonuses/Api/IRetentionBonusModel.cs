/*
 * Retention bonus on top of IBonusItemModel: it adds timer and change signals, seconds to collect,
 * and a Refresh that can keep progress.
 */
using CalsaLio.API;
using CalsaLio.Economy.Bonuses.RetentionBonus;

namespace CalsaLio.Economy.Bonuses.Api
{
    public interface  IRetentionBonusModel : IBonusItemModel
    { 
        RetentionBonusTimerUpdateSignal OnTimerUpdate { get; }
        RetentionBonusChangedSignal OnChangeBonus { get; }

        int SecondsToCollect { get; }

        void Refresh(bool keepProgress = false);
    }
}

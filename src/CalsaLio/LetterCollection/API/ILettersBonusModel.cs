/*
 * Letters bonus on top of IBonusItemModel, adding reward availability, the current icon and a
 * Refresh.
 */
using CalsaLio.Economy.Bonuses.Api;
using UnityEngine;

namespace CalsaLio.LetterCollection.API
{
    public interface ILettersBonusModel : IBonusItemModel
    {
        bool IsAnyRewardAvailable { get; }

        Sprite GetCurrentIcon();
        
        void Refresh();
    }
}

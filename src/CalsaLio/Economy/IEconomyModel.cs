/*
 * Central economy contract covering the soft currency balance and its icons, plus unlocking and
 * activating customization items. Signals report balance changes, unlocks, activations and failed
 * unlocks. Callers unlock free items, test or unlock items by ID, and read or set the active item
 * for each category.
 */
using CalsaLio.API;
using CalsaLio.Economy.Currency;
using CalsaLio.Economy.Customization;
using UnityEngine;

namespace CalsaLio.Economy
{
    public interface IEconomyModel
    {
        OnSoftCurrencySignal OnSoftCurrency { get; }
        
        OnCustomizationUnlockedSignal OnCustomizationUnlocked { get; }
        OnCustomizationActivatedSignal OnCustomizationActivated { get; }
        OnCustomizationUnlockFailedSignal OnCustomizationUnlockFailed { get; }
        
        int SoftCurrency { get; set; }
        
        Sprite SoftCurrencyIcon { get; }
        Sprite SoftCurrencyHighResIcon { get; }
        
        void Init();

        void UnlockFreeItems();
        
        bool HasCustomizationItems();

        /// <summary>
        /// The bool result tells the caller whether the item became active.
        /// </summary>
        bool TrySetActiveCustomizationItem(CustomizationID id);

        /// <summary>
        /// Takes a category string and returns the active item's ID as a string.
        /// </summary>
        string GetActiveCustomizationItemID(string category);

        void UnlockCustomizationItem(CustomizationID id);

        bool IsCustomizationItemUnlocked(CustomizationID id);
        
        bool CanBuyAnyItem();

        CustomizationItemData GetCustomizationItem(CustomizationID id);

        Sprite GetCustomizationIcon(CustomizationID id);
    }
}

/*
 * Customization items tied to watching ads: callers check whether an item is one, read its watched
 * and required ad counts, unlock it, and listen for changes per item.
 */
using CalsaLio.API;
using UnityEngine.Events;

namespace CalsaLio.Economy.AdItems.API
{
    public interface IAdItemsModel
    {
        void UnlockItem(CustomizationID customizationID);

        void TryUnlockCurrentItem(bool instant = false);

        bool IsAdItem(CustomizationID customizationID);

        int GetWatchedAdsCount(CustomizationID customizationID);
        
        int GetAdsToWatchCount(CustomizationID customizationID);
        
        event UnityAction<CustomizationID> OnChanged;
    }
}

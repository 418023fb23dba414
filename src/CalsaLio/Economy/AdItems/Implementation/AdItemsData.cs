/*
 * Stores watched ad counts per customization ID in one player pref that holds a serialized list.
 * AddOrUpdate reads the list, sets the count on the matching entry or appends a new one, and
 * writes the whole list back. GetWatchedAdCount reads the list and returns 0 for IDs it has no
 * entry for.
 */
using System.Collections.Generic;
using System.Linq;
using CalsaLio.API;
using CalsaLio.Economy.AdItems.API;
using CalsaLio.Utils.PlayerPrefs;

namespace CalsaLio.Economy.AdItems.Implementation
{
    [System.Serializable]
    public class AdItemsData
    {
        /// <summary>
        /// Key resolves to "CalsaLio.Economy.AdItems.AdItemsData"; renaming any part leaves
        /// previously saved counts unread.
        /// </summary>
        private const string SAVE_KEY = nameof(CalsaLio) + "." + nameof(Economy) + "." + nameof(AdItems) + "." + nameof(AdItemsData);
        
        private readonly CustomPP<SaveableData> saveableData = new CustomPP<SaveableData>(SAVE_KEY, new SaveableData());
        
        public void AddOrUpdate(CustomizationID customizationID, int adCount)
        {
            // The edited list is written back through Value at the end, whether the entry already
            // existed or was just added.
            var savedValue = saveableData.Value;
            // Only the first entry with a matching ID is updated, and GetItem also reads the first
            // one, so any later duplicates are ignored.
            var configDataToAdd = savedValue.items.FirstOrDefault(x => x.customizationID.Equals(customizationID));
            if (configDataToAdd == null)
            {
                configDataToAdd = new AdItemConfigData(customizationID, 0);
                savedValue.items.Add(configDataToAdd);
            }
            // The count is replaced, not added to, so callers pass the new total.
            configDataToAdd.adsCount = adCount;
            
            saveableData.Value = savedValue;
        }

        public int GetWatchedAdCount(CustomizationID customizationID)
        {
            var configData = GetItem(customizationID);
            return configData == null ? 0 : configData.adsCount;
        }

        private AdItemConfigData GetItem(CustomizationID customizationID) =>
            saveableData.Value.items.FirstOrDefault(x => x.customizationID.Equals(customizationID));

        [System.Serializable]
        public class SaveableData
        {
            public List<AdItemConfigData> items = new List<AdItemConfigData>();
        }
    }
}

/*
 * Serializable save data for customization progress: a list of unlocked item ids, and a list that
 * holds at most one active item per category as long as entries are added through SetActiveItem.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CalsaLio.API;
using UnityEngine;

namespace CalsaLio.Economy.Customization
{
    [Serializable]
    public class CustomizationItemsSave
    {
        [SerializeField] private List<CustomizationID> unlockedItems = new List<CustomizationID>();
        
        [SerializeField] private List<CustomizationID> activeItems = new List<CustomizationID>();

        public void SetItemUnlocked(CustomizationID identifier)
        {
            // There is no duplicate check, so unlocking twice stores two entries. HasItemUnlocked
            // still answers true for them.
            unlockedItems.Add(identifier);
        }

        public bool HasItemUnlocked(CustomizationID identifier)
        {
            return unlockedItems.Any(q => q.Equals(identifier));
        }

        public void SetActiveItem(CustomizationID identifier)
        {
            if (identifier == null) return;
            
            if (activeItems.Count > 0)
            {
                // Removing every entry of the same category before adding keeps one active item
                // per category.
                activeItems.RemoveAll(q => q.categoryID == identifier.categoryID);
            }
            
            activeItems.Add(identifier);
        }
        
        public CustomizationID GetActiveItem(string categoryID)
        {
            return activeItems.Count == 0 ? null : 
                activeItems.FirstOrDefault(q => q.categoryID == categoryID);
        }
    }
}

/*
 * Editor-creatable asset holding the soft currency sprite in two resolutions and a list of
 * per-item icons.
 */
using System.Collections.Generic;
using CalsaLio.API;
using CalsaLio.Config;
using UnityEngine;

namespace CalsaLio.Economy
{
    [CreateAssetMenu(fileName = "EconomyAssetsConfig", menuName = "CalsaLio/Economy/EconomyAssetsConfig")]
    public class EconomyAssetsConfig : AbstractConfig
    {
        public Sprite softCurrencyIcon;
        public Sprite softCurrencyHighResIcon;
        public List<CustomizationItemAssetsData> itemsIcons;

        /// <summary>
        /// Appends a new entry without checking for an existing one with the same ids. The sprite
        /// is null unless one is given.
        /// </summary>
        public void AddItemIcon(string categoryID, string itemID, Sprite sprite = null)
        {
            var newData = new CustomizationItemAssetsData
            {
                id = new CustomizationID(categoryID, itemID),
                icon = sprite
            };
            
            itemsIcons.Add(newData);
        }
    }
}

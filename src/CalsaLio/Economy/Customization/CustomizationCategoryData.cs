/*
 * Serializable config entry for one customization category: its id, a default item index and its
 * items.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace CalsaLio.Economy.Customization
{
    [Serializable]
    public class CustomizationCategoryData
    {
        public string id;
        public int defaultItemIndex;
        public List<CustomizationItemData> items;
    }
}

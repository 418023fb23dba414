/*
 * Editor-creatable economy config holding the flag that hides soft currency icons and the list of
 * item categories the customization window is built from.
 */
using System.Collections.Generic;
using System.Linq;
using CalsaLio.Config;
using CalsaLio.Economy.Customization;
using CalsaLio.API;
using UnityEngine;

namespace CalsaLio.Economy
{
    [CreateAssetMenu(fileName = "EconomyConfig", menuName = "CalsaLio/Economy/EconomyConfig")]
    public class EconomyConfig : AbstractConfig
    {
        public bool shouldHideSoftCurrency;
        
        public List<CustomizationCategoryData> itemCategories = new List<CustomizationCategoryData>();

        /// <summary>
        /// Takes the first category and then the first item with matching ids. Returns null when
        /// either one is not found.
        /// </summary>
        public CustomizationItemData GetItemData(CustomizationID identifier)
        {
            var categoryData = itemCategories
                .FirstOrDefault(q => q.id == identifier.categoryID);
            return categoryData?.items.FirstOrDefault(q => q.id == identifier.itemID);
        }

        /// <summary>
        /// Each call adds a category with the same placeholder id. That id must be renamed before
        /// the window constructor maps categories by id, or the duplicate keys make it throw.
        /// </summary>
        public void AddEmptyCategory()
        {
            CustomizationCategoryData newCategory =  new CustomizationCategoryData
            {
                defaultItemIndex = 0,
                id = "New Category",
                items = new List<CustomizationItemData>(),
            };
            
            itemCategories.Add(newCategory);
        }
    }
}

/*
 * Fills the customization window from EconomyConfig, spreading the work over frames. Construct
 * turns the config categories into a map from category id to item ids and starts a coroutine
 * through CoroutineManager. Build then adds a title and a category view per category, and
 * BuildCategory adds one item button per frame. Each new button is initialized right after
 * instantiation, which raises its OnInitialization event.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using CalsaLio.Config;
using CalsaLio.Utils;
using CalsaLio.Windows.Factory;
using TMPro;
using UnityEngine;


namespace CalsaLio.Economy.Customization
{
    public class CustomizationWindowConstructor : IWindowConstructor<CustomizationWindow>
    {
        [Inject] private IConfigService configService;
        
        public void Construct(CustomizationWindow window)
        {
            Dictionary<string, List<string>> customizationIds = GetCustomizationIds();
            CoroutineManager.StartCoroutine(Build(window, customizationIds));
        }

        private Dictionary<string, List<string>> GetCustomizationIds()
        {
            EconomyConfig economyConfig = configService.GetConfig<EconomyConfig>();
            List<CustomizationCategoryData> categories = economyConfig.itemCategories;
            // ToDictionary throws ArgumentException if two categories share an id.
            return categories.ToDictionary(q => q.id, q => GetItemsIds(q.items));
        }

        private List<string> GetItemsIds(IEnumerable<CustomizationItemData> itemsData)
        {
            return itemsData.Select(q => q.id).ToList();
        }

        /// <summary>
        /// Frame cost example: a category with three items takes five frames. One comes after the
        /// title, one at the start of BuildCategory, and one per item, so two such categories take
        /// ten.
        /// </summary>
        private IEnumerator Build(CustomizationWindow window, Dictionary<string, List<string>> customizationIds)
        {
            //assemble like an accordion

            foreach (KeyValuePair<string, List<string>> categoryEntry in customizationIds)
            {
                // Unity reports a destroyed window as equal to null, so closing the window
                // mid-build stops further instantiation. The check repeats after each yield.
                if (window == null) break;
                
                string categoryId = categoryEntry.Key;
                List<string> itemIds = categoryEntry.Value;

                TMP_Text title = Object.Instantiate(window.categoryTitlePrefab, window.listTransform);
                title.text = categoryId;

                yield return null;
                if (window == null) break;

                var categoryView = Object.Instantiate(window.itemsCategoryPrefab, window.listTransform);
                // Yielding the nested enumerator makes the outer loop wait until this category is
                // finished before starting the next title.
                yield return BuildCategory(categoryView, categoryId, itemIds);
            }
        }

        private IEnumerator BuildCategory(CustomizationCategoryView categoryView, string categoryId, 
            IEnumerable<string> itemIds)
        {
            yield return null;
            
            foreach (string itemId in itemIds)
            {
                if (categoryView == null) break;
                
                CreateItemButton(categoryView, categoryId, itemId);
                yield return null;
            }
        }

        private void CreateItemButton(CustomizationCategoryView categoryView, string categoryId, string itemId)
        {
            // Invalid inputs are logged and skipped, so one bad item does not stop the rest of the
            // category.
            if (IsDataItemToInstantiateValid(categoryView, categoryId, itemId))
            {
                CustomizationItemButton button = Object.Instantiate(categoryView.itemButtonPrefab, categoryView.transform);
                button.Initialize(categoryId, itemId);
            }
        }

        private static bool IsDataItemToInstantiateValid(CustomizationCategoryView categoryView, string categoryId, string itemId)
        {
            bool isInvalid = categoryView == null 
                             || categoryView.itemButtonPrefab == null 
                             || categoryView.transform == null;
            if (isInvalid)
            {
                string debugError = $"Customisation cant create item: {categoryId} - {itemId}. " +
                                    "One of elements is null\n";
                // Names which reference is null, so the error shows whether the view or its prefab
                // is missing.
                string debugItemsCondition = categoryView == null ? "categoryView is null" : 
                    $"categoryView.itemButtonPrefab - {categoryView.itemButtonPrefab}" +
                    $", categoryView.transform - {categoryView.transform}";
                
                Debug.LogErrorFormat(debugError + debugItemsCondition);
                return false;
            }

            return true;
        }
    }
}

/*
 * Config asset that lists ad item entries. GetItem returns the first entry whose customization ID
 * equals the given one, or null when none matches.
 */
using System.Collections.Generic;
using System.Linq;
using CalsaLio.API;
using CalsaLio.Config;
using UnityEngine;

namespace CalsaLio.Economy.AdItems.API
{
    [CreateAssetMenu(fileName = "AdItemsConfig", menuName = "CalsaLio/Economy/AdItemsConfig")]
    public class AdItemsConfig : AbstractConfig
    {
        [SerializeField] private List<AdItemConfigData> items;

        public List<AdItemConfigData> Items
        {
            get
            {
                // Creating the list lazily means callers never get null, even when the asset
                // leaves the list unset.
                if (items == null)
                {
                    items = new List<AdItemConfigData>();
                }
                return items;
            }
        }

        public AdItemConfigData GetItem(CustomizationID customizationID) => Items.FirstOrDefault(x => x.CustomizationId.Equals(customizationID));
    }
}

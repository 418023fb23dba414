/*
 * Serializable pair of a customization ID and an ad count. AdItemsConfig and AdItemsData both
 * store lists of this type.
 */
using CalsaLio.API;

namespace CalsaLio.Economy.AdItems.API
{
    [System.Serializable]
    public class AdItemConfigData
    {
        public CustomizationID customizationID;
        public int adsCount;
        
        public AdItemConfigData(CustomizationID customizationId, int adsCount)
        {
            customizationID = customizationId;
            this.adsCount = adsCount;
        }

        public CustomizationID CustomizationId => customizationID;

        public int AdCount => adsCount;
    }
}

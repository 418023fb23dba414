/*
 * Maps paid customization items to store product IDs and back again.
 */
using CalsaLio.API;

namespace CalsaLio.Economy.PaidItems.API
{
    public interface IPaidItemsModel
    {
        bool IsPaidItem(CustomizationID id);
        
        string GetProductId(CustomizationID id);

        CustomizationID GetCustomizationId(string productId);
    }
}

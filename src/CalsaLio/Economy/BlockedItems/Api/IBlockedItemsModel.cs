/*
 * Answers whether a customization item, given by its ID, is blocked.
 */
using CalsaLio.API;

namespace CalsaLio.Economy.BlockedItems.Api
{
    public interface IBlockedItemsModel
    {
        bool IsItemBlocked(CustomizationID id);
    }
}

/*
 * Handles a restored paid-item product by mapping its store id to a customization and unlocking
 * it. Unlike the purchase handler, it does not try to make the item active.
 */
using CalsaLio.Economy;
using CalsaLio.Economy.PaidItems.API;
using CalsaLio.Purchases.API;
using CalsaLio.Purchases.Implementation;
using CalsaLio.Strange;
using UnityEngine;

namespace CalsaLio.Purchases.Commands
{
    public class OnPaidItemRestoredCommand : HCommand
    {
        [Inject]
        private ProductInfo productInfo;

        [Inject]
        private IEconomyModel economyModel;

        [Inject]
        private IPaidItemsModel paidItemsModel;

        public override void Execute()
        {
            // Other id types, such as remove ads, pass through with no effect.
            if (productInfo.idType == ProductIdType.PaidItem)
            {
                Debug.LogFormat("[OnPaidItemRestoredCommand] PaidItem Purchased, productId:{0}", productInfo.ProductId);

                var customizationId = paidItemsModel.GetCustomizationId(productInfo.ProductId);
                // An unmapped product id only logs an error, and nothing is unlocked.
                if (customizationId != null)
                {
                    economyModel.UnlockCustomizationItem(customizationId);
                }
                else
                {
                    Debug.LogErrorFormat("[OnPaidItemRestoredCommand] Failed to find CustomizationID by ProductId={0}", productInfo.ProductId);
                }
            }
        }
    }
}

/*
 * Handles a bought product of the paid-item kind. It maps the store product id to a customization
 * item, unlocks the item and tries to make it the active one. Other product kinds are ignored.
 */
using CalsaLio.Economy;
using CalsaLio.Economy.PaidItems.API;
using CalsaLio.Purchases.API;
using CalsaLio.Purchases.Implementation;
using CalsaLio.Strange;
using UnityEngine;

namespace CalsaLio.Purchases.Commands
{
    public class OnPaidItemPurchasedCommand : HCommand
    {
        [Inject]
        private ProductInfo productInfo;

        [Inject]
        private IEconomyModel economyModel;

        [Inject]
        private IPaidItemsModel paidItemsModel;

        public override void Execute()
        {
            if (productInfo.idType == ProductIdType.PaidItem)
            {
                Debug.LogFormat("[OnPaidItemPurchasedCommand] PaidItem Purchased, productId:{0}", productInfo.ProductId);

                var customizationId = paidItemsModel.GetCustomizationId(productInfo.ProductId);
                // A product with no mapped customization only logs an error, so nothing is granted
                // for it here.
                if (customizationId != null)
                {
                    economyModel.UnlockCustomizationItem(customizationId);
                    economyModel.TrySetActiveCustomizationItem(customizationId);
                }
                else
                {
                    Debug.LogErrorFormat("[OnPaidItemPurchasedCommand] Failed to find CustomizationID by ProductId={0}", productInfo.ProductId);
                }
            }
        }
    }
}

/*
 * Extension that maps the game's IAPProductType onto Unity Purchasing's ProductType, case by case,
 * for the three known kinds.
 */
using UnityEngine.Purchasing;

namespace CalsaLio.Purchases.API
{
    internal static class ProductTypeMethods
    {
        public static ProductType GetPurchasingType(this IAPProductType type)
        {
            // Any value not matched below, such as an out-of-range cast, falls back to Consumable.
            ProductType purchasingType = ProductType.Consumable;

            switch (type)
            {
                case IAPProductType.Consumable:
                    purchasingType = ProductType.Consumable;
                    break;
                case IAPProductType.NonConsumable:
                    purchasingType = ProductType.NonConsumable;
                    break;
                case IAPProductType.Subscription:
                    purchasingType = ProductType.Subscription;
                    break;
            }

            return purchasingType;
        }
    }
}

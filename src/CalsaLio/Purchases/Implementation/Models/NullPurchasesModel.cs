/*
 * Purchases model that does nothing: it never initializes, reports no product as available,
 * returns empty prices and ignores buy and restore requests. Code that depends on IPurchasesModel
 * can run with no store behind it.
 */
using CalsaLio.Purchases.API;
using JetBrains.Annotations;
using UnityEngine.Events;

namespace CalsaLio.Purchases.Implementation.Models
{
    [UsedImplicitly]
    public class NullPurchasesModel : IPurchasesModel
    {
        public bool IsPurchaseRestored => false;

        /// <summary>
        /// The event is never raised, so listeners waiting for initialization are never called
        /// back.
        /// </summary>
        public event UnityAction OnPurchasesInitialized;

        public bool IsInitialized => false;

        public void Init()
        {
            
        }

        public void BuyProduct(ProductIdType productIdType)
        {
        }

        public void BuyProduct(string productId)
        {
            
        }

        public bool IsProductAvailable(ProductIdType productIdType)
        {
            return false;
        }

        public bool IsProductAvailable(string productId)
        {
            return false;
        }

        public string GetLocalizedPrice(ProductIdType productIdType, bool isoFormat)
        {
            // Callers get an empty string rather than null, so price labels stay blank.
            return string.Empty;
        }

        public string GetLocalizedPrice(string productId, bool isoFormat)
        {
            return string.Empty;
        }
        
        public void RestorePurchases()
        {
            
        }
    }
}

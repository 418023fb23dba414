/*
 * Records which restorable products have already been applied, by keeping their ProductIds in a
 * comma-separated string array stored under a fixed preferences key. SavePurchase adds one
 * product's id. AreAllRestorablesApplied checks every NonConsumable or Subscription product in the
 * ProductsConfig against the saved ids.
 */
using System.Linq;
using CalsaLio.Config;
using CalsaLio.Purchases.API;
using CalsaLio.Purchases.Implementation.Configs;
using CalsaLio.Utils.PlayerPrefs;
using JetBrains.Annotations;


namespace CalsaLio.Purchases.Implementation.Models
{
    [UsedImplicitly]
    public class RestorablePurchasesStateModel : IRestorablePurchasesStateModel
    {
        [Inject] private IConfigService config;
        
        private const string SAVED_PURCHASES_IDS_KEY = "CalsaLio.Purchases.savedPurchasesIds";
		
        private readonly StringArrayPP savedPurchasesIds = new StringArrayPP(SAVED_PURCHASES_IDS_KEY, ',');

        public void SavePurchase(ProductInfo productInfo)
        {
            savedPurchasesIds.AddUnique(productInfo.ProductId);
        }
		
        /// <summary>
        /// Returns true when there is nothing to restore: no config, no products, or no restorable
        /// products. It returns false when nothing has been saved. Otherwise every restorable id
        /// must be saved, so with restorable A and B and only A saved, the result is false.
        /// </summary>
        public bool AreAllRestorablesApplied()
        {
            ProductsConfig productsConfig = config.GetConfig<ProductsConfig>();
			
            if (productsConfig == null)
            {
                return true;
            }

            var all = productsConfig.products;
			
            if (all == null || all.Count == 0)
            {
                return true;
            }

            var restorable = all.FindAll(product => product.IsRestorable());
			
            if (restorable.Count == 0)
            {
                return true;
            }

			
            if (savedPurchasesIds.Value == null)
            {
                return false;
            }

            var savedIds = savedPurchasesIds.Value.ToList();
            var result = restorable.All(product => savedIds.Contains(product.ProductId));
            return result;
        }
    }
}

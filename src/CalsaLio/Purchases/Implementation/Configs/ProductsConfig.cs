/*
 * Config asset listing store products. Lookups by product kind or by store id return the first
 * matching entry, or null when nothing matches or the list is null or empty.
 */
using System.Collections.Generic;
using System.Linq;
using CalsaLio.Config;
using CalsaLio.Purchases.API;
using UnityEngine;
using UnityEngine.Purchasing;

namespace CalsaLio.Purchases.Implementation.Configs
{
    [CreateAssetMenu(fileName = "ProductsConfig.asset", menuName = "CalsaLio/Purchases/ProductsConfig")]
    public class ProductsConfig : AbstractConfig
    {
        [SerializeField]
        public List<ProductInfo> products;


        /// <summary>
        /// If several products share a kind, only the first in list order is returned.
        /// </summary>
        public ProductInfo GetProductInfo(ProductIdType productIdType)
        {
            return GetProductFirstBasedOnPredicate(p=>p.idType == productIdType);
        }

        public ProductInfo GetProductInfo(string productId)
        {
            return GetProductFirstBasedOnPredicate(p => p.ProductId == productId);
        }

        private ProductInfo GetProductFirstBasedOnPredicate(
            System.Func<ProductInfo, bool> predicate
            )
        {
            ProductInfo  resultProductInfo = null;
            // The null check avoids calling FirstOrDefault on a null list. For an empty list it
            // skips the call, which would give null anyway.
            if (products != null && products.Count > 0)
            {
                resultProductInfo = products.FirstOrDefault(predicate);
            }

            return resultProductInfo;
        }
    }
}

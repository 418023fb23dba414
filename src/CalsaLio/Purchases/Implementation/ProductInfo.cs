using System;
using CalsaLio.Purchases.API;
using CalsaLio.Utils;
using UnityEngine;

namespace CalsaLio.Purchases.Implementation
{
    [Serializable]
    public class ProductInfo
    {
        public IAPProductType type;
        public ProductIdType idType;
        
        [SerializeField] private int gpPriceCents;
	
        /// <summary>
        /// Prices should be set in the same currency as on the iOS store.
        /// </summary>
        [SerializeField] private int applePriceCents;

        /// <summary>
        /// A single productId that's used regardless of platform. The store id falls back to it when no
        /// platform-specific productId is set.
        /// </summary>
        [SerializeField] private string productId;

        /// <summary>
        /// productId's can vary depending on the store they're sold through. Apple's productId.
        /// </summary>
        [SerializeField] private string appleProductId;

        /// <summary>
        /// productId can vary depending on the store they're sold through. Google's productId.
        /// </summary>
        [SerializeField] private string googleProductId;

        public string ProductId => productId;

        /// <summary>
        /// Picks the id for the current platform, then ProductId, then the enum name. Example: with
        /// no ids set, RemoveAds gives "RemoveAds".
        /// </summary>
        public string ShopId 
        {
            get
            {
                string platformId = string.Empty;
                switch (ApplicationUtil.Platform)
                {
                    case RuntimePlatform.IPhonePlayer:
                        platformId = appleProductId;
                        break;
                    
                    case RuntimePlatform.Android:
                        platformId = googleProductId;
                        break;
                }

                if (string.IsNullOrEmpty(platformId))
                {
                    return string.IsNullOrEmpty(productId) ? idType.ToString() : productId;
                }

                return platformId;
            }
        }

        /// <summary>
        /// Other platforms, including the editor, get 0, so the fallback price shows as "$0".
        /// </summary>
        public int PriceCents
        {
            get
            {
                switch (ApplicationUtil.Platform)
                {
                    case RuntimePlatform.IPhonePlayer:
                        return applePriceCents;
                    
                    case RuntimePlatform.Android:
                        return gpPriceCents;
                    
                    default:
                        return 0;
                }
            }
        }

        
        /// <summary>
        /// Cents to dollars, rounded to 2 places. Example: 299 gives 2.99.
        /// </summary>
        public double PriceDollars => Math.Round(this.PriceCents / 100f, 2, MidpointRounding.AwayFromZero);

        /// <summary>
        /// Non-consumables and subscriptions count as restorable; consumables do not.
        /// </summary>
        public bool IsRestorable()
        {
            return type.Equals(IAPProductType.NonConsumable) || type.Equals(IAPProductType.Subscription);
        }
    }
}

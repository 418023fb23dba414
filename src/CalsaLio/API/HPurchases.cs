/*
 * Purchases facade: checks availability, starts purchases and reads localized prices through the
 * purchases model. It relays the bought-or-restored, cancel and failure signals as public events
 * keyed by product ID. Each relay forwards only products whose idType is ProductIdType.HBI and
 * drops the rest without any event. Listeners are added in the constructor and removed in Dispose,
 * which HApi.Init calls before replacing the facade.
 */
using System;
using CalsaLio.Purchases.API;
using CalsaLio.Purchases.Implementation;
using CalsaLio.Purchases.Implementation.Signals;
using CalsaLio.Utils.Extensions;
using JetBrains.Annotations;
using strange.framework.api;
using UnityEngine;
using UnityEngine.Events;

namespace CalsaLio.API
{
    public class HPurchases : IDisposable
    {
        private readonly IPurchasesModel purchasesModel;
        /// <summary>
        /// Newly bought and restored products arrive on this one signal, so OnPurchaseProceed
        /// cannot tell them apart.
        /// </summary>
        private readonly OnProductBoughtOrRestoredSignal onPurchaseBoughtOrRestoredSignal;
        private readonly OnPurchaseCancelSignal onPurchaseCancelSignal;
        private readonly OnPurchaseFailureSignal onPurchaseFailureSignal;

        public HPurchases(IInstanceProvider instanceProvider)
        {
            purchasesModel = instanceProvider.GetInstance<IPurchasesModel>();
            
            onPurchaseBoughtOrRestoredSignal = instanceProvider.GetInstance<OnProductBoughtOrRestoredSignal>();
            onPurchaseBoughtOrRestoredSignal.AddListener(PurchaseProceedSignalHandler);

            onPurchaseCancelSignal = instanceProvider.GetInstance<OnPurchaseCancelSignal>();
            onPurchaseCancelSignal.AddListener(PurchaseCancelSignalHandler);
            
            onPurchaseFailureSignal = instanceProvider.GetInstance<OnPurchaseFailureSignal>();
            onPurchaseFailureSignal.AddListener(PurchaseFailureSignalHandler);
        }

        /// <summary>
        /// Explicit implementation; each removal mirrors one AddListener in the constructor, so a
        /// disposed facade stops raising purchase events.
        /// </summary>
        void IDisposable.Dispose()
        {
            Debug.Log("[HPurchases] Dispose");

            if (onPurchaseBoughtOrRestoredSignal != null)
                onPurchaseBoughtOrRestoredSignal.RemoveListener(PurchaseProceedSignalHandler);

            if (onPurchaseCancelSignal != null)
                onPurchaseCancelSignal.RemoveListener(PurchaseCancelSignalHandler);

            if (onPurchaseFailureSignal != null)
                onPurchaseFailureSignal.RemoveListener(PurchaseFailureSignalHandler);
        }
        
        /// <summary>
        /// Purchase proceed event.
        /// <list type="bullet">
        /// <item> 
        ///     <term>string</term> 
        ///     <description>Product ID</description>
        /// </item> 
        /// </list> 
        /// </summary>
        [PublicAPI]
        public event UnityAction<string> OnPurchaseProceed;
        
        /// <summary>
        /// Product buying cancelled event.
        /// <list type="bullet">
        /// <item> 
        ///     <term>string</term> 
        ///     <description>Product ID</description>
        /// </item> 
        /// </list> 
        /// </summary>
        [PublicAPI]
        public event UnityAction<string> OnPurchaseCanceled;
        
        /// <summary>
        /// Product buying failed event.
        /// <list type="bullet">
        /// <item> 
        ///     <term>string</term> 
        ///     <description>Product ID</description>
        /// </item> 
        /// <item>
        ///     <term>string</term> 
        ///     <description>Error</description>
        /// </item> 
        /// </list> 
        /// </summary>
        [PublicAPI]
        public event UnityAction<string, string> OnPurchaseFailed;

        /// <summary>
        /// Returns whether the product is available for purchase.
        /// </summary>
        [PublicAPI]
        public bool IsProductAvailable(string productId)
        {
            // Availability is decided by the purchases model; this only forwards the product ID.
            return purchasesModel.IsProductAvailable(productId);
        }

        /// <summary>
        /// Initiate purchase of a product.
        /// </summary>
        /// <param name="productId"> The store-specific product identifier.</param>
        [PublicAPI]
        public void BuyProduct(string productId)
        {
            // Returns nothing. The outcome is reported through OnPurchaseProceed,
            // OnPurchaseCanceled or OnPurchaseFailed when the matching signal arrives for an HBI
            // product.
            purchasesModel.BuyProduct(productId);
        }
        
        /// <summary>
        /// Returns the localized price string of a product.
        /// </summary>
        /// <param name="productId"> The store-specific product identifier.</param>
        /// <param name="isoFormat">Whether returned price is ISO-formatted or not.</param>
        [PublicAPI]
        public string GetLocalizedPrice(string productId, bool isoFormat = true)
        {
            // The ISO-format flag defaults to true and is passed through to the model unchanged.
            return purchasesModel.GetLocalizedPrice(productId, isoFormat);
        }

        private void PurchaseProceedSignalHandler(ProductInfo productInfo) {
            try {
                // Example: a product with idType HBI raises OnPurchaseProceed with its ProductId;
                // a product with any other id type raises nothing. Subscriber exceptions are
                // logged instead of propagating into the signal.
                if(productInfo.idType == ProductIdType.HBI)
                    OnPurchaseProceed.Dispatch(productInfo.ProductId);
            } catch (Exception e) {
                Debug.LogError(e);
            }
        }

        private void PurchaseCancelSignalHandler(ProductInfo productInfo) {
            try {
                // Same HBI filter as for successful purchases; cancels of other products raise no
                // event.
                if(productInfo.idType == ProductIdType.HBI)
                    OnPurchaseCanceled.Dispatch(productInfo.ProductId);
            } catch (Exception e) {
                Debug.LogError(e);
            }
        }

        private void PurchaseFailureSignalHandler(ProductInfo productInfo, string failureMessage) {
            try {
                // The failure message from the signal becomes the event's second argument, after
                // the product ID.
                if(productInfo.idType == ProductIdType.HBI)
                    OnPurchaseFailed.Dispatch(productInfo.ProductId, failureMessage);
            } catch (Exception e) {
                Debug.LogError(e);
            }
        }
    }
}

/*
 * Logs analytics for the in-app purchase lifecycle: attempt, completion, failure, cancellation and
 * Google Play restore. Init subscribes five signals. Lifecycle events go through LogPurchaseEvent,
 * which picks ST2 and ST3 by product id type. All standard events then pass through LogAnalytics,
 * which drops empty strings and non-positive values. A successful purchase also sends a separate
 * af_purchase event with the price in dollars.
 */
using CalsaLio.Economy.PaidItems.API;
using CalsaLio.Purchases.API;
using CalsaLio.Purchases.Implementation;
using CalsaLio.Purchases.Implementation.Signals;
using JetBrains.Annotations;

namespace CalsaLio.Analytics.Models
{
    [UsedImplicitly]
    public class PurchasesAnalyticsModel
    {
        #region variables

        [Inject] private IAnalyticsService analytics;
        [Inject] private AnalyticsEventFactory factory;

        [Inject]
        private OnPurchaseSuccessSignal purchaseSuccess;

        [Inject]
        private OnPurchaseFailureSignal purchaseFailure;

        [Inject]
        private OnPurchaseCancelSignal purchaseCancel;
        
        [Inject]
        private OnPurchaseInitSignal purchaseInit;
        
        [Inject]
        private OnGPPurchaseRestoreSignal purchaseRestore;

        [Inject]
        private IPaidItemsModel paidItemsModel;

        #endregion

        #region methods

        public void Init()
        {
            purchaseSuccess.AddListener(OnPurchaseSuccess);
            purchaseFailure.AddListener(OnPurchaseFailure);
            purchaseCancel.AddListener(OnPurchaseCancel);
            purchaseInit.AddListener(OnPurchaseInitiated);
            purchaseRestore.AddListener(OnPurchaseRestored);
        }

        private void OnPurchaseInitiated(ProductInfo productInfo)
        {
            LogPurchaseEvent(productInfo, "attempt");
        }

        private void OnPurchaseSuccess(ProductInfo productInfo)
        {
            LogPurchaseEvent(productInfo, "completed");
            LogAppsFlyerEvent(productInfo.PriceDollars);
        }

        private void OnPurchaseFailure(ProductInfo productInfo, string message)
        {
            // The failure message is not logged; only the product and price are.
            LogPurchaseEvent(productInfo, "failed");
        }

        private void OnPurchaseCancel(ProductInfo productInfo)
        {
            LogPurchaseEvent(productInfo, "cancelled");
        }
        
        private void OnPurchaseRestored(ProductInfo productInfo)
        {
            // Restore events use ST1 menu and no ST2, with the shop id in ST3 and the price in
            // cents as the value.
            LogAnalytics("restore_gp_iap_completed",
                "menu",
                null,
                productInfo.ShopId,
                productInfo.PriceCents);
        }

        private void LogPurchaseEvent(ProductInfo productInfo, string eventName)
        {
            // Null product info logs nothing.
            if (productInfo == null)
                return;

            string st2, category;

            // Paid customization items are reported as ST2 built from their category and item ids,
            // with ST3 presets. Any other product uses its shop id as ST2 and gets no ST3.
            if (productInfo.idType == ProductIdType.PaidItem)
            {
                var customizationId = paidItemsModel.GetCustomizationId(productInfo.ProductId);
                
                st2 = AnalyticsCategory.IApPurchase.PaidItemSt2(customizationId.categoryID, customizationId.itemID);
                category = "presets";
            }
            else
            {
                st2 = productInfo.ShopId;
                category = null;
            }

            LogAnalytics(eventName,
                "iap_purchase",
                st2,
                category,
                productInfo.PriceCents);
        }

        private void LogAppsFlyerEvent(double localizedPriceDollars)
        {
            // Created directly with AnalyticsEvent.Create rather than the factory. It carries
            // revenue as a dollar amount, with the currency fixed to USD.
            var eventValues = AnalyticsEvent.Create("af_purchase");

            eventValues.Parameter("af_revenue", localizedPriceDollars);
            eventValues.Parameter("af_currency", "USD");
            analytics.LogEvent(eventValues);
        }

        private void LogAnalytics(string StandardEventName, string st1, string st2, string st3, int value)
        {
            var analyticsEvent = factory.CreateEvent(StandardEventName)
                .ST1(st1);

            if (!string.IsNullOrEmpty(st2))
            {
                analyticsEvent.ST2(st2);
            }

            if (!string.IsNullOrEmpty(st3))
            {
                analyticsEvent.ST3(st3);
            }

            // A zero price omits the value field, while 99 cents logs 99.
            if (value > 0)
            {
                analyticsEvent.Value(value);
            }

            analytics.LogEvent(analyticsEvent);
        }
        #endregion
    }
}

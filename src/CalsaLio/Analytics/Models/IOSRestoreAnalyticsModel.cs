/*
 * Logs analytics for the iOS purchase-restore flow and persists whether a restore has completed.
 * Init subscribes four signals, and each handler passes a fixed event name to OnIOSRestoreEvent.
 * That method fills in menu/options, adds the shop id and price when product info is given, and
 * hands off to LogAnalytics, which omits null extras. Only a completed restore supplies product
 * info and sets the persisted flag.
 */
using CalsaLio.Purchases.Implementation;
using CalsaLio.Purchases.Implementation.Signals.IOS;
using CalsaLio.Utils.PlayerPrefs;
using JetBrains.Annotations;

namespace CalsaLio.Analytics.Models
{
    [UsedImplicitly]
    public class IOSRestoreAnalyticsModel
    {
        #region variables

        [Inject] private IAnalyticsService analytics;
        [Inject] private AnalyticsEventFactory factory;

        [Inject]
        private OnRestoreClickAfterRestoreSignal iosRestoreClickAfterRestore;

        [Inject]
        private OnRestoreClickSignal iosRestoreClick;

        [Inject]
        private OnIOSRestoreCompleteSignal iosRestoreComplete;

        [Inject]
        private OnIOSRestoreFailureSignal iosRestoreFailure;

        #endregion

        #region properties

        /// <summary>
        /// Stored under a fixed player-prefs key so it survives restarts. Once set to true, nothing
        /// here sets it back to false.
        /// </summary>
        private readonly BoolPP isPurchaseRestored = new BoolPP("CalsaLio.Analytics.isPurchaseRestored", false);

        #endregion

        #region methods

        public bool IsPurchaseRestored
        {
            get { return isPurchaseRestored; }
            private set { isPurchaseRestored.Value = value; }
        }

        public void Init()
        {
            iosRestoreClickAfterRestore.AddListener(OnIOSRestoreClickedAfterRestore);
            iosRestoreClick.AddListener(OnIOSRestoreClicked);
            iosRestoreFailure.AddListener(OnIOSRestoreFailed);
            iosRestoreComplete.AddListener(OnIOSRestoreCompleted);
        }

        private void OnIOSRestoreClickedAfterRestore()
        {
            OnIOSRestoreEvent("restore_ios_iap_clicked_after_restore");
        }

        private void OnIOSRestoreClicked()
        {
            OnIOSRestoreEvent("restore_ios_iap_clicked");
        }

        private void OnIOSRestoreFailed()
        {
            OnIOSRestoreEvent("restore_ios_iap_failed");
        }

        private void OnIOSRestoreCompleted(ProductInfo productInfo)
        {
            OnIOSRestoreEvent("restore_ios_iap_completed", productInfo);
            // Set after logging, so the completed event is sent before the flag changes.
            IsPurchaseRestored = true;
        }

        private void OnIOSRestoreEvent(string eventName, ProductInfo productInfo = null)
        {
            // The int? cast lets the conditional give null when there is no product, so the value
            // is left off rather than logged as zero.
            LogAnalytics(
                eventName,
                "menu", "options",
                productInfo == null ? null : productInfo.ShopId,
                productInfo == null ? null : (int?)productInfo.PriceCents);
        }
        
        private void LogAnalytics(string StandardEventName, string st1, string st2, string st3, int? value)
        {
            var analyticsEvent = factory.CreateEvent(StandardEventName)
                .ST1(st1)
                .ST2(st2);

            if (st3 != null)
            {
                analyticsEvent.ST3(st3);
            }

            // Only null is skipped, so a product priced at 0 cents still logs a value of 0.
            if (value != null)
            {
                analyticsEvent.Value((int)value);
            }

            analytics.LogEvent(analyticsEvent);
        }
        #endregion
    }
}

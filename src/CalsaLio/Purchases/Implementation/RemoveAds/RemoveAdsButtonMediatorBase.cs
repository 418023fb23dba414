/*
 * Base mediator for a button that buys the RemoveAds product. On register it starts a coroutine
 * that works out the button state and, while the product is not purchasable, repeats every five
 * real-time seconds, so the button can turn on once the store finishes loading. The state is
 * chosen in priority order: ads already disabled gives the purchased look, a config-disabled
 * button is hidden, an unavailable product gets a disabled button, and otherwise the button is
 * enabled. Clicks buy only in the available state, and the bought-or-restored signal switches the
 * button to the purchased look for the RemoveAds product.
 */
using System.Collections;
using CalsaLio.Ads.API.Models;
using CalsaLio.Ads.Configs;
using CalsaLio.Config;
using CalsaLio.Purchases.API;
using CalsaLio.Purchases.Implementation.Signals;
using CalsaLio.Strange;
using CalsaLio.Utils;
using UnityEngine;
using UnityEngine.UI;

namespace CalsaLio.Purchases.Implementation.RemoveAds
{
    public abstract class RemoveAdsButtonMediatorBase<T> : HButtonMediator<T> where T : HButton
    {
        [Inject] protected IPurchasesModel purchasesModel;
        [Inject] protected IAdsEnabledModel adsModel;
        [Inject] protected IConfigService config;
        
        [Inject] protected OnProductBoughtOrRestoredSignal OnProductBoughtOrRestored;

        /// <summary>
        /// Waited with WaitForSecondsRealtime, so a paused Time.timeScale does not stall the
        /// polling.
        /// </summary>
        private const float REFRESHING_DELAY = 5f;

        private RemoveAdsConfig removeAdsConfigCache;
        /// <summary>
        /// Fetched from the config service on first access and cached. If the lookup returns null,
        /// it is tried again on the next access.
        /// </summary>
        protected RemoveAdsConfig removeAdsConfig
        {
            get
            {
                if (removeAdsConfigCache == null)
                {
                    removeAdsConfigCache = config.GetConfig<RemoveAdsConfig>();
                }
                return removeAdsConfigCache;
            }
        }
        
        private Coroutine refreshingStateCoroutine;
        /// <summary>
        /// Starts as not available, so clicks do nothing until the first refresh has run.
        /// </summary>
        private PurchaseState purchaseState = PurchaseState.NotAvailableToPurchase;

        public override void OnRegister()
        {
            base.OnRegister();

            refreshingStateCoroutine = CoroutineManager.StartCoroutine(RefreshStateCoroutine());
            
            OnProductBoughtOrRestored.AddListener(OnProductProcceded);
        }

        public override void OnRemove()
        {
            base.OnRemove();

            OnProductBoughtOrRestored.RemoveListener(OnProductProcceded);

            // The coroutine clears this field when it ends, so only one that is still running is
            // stopped.
            if (refreshingStateCoroutine != null)
            {
                CoroutineManager.StopCoroutine(refreshingStateCoroutine);
            }
        }

        protected override void OnClick()
        {
            if (purchaseState == PurchaseState.AvailableToPurchase)
            {
                purchasesModel.BuyProduct(ProductIdType.RemoveAds);
            }
        }

        /// <summary>
        /// The first refresh runs outside the loop, so if the product is unavailable the loop
        /// refreshes once more at once, then every five seconds. The loop ends on Purchased,
        /// NotEnabled or AvailableToPurchase.
        /// </summary>
        private IEnumerator RefreshStateCoroutine()
        {
            purchaseState = RefreshState();

            while (purchaseState == PurchaseState.NotAvailableToPurchase)
            {
                purchaseState = RefreshState();

                yield return new WaitForSecondsRealtime(REFRESHING_DELAY);
            }

            refreshingStateCoroutine = null;
        }
        
        private PurchaseState RefreshState()
        {
            if (!adsModel.AreAdsEnabled)
            {
                SetStatusToPurchased();
                return PurchaseState.Purchased;
            }
            
            // Normal colors are applied before the enabled check, undoing the purchased colors
            // whenever ads are still on.
            ColorBlock buttonColors = removeAdsConfig.ButtonColors.NormalStateColors;
            View.SetButtonColors(buttonColors);

            if (!removeAdsConfig.IsButtonEnabled)
            {
                Hide();
                return PurchaseState.NotEnabled;
            }
            
            if (!purchasesModel.IsProductAvailable(ProductIdType.RemoveAds))
            {
                SetStatusToNotAvailable();
                return PurchaseState.NotAvailableToPurchase;
            }

            SetStatusToAvailable();
            return PurchaseState.AvailableToPurchase;
        }

        private void OnProductProcceded(ProductInfo productInfo)
        {
            TrySetStatusOnPurchase(productInfo);
        }

        private void TrySetStatusOnPurchase(ProductInfo productInfo)
        {
            if (IsRemoveAdsProduct(productInfo))
            {
                SetStatusToPurchased();
            }
        }

        protected virtual void SetStatusToPurchased()
        {
            ColorBlock colors = removeAdsConfig.ButtonColors.PurchasedStateColors;
            View.SetButtonColors(colors);
            View.DisableButton();
        }
        
        protected virtual void SetStatusToAvailable()
        {
            View.EnableButton();
        }

        protected virtual void SetStatusToNotAvailable()
        {
            View.DisableButton();
        }

        private bool IsRemoveAdsProduct(ProductInfo productInfo)
        {
            return productInfo != null && productInfo.idType.Equals(ProductIdType.RemoveAds);
        }

        protected override void Hide()
        {
            View.Hide(false);
        }
    }
}

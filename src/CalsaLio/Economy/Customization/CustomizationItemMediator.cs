/*
 * Connects one customization item button to the economy, bonus, blocked, paid, ad and purchase
 * models. When the button raises OnInitialization, the mediator stores the id, derives the button
 * state from those models by a fixed priority, and fills in the matching price or ads count. Model
 * events then refresh the look, and clicks are routed by the same derived state. The state is
 * recomputed from the models on each update instead of being read back from the button.
 */
using CalsaLio.API;
using CalsaLio.Audio.API;
using CalsaLio.Config;
using UnityEngine;
using CalsaLio.Strange;
using CalsaLio.Economy.API;
using CalsaLio.Economy.Bonuses.Api;
using CalsaLio.Economy.BlockedItems.Api;
using CalsaLio.Economy.PaidItems.API;
using CalsaLio.Purchases.API;
using CalsaLio.Economy.AdItems.API;

namespace CalsaLio.Economy.Customization
{
    public class CustomizationItemMediator : HButtonMediator<CustomizationItemButton>
    {
        [Inject] private IEconomyModel economy;
        [Inject] private IBonusesModel bonusesModel;
        [Inject] private IBlockedItemsModel blockedItemsModel;
        [Inject] private IPaidItemsModel paidItemsModel;
        [Inject] private IConfigService configService;
        [Inject] private IAudioPlayerModel audioPlayer;
        [Inject] private IPurchasesModel purchasesModel;
        [Inject] private IAdItemsModel adItemModel;
        
        /// <summary>
        /// Set only by OnViewInitialization. UpdateSoftCurrencyPrice, UpdateAdsCount,
        /// UpdateRealCurrencyPrice, OnClick and OnPurchasesInitialized read it, while the unlock,
        /// activation and failure handlers compare against View.ID instead.
        /// </summary>
        private CustomizationID customizationId;
        
        public override void OnRegister()
        {
            base.OnRegister();
            
            View.OnInitialization += OnViewInitialization;
            
            economy.OnCustomizationUnlocked.AddListener(OnCustomizationItemUnlocked);
            economy.OnCustomizationActivated.AddListener(OnCustomizationItemActivated);
            economy.OnCustomizationUnlockFailed.AddListener(OnCustomizationItemUnlockFailed);
            economy.OnSoftCurrency.AddListener(OnSoftCurrencyChange);
            
            adItemModel.OnChanged += AdItemModelOnChanged;
            
            EconomyConfig economyConfig = configService.GetConfig<EconomyConfig>();
            // A config change reruns the whole initialization, so state, icon and price are
            // recomputed from current model data.
            economyConfig.OnChanged += OnConfigUpdate;

            purchasesModel.OnPurchasesInitialized += OnPurchasesInitialized;
        }

        private void AdItemModelOnChanged(CustomizationID customizationID)
        {
            UpdateAdsCount();
        }

        private void OnConfigUpdate(AbstractConfig config)
        {
            OnViewInitialization(View.ID);
        }

        /// <summary>
        /// Order matters here. SetupState applies the derived state first, then the extra label for
        /// that state is written, and only then is Selected applied on top if this item is the
        /// category's active one.
        /// </summary>
        private void OnViewInitialization(CustomizationID customizationId)
        {
            this.customizationId = customizationId;

            var icon = economy.GetCustomizationIcon(customizationId);
            CustomizationButtonState buttonState = GetButtonState(customizationId);
            View.SetupState(icon, buttonState);

            if (buttonState == CustomizationButtonState.ToBuyForRealCurrency)
            {
                UpdateRealCurrencyPrice();
            }
            else if(buttonState == CustomizationButtonState.Ad)
            {
                UpdateAdsCount();
            }
            else
            {
                // Covers every other state. UpdateSoftCurrencyPrice re-derives the state and
                // writes a price only for ToBuyForSoftCurrency, so owned, blocked and bonus items
                // get no price text.
                UpdateSoftCurrencyPrice();
            }

            string activeItemId = economy.GetActiveCustomizationItemID(customizationId.categoryID);
            // Compares item ids within the category. A match promotes the button to Selected.
            View.SetCurrentlyActive(activeItemId == customizationId.itemID);
        }

        /// <summary>
        /// Derives the state in priority order: owned, blocked, paid, retention bonus, letter quest
        /// bonus, ad, and soft currency as the fallback. For example, an unowned item that is both
        /// paid and a retention bonus shows as ToBuyForRealCurrency, and an owned item that is also
        /// blocked shows as Owned. Selected is never returned here; it is layered on through
        /// SetCurrentlyActive.
        /// </summary>
        private CustomizationButtonState GetButtonState(CustomizationID customizationId)
        {
            bool isOwned = economy.IsCustomizationItemUnlocked(customizationId);
            bool isRetentionBonusItem = bonusesModel.IsRetentionBonus(customizationId);
            bool isLetterQuestBonusItem = bonusesModel.IsLetterQuestBonus(customizationId);
            bool isBlocked = blockedItemsModel.IsItemBlocked(customizationId);
            bool isPaidItem = paidItemsModel.IsPaidItem(customizationId);
            bool isAdBonusItem = adItemModel.IsAdItem(customizationId);
            
            CustomizationButtonState buttonState;
            if (isOwned)
            {
                buttonState = CustomizationButtonState.Owned;
            }
            else if (isBlocked)
            {
                buttonState = CustomizationButtonState.Blocked;
            }
            else if (isPaidItem)
            {
                buttonState = CustomizationButtonState.ToBuyForRealCurrency;
            }
            else if (isRetentionBonusItem)
            {
                buttonState = CustomizationButtonState.RetentionBonus;
            }
            else if (isLetterQuestBonusItem)
            {
                buttonState = CustomizationButtonState.LetterQuest;
            }
            else if (isAdBonusItem)
            {
                buttonState = CustomizationButtonState.Ad;
            }
            else
            {
                buttonState = CustomizationButtonState.ToBuyForSoftCurrency;
            }

            return buttonState;
        }

        private void OnCustomizationItemUnlocked(CustomizationID itemIdentifier)
        {
            if (View.ID.Equals(itemIdentifier))
            {
                View.SetOwned();
            }
        }

        private void OnCustomizationItemActivated(CustomizationID itemIdentifier)
        {
            // Every button in the activated item's category reacts. The activated one becomes
            // Selected and a previously Selected sibling drops back to Owned, while buttons in
            // other categories ignore the event.
            if (View.ID.categoryID == itemIdentifier.categoryID)
            {
                View.SetCurrentlyActive(View.ID.itemID == itemIdentifier.itemID);
            }
        }

        private void OnCustomizationItemUnlockFailed(CustomizationID itemIdentifier)
        {
            if (View.ID.Equals(itemIdentifier))
            {
                audioPlayer.PlaySfx(SfxType.Locked);
            }
        }

        /// <summary>
        /// Any balance change reruns the price update, which re-derives the state and writes only
        /// for soft currency items.
        /// </summary>
        private void OnSoftCurrencyChange(SoftCurrencyUpdateData data)
        {
            UpdateSoftCurrencyPrice();
        }
        
        private void UpdateSoftCurrencyPrice()
        {
            CustomizationButtonState buttonState = GetButtonState(customizationId);
            if (buttonState == CustomizationButtonState.ToBuyForSoftCurrency)
            {
                CustomizationItemData itemData = economy.GetCustomizationItem(customizationId);
                View.SetSoftCurrencyPrice(itemData.price);
            }
        }
        
        private void UpdateAdsCount()
        {
            CustomizationButtonState buttonState = GetButtonState(customizationId);
            if (buttonState == CustomizationButtonState.Ad)
            {
                int max = adItemModel.GetAdsToWatchCount(customizationId);
                int current = adItemModel.GetWatchedAdsCount(customizationId);
                View.SetAdsCount(current, max);
            }
        }
        
        /// <summary>
        /// Real currency and ad items start a purchase or an ad unlock. Every other state,
        /// including Owned and soft currency items, goes to the economy's activation attempt. The
        /// button's look changes only through the economy and model events subscribed in
        /// OnRegister.
        /// </summary>
        protected override void OnClick()
        {
            CustomizationButtonState buttonState = GetButtonState(customizationId);
            
            if (buttonState == CustomizationButtonState.ToBuyForRealCurrency)
            {
                string productId = paidItemsModel.GetProductId(customizationId);
                purchasesModel.BuyProduct(productId);
            }
            else if (buttonState == CustomizationButtonState.Ad)
            {
                adItemModel.UnlockItem(customizationId);
            }
            else
            {
                economy.TrySetActiveCustomizationItem(View.ID);
            }
           
        }

        /// <summary>
        /// Refreshes the localized real currency price once the purchases model reports
        /// initialization, for buttons that are still in the paid state.
        /// </summary>
        private void OnPurchasesInitialized()
        {
            if (GetButtonState(customizationId) == CustomizationButtonState.ToBuyForRealCurrency)
            {
                UpdateRealCurrencyPrice();
            }
        }

        /// <summary>
        /// Looks up the store product id for the item and shows the purchases model's localized
        /// price string for it.
        /// </summary>
        private void UpdateRealCurrencyPrice()
        {
            string productId = paidItemsModel.GetProductId(customizationId);
            string localizedPrice = purchasesModel.GetLocalizedPrice(productId, true);
            View.SetRealCurrencyPrice(localizedPrice);  
        }

        /// <summary>
        /// Mirrors each subscription made in OnRegister. A listener added there without a matching
        /// removal here stays attached after this mediator is removed.
        /// </summary>
        public override void OnRemove()
        {
            base.OnRemove();
            
            View.OnInitialization -= OnViewInitialization;
            
            economy.OnCustomizationUnlocked.RemoveListener(OnCustomizationItemUnlocked);
            economy.OnCustomizationActivated.RemoveListener(OnCustomizationItemActivated);
            economy.OnCustomizationUnlockFailed.RemoveListener(OnCustomizationItemUnlockFailed);
            economy.OnSoftCurrency.RemoveListener(OnSoftCurrencyChange);

            adItemModel.OnChanged -= AdItemModelOnChanged;

            EconomyConfig economyConfig = configService.GetConfig<EconomyConfig>();
            economyConfig.OnChanged -= OnConfigUpdate;

            purchasesModel.OnPurchasesInitialized -= OnPurchasesInitialized;
        }
    }
}

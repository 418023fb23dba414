/*
 * Logs analytics for customization presets being chosen, unlocked or failing to unlock. Init
 * subscribes three handlers. The unlock handler picks one of three event shapes from how the item
 * is unlocked: paid items first, then ad items, then the economy-priced path. All three variants
 * share the event name preset_unlocked and differ in ST3 and in what the value field holds.
 * LogPresetUnlocked is public so other models can send the same event with their own ST1 and ST2.
 */
using CalsaLio.Analytics.Extensions;
using CalsaLio.Config;
using CalsaLio.Economy;
using CalsaLio.Economy.AdItems.API;
using CalsaLio.Economy.Customization;
using CalsaLio.Economy.PaidItems.API;
using CalsaLio.Purchases.Implementation.Configs;
using JetBrains.Annotations;

namespace CalsaLio.Analytics.Models
{
    [UsedImplicitly]
    public class CustomizationAnalyticsModel
    {
        [Inject] private IAnalyticsService analytics;
        [Inject] private AnalyticsEventFactory factory;
        [Inject] private IConfigService config;

        [Inject]
        private IPaidItemsModel paidItemsModel;

        [Inject]
        private IAdItemsModel adItemsModel;

        [Inject]
        private OnCustomizationActivatedSignal onCustomizationActivated;

        [Inject]
        private OnCustomizationUnlockedSignal onCustomizationUnlocked;

        [Inject]
        private OnCustomizationUnlockFailedSignal onCustomizationUnlockFailed;

        public void Init()
        {
            onCustomizationActivated.AddListener(LogPresetChosen);
            onCustomizationUnlocked.AddListener(OnCustomizationUnlockedHandler);
            onCustomizationUnlockFailed.AddListener(LogPresetLocked);
        }

        /// <summary>
        /// Value is the item's price from the economy config, looked up on every call. ST3 is left
        /// unset, which tells this variant apart from the IAP and video ones.
        /// </summary>
        public void LogPresetUnlocked(API.CustomizationID customizationID, string st1, string st2)
        {
            analytics.LogEvent(factory.CreateEvent("preset_unlocked")
                .ST1(st1)
                .ST2(st2)

                .Value(config.GetConfig<EconomyConfig>().
                    GetItemData(customizationID).price)

                .Parameter("preset_id", customizationID.ToAnalytics()));
        }

        private void LogPresetUnlockedWithIap(API.CustomizationID customizationID)
        {
            // The paid-item product id is used to find product info in the products config, and
            // the price is taken from there in cents.
            var productID = paidItemsModel.GetProductId(customizationID);
            var productsConfig = config.GetConfig<ProductsConfig>();
            var productInfo = productsConfig.GetProductInfo(productID);

            analytics.LogEvent(factory.CreateEvent("preset_unlocked")
                .ST1("menu")
                .ST2("custom")
                .ST3("with_iap")

                .Value(productInfo.PriceCents)

                .Parameter("preset_id", customizationID.ToAnalytics()));
        }

        private void LogPresetUnlockedWithVideo(API.CustomizationID customizationID)
        {
            // Value here is the number of videos required, not a price, so the value field has
            // different units across preset_unlocked variants.
            var videosToComplete = adItemsModel.GetAdsToWatchCount(customizationID);

            analytics.LogEvent(factory.CreateEvent("preset_unlocked")
                .ST1("menu")
                .ST2("custom")
                .ST3("for_video")

                .Value(videosToComplete)

                .Parameter("preset_id", customizationID.ToAnalytics()));
        }

        private void OnCustomizationUnlockedHandler(API.CustomizationID customizationID)
        {
            // Order matters: an item known to both the paid and the ad items model is logged as an
            // IAP unlock. An item known to neither falls back to the economy price.
            if (paidItemsModel.IsPaidItem(customizationID))
            {
                LogPresetUnlockedWithIap(customizationID);
            }
            else if (adItemsModel.IsAdItem(customizationID))
            {
                LogPresetUnlockedWithVideo(customizationID);
            }
            else
            {
                LogPresetUnlocked(customizationID, "menu", "custom");
            }
        }
        
        /// <summary>
        /// Value is always 1, so summing values counts how many times presets were chosen.
        /// </summary>
        private void LogPresetChosen(API.CustomizationID customizationID)
        {
            analytics.LogEvent(factory.CreateEvent("preset_chosen")
                .ST1("menu")
                .ST2("custom")

                .Value(1)

                .Parameter("preset_id", customizationID.ToAnalytics()));
        }

        /// <summary>
        /// Sent when an unlock fails, with the economy price of the item that stayed locked.
        /// </summary>
        private void LogPresetLocked(API.CustomizationID customizationID)
        {
            analytics.LogEvent(factory.CreateEvent("preset_locked")
                .ST1("menu")
                .ST2("custom")

                .Value(config.GetConfig<EconomyConfig>().
                    GetItemData(customizationID).price)

                .Parameter("preset_id", customizationID.ToAnalytics()));
        }
    }
}

/*
 * Logs a gift_claimed event under menu, custom and retention for a retention bonus. It carries the
 * bonus ID and a numeric value for what was given.
 */
using CalsaLio.Analytics.Extensions;
using CalsaLio.API;
using CalsaLio.Economy;
using CalsaLio.Economy.Bonuses.RetentionBonus.Data;
using CalsaLio.Strange;

namespace CalsaLio.Analytics.Commands {
    public class RetentionBonusCollectedAnalyticsCommand : HCommand {
        [Inject] private IBonusData bonusData;
        [Inject] private IEconomyModel economy;
        [Inject] private IAnalyticsService analytics;
        [Inject] private AnalyticsEventFactory factory;

        public override void Execute() {
            // The value is worked out before the event is built so it can be passed as the
            // item_value parameter.
            int itemValue = GetItemValue(bonusData);
            analytics.LogEvent(factory.CreateEvent(AnalyticsCategory.Menu.Custom.Retention.GIFT_CLAIMED)
                    .ST1(AnalyticsCategory.MENU)
                    .ST2(AnalyticsCategory.Menu.CUSTOM)
                    .ST3(AnalyticsCategory.Menu.Custom.RETENTION)
                    .Value(1)
                    .Parameter(AnalyticsCategory.Menu.Custom.Retention.Params.ITEM_ID, bonusData.ID)
                    .Parameter(AnalyticsCategory.Menu.Custom.Retention.Params.ITEM_VALUE, itemValue),
                AnalyticsServiceType.Everything);
        }

        /// <summary>
        /// A soft-currency bonus reports its amount. An item bonus reports the price of its linked
        /// customization item, or 0 when the economy has no such item. Any other bonus type reports
        /// 0.
        /// </summary>
        private int GetItemValue(IBonusData retentionBonusData) {
            if (bonusData.IsSoftCurrencyBonus())
                return bonusData.Amount;

            if (retentionBonusData is ItemBonusData itemBonusData) {
                var customizationData = economy.GetCustomizationItem(itemBonusData.customizationID);
                return customizationData == null
                    ? 0
                    : customizationData.price;
            }

            return 0;
        }
    }
}

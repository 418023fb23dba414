/*
 * Logs a reward_collected event under gameplay and result, with the injected amount as its value.
 * It builds the event through the factory directly instead of through the AnalyticsCommand base.
 */
using CalsaLio.API;
using CalsaLio.Strange;

namespace CalsaLio.Analytics.Commands {
    public class CurrencyBonusCollectedAnalyticsCommand : HCommand {
        [Inject] private int amount;
        [Inject] private IAnalyticsService analytics;
        [Inject] private AnalyticsEventFactory factory;

        public override void Execute() {
            analytics.LogEvent(factory.CreateEvent(AnalyticsCategory.Gameplay.Result.REWARD_COLLECTED)
                    .ST1(AnalyticsCategory.GAMEPLAY)
                    .ST2(AnalyticsCategory.Gameplay.RESULT)
                    .Value(amount),
                AnalyticsServiceType.Everything);
        }
    }
}

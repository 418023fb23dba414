/*
 * Logs one death event per loss, named by the number of deaths so far and optionally tagged with
 * what caused it.
 */
using CalsaLio.API;
using CalsaLio.Core.Models;
using CalsaLio.Utils.Extensions;

namespace CalsaLio.Analytics.Commands {
    public class GameLostAnalyticsCommand : AnalyticsCommand {
        [Inject] private IGameEndModel gameEndModel;

        public override void Execute() {
            string prefix = AnalyticsCategory.Gameplay.DEATH_;

            // The count is appended to the prefix, so a count of 3 gives death_3.
            string eventName = prefix + gameEndModel.DeathsDuringGameplayCount;
            AnalyticsEvent analyticsEvent = Event(eventName)
                .ST1(AnalyticsCategory.GAMEPLAY);

            // prefab_name is added only when a death reason is set.
            if (gameEndModel.DeathReason.IsNotEmpty()) {
                analyticsEvent.Parameter(AnalyticsCategory.Gameplay.PREFAB_NAME, gameEndModel.DeathReason);
            }

            analytics.LogEvent(analyticsEvent, AnalyticsServiceType.Everything);
        }
    }
}

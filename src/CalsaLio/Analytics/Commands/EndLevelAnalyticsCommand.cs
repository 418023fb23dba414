/*
 * Logs a level_finished event with only GAMEPLAY in ST1 and no value, on top of the shared
 * context.
 */
using CalsaLio.API;

namespace CalsaLio.Analytics.Commands {
    public class EndLevelAnalyticsCommand : AnalyticsCommand {
        public override void Execute() {
            analytics.LogEvent(Event(AnalyticsCategory.Gameplay.LEVEL_FINISHED)
                    .ST1(AnalyticsCategory.GAMEPLAY),
                AnalyticsServiceType.Everything);
        }
    }
}

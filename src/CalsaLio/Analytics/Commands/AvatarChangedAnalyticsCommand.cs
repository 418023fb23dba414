/*
 * Logs an avatar_changed event with menu, options and profile in its three category slots, and no
 * value.
 */
using CalsaLio.API;

namespace CalsaLio.Analytics.Commands {
    public class AvatarChangedAnalyticsCommand : AnalyticsCommand {
        public override void Execute() {
            analytics.LogEvent(Event(AnalyticsCategory.Menu.Options.Profile.AVATAR_CHANGED)
                    .ST1(AnalyticsCategory.MENU)
                    .ST2(AnalyticsCategory.Menu.OPTIONS)
                    .ST3(AnalyticsCategory.Menu.Options.PROFILE),
                AnalyticsServiceType.Everything);
        }
    }
}

/*
 * Calls Init on the continue analytics model, separately from the main analytics start-up command.
 */
using CalsaLio.Analytics.Models;
using CalsaLio.Core.Models;
using CalsaLio.Strange;

namespace CalsaLio.Analytics.Commands {
    public class InitContinueAnalyticsCommand : HCommand {
        [Inject] private ContinueAnalyticsModel continueAnalytics;

        public override void Execute() {
            continueAnalytics.Init();
        }
    }
}

/*
 * Calls Init on the game-state analytics model, separately from the main analytics start-up
 * command.
 */
using CalsaLio.Analytics.Models;
using CalsaLio.Core.Models;
using CalsaLio.Strange;

namespace CalsaLio.Analytics.Commands {
    public class InitGameStateAnalyticsCommand : HCommand {
        [Inject] private GameStateAnalyticsModel gameStateAnalytics;

        public override void Execute() {
            gameStateAnalytics.Init();
        }
    }
}

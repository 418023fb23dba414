/*
 * Logs a game_finished event under gameplay; its value is the current score, read from the score
 * model when the command runs.
 */
using CalsaLio.API;
using CalsaLio.Score;

namespace CalsaLio.Analytics.Commands {
    public class GameEndAnalyticsCommand : AnalyticsCommand {
        [Inject] private IScoreModel score;

        public override void Execute() {
            analytics.LogEvent(Event(AnalyticsCategory.Gameplay.GAME_FINISHED)
                    .ST1(AnalyticsCategory.GAMEPLAY)
                    .Value(score.CurrentScore),
                AnalyticsServiceType.Everything);
        }
    }
}

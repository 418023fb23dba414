/*
 * Logs a game_resumed event under gameplay; its value is the current score, read from the score
 * model when the command runs.
 */
using CalsaLio.API;
using CalsaLio.Score;

namespace CalsaLio.Analytics.Commands {
    public class GameResumeAnalyticsCommand : AnalyticsCommand {
        [Inject] private IScoreModel score;

        public override void Execute() {
            analytics.LogEvent(Event(AnalyticsCategory.Gameplay.GAME_RESUMED)
                    .ST1(AnalyticsCategory.GAMEPLAY)
                    .Value(score.CurrentScore),
                AnalyticsServiceType.Everything);
        }
    }
}

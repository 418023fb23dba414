/*
 * Logs a played_N_times event when the lifetime game count is exactly 3, 5 or 10, and nothing
 * otherwise.
 */
using CalsaLio.API;
using CalsaLio.Statistics.API;

namespace CalsaLio.Analytics.Commands {
    public class GamesCountingAnalyticsCommand : AnalyticsCommand {
        [Inject] private ILifetimeStatistics lifetimeStatistics;

        private readonly int[] gamesToLog = new[] { 3, 5, 10 };

        public override void Execute() {
            int gamesPlayed = lifetimeStatistics.GamesPlayed;
            // Scans the thresholds from largest down and stops at the first one not above the
            // count. With 7 games it stops at 5 without logging; with 5 it logs played_5_times;
            // below 3 nothing matches.
            for (int i = gamesToLog.Length - 1; i >= 0; i--) {
                int gamesToTrack = gamesToLog[i];
                if (gamesPlayed >= gamesToTrack) {
                    if (gamesPlayed == gamesToTrack) {
                        SendEvent(gamesToTrack);
                    }
                    break;
                }
            }
        }

        private void SendEvent(int gameNumber) {
            analytics.LogEvent(Event(string.Format(AnalyticsCategory.Gameplay.PLAYED_N_TIMES, gameNumber))
                    .ST1(AnalyticsCategory.GAMEPLAY),
                AnalyticsServiceType.Everything);
        }
    }
}

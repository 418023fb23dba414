/*
 * Logs one-off milestone events as the best score crosses fixed thresholds. The highest milestone
 * already sent is kept in a persisted int, so milestones are not repeated across sessions.
 */
using CalsaLio.Score;
using CalsaLio.Utils.PlayerPrefs;
using JetBrains.Annotations;

namespace CalsaLio.Analytics.Models
{
    [UsedImplicitly]
    public class HighScoreAnalyticsModel
    {
        #region variables

        private const string HIGHEST_SCORE_LOGGED_KEY = "CalsaLio.Analytics.Model.HighestScoreLogged";

        [Inject] private IAnalyticsService analytics;
        [Inject] private AnalyticsEventFactory factory;

        [Inject]
        private OnBestScoreChangeSignal onBestScoreChange;

        /// <summary>
        /// Must stay in ascending order, because OnBestScore stops at the first threshold above the
        /// new best.
        /// </summary>
        private readonly int[] highScoresToLog = new[] { 10, 25, 50, 75, 100, 150, 200, 250, 500, 1000 };
        private readonly IntPP highestScoreLogged = new IntPP(HIGHEST_SCORE_LOGGED_KEY, 0);

        #endregion

        public void Init()
        {
            onBestScoreChange.AddListener(OnBestScore);
        }

        void OnBestScore(int newBestScore)
        {
            // For example, a best of 60 with 25 already logged walks 10, 25 and 50, and logs only
            // hscore_50.
            for (var i = 0; i < highScoresToLog.Length && highScoresToLog[i] <= newBestScore; i++)
            {
                var value = highScoresToLog[i];
                if (value > highestScoreLogged)
                {
                    LogHighScore(value);
                }
            }
        }

        private void LogHighScore(int value)
        {
            analytics.LogEvent(factory.CreateEvent(string.Format("hscore_{0}", value))
                .ST1("gameplay"));

            // Stored after each event, so a jump over several thresholds logs and records them in
            // ascending order.
            highestScoreLogged.Value = value;
        }
    }
}

/*
 * Logs analytics when the continue countdown completes and when the game is continued. It also
 * records whether a game start has been seen, which CanLogContinue exposes. Init subscribes all
 * three handlers.
 */
using CalsaLio.Core.Signals;
using CalsaLio.GameplayUI.Content.Continue;
using JetBrains.Annotations;

namespace CalsaLio.Analytics.Models
{
    [UsedImplicitly]
    public class ContinueAnalyticsModel
    {
        [Inject] private IAnalyticsService analytics;
        [Inject] private AnalyticsEventFactory factory;

        [Inject] private GameStartSignal gameStart;
        [Inject] private OnContinueCompleteSignal continueComplete;
        [Inject] private GameContinueSignal gameContinue;

        /// <summary>
        /// Set only by OnGameStart, and no handler here resets it, so it stays true after the first
        /// start.
        /// </summary>
        private bool gameStarted;

        public void Init()
        {
            gameStart.AddListener(OnGameStart);
            continueComplete.AddListener(OnTimerComplete);
            gameContinue.AddListener(OnGameContinue);
        }

        private void OnGameStart()
        {
            gameStarted = true;
        }

        /// <summary>
        /// Bound to the continue-complete signal and logged under gameplay/continue with no value.
        /// </summary>
        private void OnTimerComplete()
        {
            analytics.LogEvent(factory.CreateEvent("continue_time_end")
                .ST1("gameplay")
                .ST2("continue"));
        }

        private void OnGameContinue()
        {
            analytics.LogEvent(factory.CreateEvent("game_continued")
                .ST1("gameplay"));
        }

        public bool CanLogContinue
        {
            get { return gameStarted; }
        }
    }
}

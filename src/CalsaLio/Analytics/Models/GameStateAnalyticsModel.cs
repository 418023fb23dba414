/*
 * Keeps a coarse game-state string for analytics. It starts at menu and is switched to pause,
 * game_end or menu by three game signals. Init is virtual and the State setter is protected, so
 * subclasses can add their own states. An override must call base.Init to keep these
 * subscriptions.
 */
using CalsaLio.Core.Signals;
using JetBrains.Annotations;

namespace CalsaLio.Analytics.Models
{
    [UsedImplicitly]
    public class GameStateAnalyticsModel
    {
        #region vatiables

        private string state = "menu";

        [Inject]
        protected GamePauseSignal gamePause;
        [Inject]
        protected GameEndSignal gameEnd;
        [Inject]
        protected GameRestartSignal gameRestart;

        #endregion

        #region properties

        public string State
        {
            get { return state; }
            // Any string is accepted; subclasses write extra values such as their own screen
            // markers.
            protected set { state = value; }
        }

        #endregion

        #region methods

        public virtual void Init()
        {
            gamePause.AddListener(OnGamePause);
            gameEnd.AddListener(OnGameEnd);
            gameRestart.AddListener(OnGameRestart);
        }
        
        private void OnGamePause()
        {
            State = "pause";
        }

        private void OnGameEnd()
        {
            State = "game_end";
        }

        private void OnGameRestart()
        {
            State = "menu";
        }
        #endregion
    }
}

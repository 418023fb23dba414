/*
 * Logs launch-related analytics: back_opened on game restart, and, from the static pause manager,
 * focus_lost when the app pauses and resume when it comes back.
 */
using CalsaLio.Core.Signals;
using CalsaLio.Utils;
using JetBrains.Annotations;

namespace CalsaLio.Analytics.Models
{
    [UsedImplicitly]
    public class LaunchAnalyticsModel
    {
        [Inject] private IAnalyticsService analytics;
        [Inject] private AnalyticsEventFactory factory;

        [Inject]
        private GameRestartSignal gameRestart;

        public void Init()
        {
            gameRestart.AddListener(OnGameRestart);
            // This is a static event, so PauseManager keeps a reference to this instance; nothing
            // here unsubscribes.
            PauseManager.OnPause += OnApplicationPause;
        }

        private void OnGameRestart()
        {
            analytics.LogEvent(factory.CreateEvent("back_opened")
                .ST1("launch")

                .Value(1));
        }

        private void OnApplicationPause(bool pauseStatus)
        {
            // True means the app went to the background (gameplay/focus_lost). False means it
            // returned (launch/resume, value 1).
            if (pauseStatus)
            {
                analytics.LogEvent(factory.CreateEvent("focus_lost")
                    .ST1("gameplay"));
            }
            else
            {
                analytics.LogEvent(factory.CreateEvent("resume")
                    .ST1("launch")

                    .Value(1));
            }
        }
    }
}

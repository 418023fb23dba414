/*
 * Logs a launch event as soon as the command runs. It then waits until both the Gameplay and
 * GameplayUI scenes are loaded and logs launch_opened, each event with a value of 1.
 */
using System.Collections;
using CalsaLio.API;
using CalsaLio.Strange;
using CalsaLio.Utils;

namespace CalsaLio.Analytics.Commands {
    public class OnAppStartAnalyticsEventCommand : HCommand {
        [Inject] private IAnalyticsService analytics;
        [Inject] private AnalyticsEventFactory factory;

        public override void Execute() {
            OnAppStart();
        }

        private void OnAppStart() {
            analytics.LogEvent(factory.CreateEvent(AnalyticsCategory.Launch.LAUNCH)
                    .ST1(AnalyticsCategory.LAUNCH)
                    .Value(1),
                AnalyticsServiceType.Everything);

            // The wait runs in a coroutine, so Execute returns at once while the second event is
            // still pending.
            CoroutineManager.StartCoroutine(LogLaunchOpened());
        }

        private IEnumerator LogLaunchOpened() {
            // Checks once per frame until both scenes report loaded; there is no limit on how long
            // it waits.
            while (!CheckScenesLoaded()) {
                yield return null;
            }

            analytics.LogEvent(factory.CreateEvent(AnalyticsCategory.Launch.LAUNCH_OPENED)
                    .ST1(AnalyticsCategory.LAUNCH)
                    .Value(1),
                AnalyticsServiceType.Everything);
        }

        private bool CheckScenesLoaded() {
            return SceneUtils.IsSceneLoaded("Gameplay") && SceneUtils.IsSceneLoaded("GameplayUI");
        }
    }
}

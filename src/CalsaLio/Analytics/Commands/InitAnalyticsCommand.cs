/*
 * Starts the analytics models by calling Init once on each of the nine injected models, in the
 * order listed. The command keeps no state and does nothing else.
 */
using CalsaLio.Analytics.Models;
using CalsaLio.Strange;

namespace CalsaLio.Analytics.Commands {
    public class InitAnalyticsCommand : HCommand {
        [Inject] private CustomizationAnalyticsModel customizationAnalytics;
        [Inject] private HighScoreAnalyticsModel highScoreAnalytics;
        [Inject] private LaunchAnalyticsModel launchAnalytics;
        [Inject] private InputAnalyticsModel inputAnalytics;
        [Inject] private PurchasesAnalyticsModel purchasesAnalytics;
        [Inject] private IOSRestoreAnalyticsModel iosRestoreAnalytics;
        [Inject] private LetterQuestAnalyticsModel lettersAnalytics;
        [Inject] private AdsEnabledAnalyticsModel adsEnabledAnalyticsModel;
        [Inject] private AdItemsAnalyticsModel adItemsAnalyticsModel;

        public override void Execute() {
            InitAnalytics();
        }

        /// <summary>
        /// AdsEnabledAnalyticsModel is also read by the event factory, which uses it to fill the
        /// display_rewards parameter on every event.
        /// </summary>
        private void InitAnalytics() {
            customizationAnalytics.Init();
            highScoreAnalytics.Init();
            
            launchAnalytics.Init();
            inputAnalytics.Init();
            purchasesAnalytics.Init();
            iosRestoreAnalytics.Init();
            lettersAnalytics.Init();
            adsEnabledAnalyticsModel.Init();
            adItemsAnalyticsModel.Init();
        }
    }
}

/*
 * Builds each analytics event with a common set of context parameters, so each command only adds
 * its own category slots and value. CreateEvent reads user, profile, economy, score, statistics
 * and ads state through injected services at call time, so the values reflect the moment the event
 * is made. It then adds challenge parameters only while a challenge is active, and the experiment
 * group only when one is configured. The experiment-group config is looked up lazily and kept in a
 * field once found.
 */
using CalsaLio.Analytics.Configs;
using CalsaLio.Ads.API.Models;
using CalsaLio.Analytics.Extensions;
using CalsaLio.Analytics.Models;
using CalsaLio.Auth;
using CalsaLio.Challenges.API.Models;
using CalsaLio.Config;
using CalsaLio.Database;
using CalsaLio.Economy;
using CalsaLio.Profile;
using CalsaLio.Score;
using CalsaLio.Statistics.API;
using CalsaLio.Utils.Extensions;
using JetBrains.Annotations;

namespace CalsaLio.Analytics {
    /// <summary>
    /// Tells JetBrains inspections that the class is used even though no visible code constructs
    /// it; commands receive it through injection.
    /// </summary>
    [UsedImplicitly]
    public class AnalyticsEventFactory {
        [Inject] private IAuthService auth;
        [Inject] private ILifetimeStatistics lifestimeStats;
        [Inject] private ISessionStatistics sessionStatistics;
        [Inject] private IEconomyStatistics economyStats;
        [Inject] private IProfileModel profile;
        [Inject] private IConfigService config;
        [Inject] private IEconomyModel economy;
        [Inject] private IScoreModel score;
        [Inject] private IAdsEnabledModel adsModel;
        [Inject] private IChallengesModel challengesModel;
        [Inject] private AdsEnabledAnalyticsModel adsEnabledAnalyticsModel;

        /// <summary>
        /// Set on the first non-null lookup. While the config service returns null it stays null,
        /// and the lookup is repeated on the next event.
        /// </summary>
        private ExperimentGroupConfig experimentGroupConfig;

        public AnalyticsEvent CreateEvent(string eventName) {
            AnalyticsEvent customEvent = AnalyticsEvent.Create(eventName)
                .Parameter("sku", config.GetConfig<AnalyticsConfig>().HBI.Sku)
                .Parameter("id", auth.UserID)
                .Parameter("id_type", auth.GetUserIDType())
                .Parameter("sessions", lifestimeStats.SessionsCount)
                .Parameter("avatar_id", profile.Avatar)
                .Parameter("nickname", profile.Nickname)
                .Parameter("online", ConnectionMonitor.IsConnected)
                .Parameter("chips", economy.SoftCurrency)
                .Parameter("best_score", score.BestScore)
                .Parameter("taps", lifestimeStats.TapsCount)
                .Parameter("games", lifestimeStats.GamesPlayed)
                .Parameter("gifts_claimed", economyStats.RetentionBonusesClaimed)
                .Parameter("chips_added", economyStats.SoftCurrencyBalance.added)
                .Parameter("chips_spent", economyStats.SoftCurrencyBalance.spent)
                .Parameter("display_rewards", adsEnabledAnalyticsModel.RewardAdsStringForAnalytics)
                .Parameter("ads_status", adsModel.AreAdsEnabled)
                .Parameter("level", lifestimeStats.CurrentLevel)
                .Parameter("stage", sessionStatistics.CurrentStage);

            // challenge_id and challenge_n are added only while a challenge is active, so
            // ActiveChallenge is never read otherwise.
            if (challengesModel.IsChallengeActive) {
                ChallengeData challengeData = challengesModel.ActiveChallenge;
                customEvent.Parameter("challenge_id", challengeData.ConfigData.Id)
                    .Parameter("challenge_n", challengeData.Index);
            }

            // axgroup is left out when the name is empty, so events outside an experiment carry no
            // such key.
            string experimentGroup = GetExperimentGroupName();
            if (!experimentGroup.IsNullOrEmpty()) {
                customEvent.Parameter("axgroup", experimentGroup);
            }

            return customEvent;
        }

        private string GetExperimentGroupName() {
            if (experimentGroupConfig == null) {
                experimentGroupConfig = config.GetConfig<ExperimentGroupConfig>();
            }

            return experimentGroupConfig == null ? string.Empty : experimentGroupConfig.ExperimentGroupName;
        }
    }
}

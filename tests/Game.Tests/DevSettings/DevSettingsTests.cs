/*
 * Checks which gated buttons onboarding lets the game show. Shown renders the four gated buttons
 * as a 1/0 string in the order of Gated. The tests change statistics, letters, saved play time and
 * config, then call Refresh or Init and compare that string with the saved list of triggered
 * states.
 */
using System.Linq;
using CalsaLio.Challenges.API;
using CalsaLio.Config;
using CalsaLio.GameplayUI.Config;
using CalsaLio.LetterCollection.API;
using CalsaLio.Onboarding.API.Models;
using CalsaLio.Statistics.API;
using UnityEngine;
using Xunit;

namespace Game.Tests.DevSettings
{
    public class DevSettingsTests : EngineTest
    {
        private static readonly GameplayUIElementType[] Gated =
        {
            GameplayUIElementType.CustomizationButton, GameplayUIElementType.LetterQuestButton,
            GameplayUIElementType.ChallengesButton, GameplayUIElementType.LeaderboardsButton,
        };

        /// <summary>
        /// For example, "1,0,0,0" means only the customization button may show.
        /// </summary>
        private static string Shown(IOnboardingModel onboarding) =>
            string.Join(",", Gated.Select(type => onboarding.CanShow(type) ? "1" : "0"));

        private static void CollectLetter()
        {
            var letters = GameStart.Get<ILetterQuestModel>();
            Assert.True(letters.TryGetLetter(out char letter, true));
            letters.CollectLetter(letter, true);
        }

        [Fact]
        public void OnboardingUnlocksOneGroupPerGameByGamesTimeAndLetters()
        {
            GameStart.ToMenu();
            var onboarding = GameStart.Get<IOnboardingModel>();
            Assert.Equal("0,0,0,0", Shown(onboarding));
            Assert.True(onboarding.CanShow(GameplayUIElementType.PauseButton));

            // Three games meet more than one rule, yet each Refresh unlocks only one more group,
            // in Gated order.
            GameStart.Get<ILifetimeStatistics>().GamesPlayed = 3;
            onboarding.Refresh();
            Assert.Equal("1,0,0,0", Shown(onboarding));
            onboarding.Refresh();
            Assert.Equal("1,1,0,0", Shown(onboarding));

            // A collected letter lets the next Refresh unlock challenges. Then 300 s of saved play
            // time unlocks leaderboards.
            CollectLetter();
            onboarding.Refresh();
            Assert.Equal("1,1,1,0", Shown(onboarding));

            PlayerPrefs.SetString("CalsaLio.Statistics.timeSpentInGame", "300");
            onboarding.Refresh();
            Assert.Equal("1,1,1,1", Shown(onboarding));
            // The saved states list the unlocked types comma-separated, in the order they were
            // unlocked.
            Assert.Equal("CustomizationButton,LetterQuestButton,ChallengesButton,LeaderboardsButton",
                PlayerPrefs.GetString("CalsaLio.Onboarding.TriggredStates"));
        }

        [Fact]
        public void OnboardingUnlocksEveryMetRuleForOldPlayersButNoDisabledFeature()
        {
            GameStart.ToMenu();
            var stats = GameStart.Get<ILifetimeStatistics>();
            // With a second session, Init unlocks every rule already met at once. Challenges stay
            // hidden because the config turns them off, and leaderboards stay hidden because no
            // play time was saved.
            stats.SessionsCount = 2;
            stats.GamesPlayed = 3;
            CollectLetter();
            GameStart.Get<IConfigService>().GetConfig<ChallengesConfig>().ApplyJson("{\"isEnabled\": false}");
            var onboarding = GameStart.Get<IOnboardingModel>();
            onboarding.Init();

            Assert.Equal("1,1,0,0", Shown(onboarding));
            Assert.Equal("CustomizationButton,LetterQuestButton", PlayerPrefs.GetString("CalsaLio.Onboarding.TriggredStates"));
        }
    }
}

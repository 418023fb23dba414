using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using CalsaLio.Analytics;
using CalsaLio.Challenges.API;
using CalsaLio.ClearData.API;
using CalsaLio.Config;
using CalsaLio.Development.API.Models;
using CalsaLio.Development.Implementation.ConfigTabs;
using CalsaLio.GameplayUI.Config;
using CalsaLio.LetterCollection.API;
using CalsaLio.Onboarding.API.Models;
using CalsaLio.Statistics.API;
using SRDebugger;
using SRDebugger.Services;
using SRF.Service;
using UnityEngine;
using UnityEngine.UI;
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

            GameStart.Get<ILifetimeStatistics>().GamesPlayed = 3;
            onboarding.Refresh();
            Assert.Equal("1,0,0,0", Shown(onboarding));
            onboarding.Refresh();
            Assert.Equal("1,1,0,0", Shown(onboarding));

            CollectLetter();
            onboarding.Refresh();
            Assert.Equal("1,1,1,0", Shown(onboarding));

            PlayerPrefs.SetString("CalsaLio.Statistics.timeSpentInGame", "300");
            onboarding.Refresh();
            Assert.Equal("1,1,1,1", Shown(onboarding));
            Assert.Equal("CustomizationButton,LetterQuestButton,ChallengesButton,LeaderboardsButton",
                PlayerPrefs.GetString("CalsaLio.Onboarding.TriggredStates"));
        }

        [Fact]
        public void OnboardingUnlocksEveryMetRuleForOldPlayersButNoDisabledFeature()
        {
            GameStart.ToMenu();
            var stats = GameStart.Get<ILifetimeStatistics>();
            stats.SessionsCount = 2;
            stats.GamesPlayed = 3;
            CollectLetter();
            GameStart.Get<IConfigService>().GetConfig<ChallengesConfig>().ApplyJson("{\"isEnabled\": false}");
            var onboarding = GameStart.Get<IOnboardingModel>();
            onboarding.Init();

            Assert.Equal("1,1,0,0", Shown(onboarding));
            Assert.Equal("CustomizationButton,LetterQuestButton", PlayerPrefs.GetString("CalsaLio.Onboarding.TriggredStates"));
        }

        [Fact]
        public void ClearDataWipesSavedProgressAnalyticsAndDevConsole()
        {
            Engine.Reset(DataPath, true);
            GameStart.ToMenu();
            GameStart.Get<ILifetimeStatistics>().GamesPlayed = 7;
            PlayerPrefs.SetInt("CalsaLio.Game.BestScore", 42);
            string analyticsId = GameStart.Get<IAnalyticsUserID>().UserId;
            Assert.NotEmpty(DevPanel.Options());

            GameStart.Get<ClearDataSignal>().Dispatch();
            PlayerPrefs.Reload();

            Assert.False(PlayerPrefs.HasKey("CalsaLio.Game.BestScore"));
            Assert.Equal(0, GameStart.Get<ILifetimeStatistics>().GamesPlayed);
            Assert.NotEqual(analyticsId, GameStart.Get<IAnalyticsUserID>().UserId);
            Assert.Empty(GameStart.Get<IHOptionsService>().Options);
            Assert.False(SRServiceManager.HasService<IOptionsService>());
        }

        [Fact]
        public void DevPanelListsEachDevActionOnceAndRunsThem()
        {
            Engine.Reset(DataPath, true);
            GameStart.ToMenu();
            var options = DevPanel.Options().ToList();
            Assert.Single(options, "Default/Log configs");
            Assert.Contains("Time Scale/TimeScale = 1", options);
            Assert.Contains((List<KeyValuePair<string, List<InfoEntry>>>)SRDebug.Instance.GetType().GetField("SystemInfo", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(SRDebug.Instance), c => c.Key == "Framework" && c.Value.Any(e => e.Title.StartsWith("Build date")));

            Assert.True(DevPanel.Run("Log configs"));
            Assert.True(DevPanel.Run("Log configs"));
            var window = Object.FindObjectOfType<ConfigsWindow>();
            Assert.True(window.gameObject.activeSelf);
            var buttons = window.GetComponentsInChildren<ConfigButton>();
            var configs = Resources.FindObjectsOfTypeAll<AbstractConfig>().OrderBy(x => x.ConfigID).ToList();
            Assert.Equal(configs.Count, buttons.Length);
            Assert.Equal(configs[0].ConfigID + " ▼", buttons[0].GetComponentInChildren<Text>().text);

            Assert.True(DevPanel.Run("Toggle fps counter"));
            Assert.True(DevPanel.Run("TimeScale = 0.5"));
            Assert.Equal((1, 0.5f), (PlayerPrefs.GetInt("CalsaLio.Development.FPS.Text", 0), Time.timeScale));

            var actions = GameStart.Get<IDevCustomActionsModel>();
            var runs = 0;
            actions.AddCustomAction("Game cheat", () => runs++, "Game");
            Assert.True(DevPanel.Run("Game/Game cheat"));
            actions.RemoveCustomAction("Game cheat");
            Assert.Equal((1, false), (runs, DevPanel.Run("Game cheat")));
        }
    }
}

using System.Collections.Generic;
using System.Linq;
using CalsaLio.Audio.Implementation;
using CalsaLio.Config;
using CalsaLio.Core.Signals;
using CalsaLio.GDPR.API;
using CalsaLio.Loader;
using CalsaLio.Quit;
using CalsaLio.Score;
using CalsaLio.Utils.PlayerPrefs;
using CalsaLio.Windows;
using CalsaLio.Windows.Factory;
using CalsaLio.Windows.Windows;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using Xunit;

namespace Game.Tests.Toolkit
{
    public class ToolkitTests : EngineTest
    {
        [Fact]
        public void WindowStackShowsAndHidesWindows()
        {
            GameStart.ToMenu();
            var windows = GameStart.Get<IWindowModel>();
            var factory = GameStart.Get<WindowFactory>();
            int shown = 0, hidden = 0;
            windows.OnWindowShow += _ => shown++;
            windows.OnWindowHide += _ => hidden++;

            var quit = factory.CreateWindow<QuitWindow>();
            quit.Show();
            var info = factory.CreateWindow<InfoWindow>();
            info.Instance.InitWindow("Title", "Content", "Ok");
            info.Show();
            Engine.Run(0.1f);
            Assert.Equal(2, windows.WindowsCount);
            Assert.Same(info.Instance, windows.GetTop());
            Assert.Equal(quit.Instance.transform.parent, windows.WindowsParent);

            windows.HideTopWindow();
            Engine.Run(0.1f);
            Assert.Same(quit.Instance, windows.GetTop());
            Assert.True(info.Instance == null);

            windows.Hide<QuitWindow>();
            Engine.Run(0.1f);
            Assert.Equal(0, windows.WindowsCount);
            Assert.Equal((2, 2), (shown, hidden));
        }

        [Fact]
        public void CloseButtonHidesItsWindow()
        {
            GameStart.ToMenu();
            var windows = GameStart.Get<IWindowModel>();
            var quit = GameStart.Get<WindowFactory>().CreateWindow<QuitWindow>();
            quit.Show();
            Engine.Run(0.1f);

            var no = quit.Instance.transform.Cast<Transform>().First(t => t.name == "Panel").Cast<Transform>().First(t => t.name == "No").gameObject;
            ExecuteEvents.Execute(no, new PointerEventData(EventSystem.current), ExecuteEvents.pointerClickHandler);
            Engine.Run(0.1f);

            Assert.Equal(0, windows.WindowsCount);
            Assert.True(quit.Instance == null);
        }

        [Fact]
        public void ConfigsComeFromTheShippedAssetsAndTellChanges()
        {
            GameStart.ToMenu();
            var configs = GameStart.Get<IConfigService>();
            var audio = configs.GetConfig<AudioConfig>();
            Assert.NotNull(audio);
            Assert.Equal("1234567890", configs.GetConfig<AppIdentificationConfig>().IOSAppId);

            AbstractConfig changed = null;
            int signals = 0;
            audio.OnChanged += config => changed = config;
            configs.OnChanged.AddListener(() => signals++);
            audio.ApplyJson("{}");

            Assert.Same(audio, changed);
            Assert.Equal(1, signals);
        }

        [Fact]
        public void TypedPrefKeepsItsValueAcrossReload()
        {
            new IntPP("test.count", 3).Value = 7;
            new BoolPP("test.flag").Value = true;

            Engine.Reset(DataPath, false);

            Assert.Equal(7, (int)new IntPP("test.count", 3));
            Assert.True(new BoolPP("test.flag").Value);
            Assert.Equal(3, new IntPP("test.other", 3).Value);
        }

        [Fact]
        public void GameplayLoadHoldsTheLaunchSequenceUntilRelease()
        {
            PlayerConsents.SetGDPRConsent();
            PlayerConsents.SetAdsConsent(true);
            Engine.LoadFirstScene(SceneName.SPLASH);
            while (!SceneManager.GetSceneByName(SceneName.CORE).isLoaded)
            {
                Engine.Frame();
            }
            // Core has launched; LoadGameplayCommand holds the rest of the sequence (ResetCurrentScore…) until Release.
            var log = new List<string>();
            GameStart.Get<IScoreModel>().OnCurrentScoreChange.AddListener(score => log.Add($"score {score} in {SceneManager.GetActiveScene().name}"));
            GameStart.Get<GameSceneLoadedSignal>().AddListener(() => log.Add($"loaded in {SceneManager.GetActiveScene().name}"));

            Engine.Run(1f);
            Assert.Equal(new[] { "score 0 in Gameplay", "loaded in Gameplay" }, log);
        }
    }
}

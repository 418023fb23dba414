using CalsaLio.Audio.Implementation;
using CalsaLio.Config;
using CalsaLio.Core.Signals;
using CalsaLio.Loader;
using CalsaLio.Quit;
using CalsaLio.Utils.PlayerPrefs;
using CalsaLio.Windows;
using CalsaLio.Windows.Factory;
using CalsaLio.Windows.Windows;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

namespace Game.Tests.Toolkit
{
    public class ToolkitTests : EngineTest
    {
        [Fact]
        public void WindowStackShowsAndHidesWindows()
        {
            var context = ToolkitContext.Create();
            var windows = context.Get<IWindowModel>();
            var factory = context.Get<WindowFactory>();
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
            var context = ToolkitContext.Create();
            var windows = context.Get<IWindowModel>();
            var quit = context.Get<WindowFactory>().CreateWindow<QuitWindow>();
            quit.Show();
            Engine.Run(0.1f);

            var no = quit.Instance.transform.Find("Panel/No").gameObject;
            ExecuteEvents.Execute(no, new PointerEventData(EventSystem.current), ExecuteEvents.pointerClickHandler);
            Engine.Run(0.1f);

            Assert.Equal(0, windows.WindowsCount);
            Assert.True(quit.Instance == null);
        }

        [Fact]
        public void ConfigsComeFromTheShippedAssetsAndTellChanges()
        {
            var configs = ToolkitContext.Create().Get<IConfigService>();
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
        public void RetainedCommandHoldsItsSequenceUntilRelease()
        {
            var context = ToolkitContext.Create();
            context.Get<GameSceneLoadedSignal>().AddListener(() => ToolkitContext.Log.Add("scene loaded signal"));
            Engine.Run(0.5f);

            Assert.Equal(new[] { "after load: True", "scene loaded signal" }, ToolkitContext.Log);
        }
    }
}

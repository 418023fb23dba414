using System.Collections.Generic;
using CalsaLio.Audio.Commands;
using CalsaLio.Config;
using CalsaLio.Core.Signals;
using CalsaLio.Loader;
using CalsaLio.Strange;
using CalsaLio.Windows.Commands;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Game.Tests.Toolkit
{
    /// <summary>
    /// A first context binding the toolkit's core parts the way CoreContext does, with the window
    /// context of the Core scene beside it.
    /// </summary>
    public class ToolkitContext : HContext
    {
        public static readonly List<string> Log = new List<string>();

        public ToolkitContext(MonoBehaviour view) : base(view)
        {
        }

        protected override void mapBindings()
        {
            injectionBinder.Bind<GameSceneLoadedSignal>().ToSingleton().CrossContext();
            commandBinder.Bind<HMapContextBindingsSignal>()
                .To<BindAudioCommand>()
                .To<BindConfigCommand>()
                .InSequence();
            commandBinder.Bind<HPostContextBindingsSignal>()
                .To<StartWindowContextCommand>()
                .To<InitConfigCommand>()
                .To<InitAudioCommand>()
                .InSequence();
            commandBinder.Bind<HLaunchContextSignal>()
                .To<LoadGameplayCommand>()
                .To<LogGameplaySceneCommand>()
                .InSequence();
        }

        /// <summary>
        /// Starts a toolkit context and the Core scene's window context on the first frame, as the engine
        /// runs them; the gameplay scene loads on the next frames.
        /// </summary>
        public static ToolkitContext Create()
        {
            Log.Clear();
            new GameObject("ToolkitContext").AddComponent<ToolkitContextView>();
            Object.Instantiate(Resources.Load<GameObject>("Core/WindowContext"));
            Engine.Frame();
            return GetContext<ToolkitContext>();
        }

        public T Get<T>() => injectionBinder.GetInstance<T>();
    }

    public class ToolkitContextView : HContextView<ToolkitContext>
    {
    }

    public class LogGameplaySceneCommand : HCommand
    {
        public override void Execute()
        {
            ToolkitContext.Log.Add("after load: " + SceneManager.GetSceneByName(SceneName.GAMEPLAY).isLoaded);
        }
    }
}

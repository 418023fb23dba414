using CalsaLio.Audio.Commands;
using CalsaLio.Auth;
using CalsaLio.Config;
using CalsaLio.Database;
using CalsaLio.Firebase;
using CalsaLio.Leaderboards;
using CalsaLio.Profile;
using CalsaLio.Profile.Avatars;
using CalsaLio.Score;
using CalsaLio.Strange;
using CalsaLio.Windows.Commands;
using UnityEngine;

namespace Game.Tests.Online
{
    /// <summary>
    /// A first context binding sign-in, database, profile, score and leaderboards as CoreContext
    /// does, with the leaderboard window views mediated in it.
    /// </summary>
    public class OnlineContext : HContext
    {
        public OnlineContext(MonoBehaviour view) : base(view)
        {
        }

        protected override void mapBindings()
        {
            injectionBinder.Bind<IProfileModel>().To<ProfileModel>().ToSingleton().CrossContext();
            injectionBinder.Bind<AvatarsFactory>().ToValue(Object.FindObjectOfType<AvatarsFactory>()).CrossContext();
            commandBinder.Bind<HMapContextBindingsSignal>()
                .To<BindAudioCommand>()
                .To<BindAuthCommand>()
                .To<BindConfigCommand>()
                .To<BindCoreLeaderboardsCommand>()
                .To<BindScoreCommand>()
                .To<BindLeaderboardsWindowCommand>()
                .To<BindAvatarsWindowCommand>()
                .InSequence();
            commandBinder.Bind<HPostContextBindingsSignal>()
                .To<StartWindowContextCommand>()
                .To<InitConfigCommand>()
                .To<CreateFirebaseAppCommand>()
                .To<InitAuthCommand>()
                .To<InitProfileCommand>()
                .To<InitAudioCommand>()
                .To<StartConnectionMonitorCommand>()
                .To<SignInAuthCommand>()
                .InSequence();
        }

        /// <summary>
        /// Starts the context on the first frame; sign-in completes on the next ones.
        /// </summary>
        public static OnlineContext Create()
        {
            Object.Instantiate(Resources.Load<GameObject>("Profile/AvatarsFactory"));
            new GameObject("OnlineContext").AddComponent<OnlineContextView>();
            Object.Instantiate(Resources.Load<GameObject>("Core/WindowContext"));
            Engine.Frame();
            return GetContext<OnlineContext>();
        }

        public T Get<T>() => injectionBinder.GetInstance<T>();
    }

    public class OnlineContextView : HContextView<OnlineContext>
    {
    }
}

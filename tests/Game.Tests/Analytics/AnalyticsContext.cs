using CalsaLio.Analytics.Commands;
using CalsaLio.Core.Commands;
using CalsaLio.Profile;
using CalsaLio.Profile.Avatars;
using CalsaLio.Statistics.Commands;
using CalsaLio.Strange;
using UnityEngine;

namespace Game.Tests.Analytics
{
    /// <summary>
    /// A first context binding the parts analytics and statistics rest on with CoreContext's binders,
    /// in its order.
    /// </summary>
    public class AnalyticsContext : HContext
    {
        public AnalyticsContext(MonoBehaviour view) : base(view)
        {
        }

        protected override void mapBindings()
        {
            injectionBinder.Bind<IProfileModel>().To<ProfileModel>().ToSingleton().CrossContext();
            injectionBinder.Bind<AvatarsFactory>().ToValue(Object.FindObjectOfType<AvatarsFactory>()).CrossContext();
            commandBinder.Bind<HMapContextBindingsSignal>()
                .To<BindGameSignalsCommand>()
                .To<CalsaLio.Onboarding.ContextBinding.BindOnboardingCommand>()
                .To<CalsaLio.Audio.Commands.BindAudioCommand>()
                .To<BindStatisticsCommand>()
                .To<CalsaLio.Auth.BindAuthCommand>()
                .To<CalsaLio.Config.BindConfigCommand>()
                .To<CalsaLio.Leaderboards.BindCoreLeaderboardsCommand>()
                .To<CalsaLio.Score.BindScoreCommand>()
                .To<CalsaLio.GameplayUI.Content.Continue.Commands.BindContinueCommand>()
                .To<CalsaLio.Ads.ContextBinding.BindAdsCommand>()
                .To<CalsaLio.Economy.BindCoreEconomyCommand>()
                .To<BindCoreAnalyticsCommand>()
                .To<CalsaLio.Rate.ContextBinding.BindRaterCommand>()
                .To<CalsaLio.Purchases.Commands.BindPurchasesCommand>()
                .To<CalsaLio.LetterCollection.ContextBinding.BindLettersCommand>()
                .To<CalsaLio.Economy.BlockedItems.ContextBinding.BindBlockedItemsCommand>()
                .To<CalsaLio.Challenges.ContextBinding.BindChallengesCommand>()
                .To<CalsaLio.Economy.PaidItems.ContextBinding.BindPaidItemsCommand>()
                .To<CalsaLio.Economy.AdItems.ContextBinding.BindAdItemsCommand>()
                .InSequence();
            commandBinder.Bind<HPostContextBindingsSignal>()
                .To<UpdateSessionsCountCommand>()
                .To<CalsaLio.Windows.Commands.StartWindowContextCommand>()
                .To<CalsaLio.Config.InitConfigCommand>()
                .To<InitEconomyCommand>()
                .To<InitAnalyticsCommand>()
                .To<CalsaLio.LetterCollection.ContextBinding.InitLettersCommand>()
                .To<CalsaLio.Challenges.ContextBinding.InitChallengesModelCommand>()
                .To<CalsaLio.Onboarding.API.Commands.InitOnboardingModelCommand>()
                .InSequence();
        }

        public static AnalyticsContext Create()
        {
            new GameObject("AnalyticsContext").AddComponent<AnalyticsContextView>();
            Object.Instantiate(Resources.Load<GameObject>("Core/WindowContext"));
            Engine.Frame();
            return GetContext<AnalyticsContext>();
        }

        public T Get<T>() => injectionBinder.GetInstance<T>();
    }

    public class AnalyticsContextView : HContextView<AnalyticsContext>
    {
    }
}

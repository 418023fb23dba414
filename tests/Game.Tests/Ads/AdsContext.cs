using System.Reflection;
using CalsaLio.Ads.ContextBinding;
using CalsaLio.Audio.Commands;
using CalsaLio.Challenges.ContextBinding;
using CalsaLio.Config;
using CalsaLio.Core.Commands;
using CalsaLio.Core.Signals;
using CalsaLio.Economy;
using CalsaLio.Economy.AdItems.ContextBinding;
using CalsaLio.Economy.BlockedItems.ContextBinding;
using CalsaLio.Economy.Bonuses.Currency.Commands;
using CalsaLio.Economy.PaidItems.ContextBinding;
using CalsaLio.GameplayUI.Content.Continue.Commands;
using CalsaLio.LetterCollection.ContextBinding;
using CalsaLio.Purchases.Commands;
using CalsaLio.Purchases.Implementation.Models;
using CalsaLio.Score;
using CalsaLio.Statistics.Commands;
using CalsaLio.Strange;
using CalsaLio.Windows.Commands;
using UnityEngine;

namespace Game.Tests.Ads
{
    /// <summary>
    /// A first context binding game signals, statistics, ads and purchases the way CoreContext does,
    /// with the Core scene's window context beside it.
    /// </summary>
    public class AdsContext : HContext
    {
        public AdsContext(MonoBehaviour view) : base(view)
        {
        }

        protected override void mapBindings()
        {
            // Made by BindCoreAnalyticsCommand in the core context; InitAdsCommand extends them.
            commandBinder.Bind<GamePauseSignal>();
            commandBinder.Bind<GameResumeSignal>();
            commandBinder.Bind<HMapContextBindingsSignal>().To<BindGameSignalsCommand>().To<BindAudioCommand>()
                .To<BindStatisticsCommand>().To<BindConfigCommand>().To<BindScoreCommand>().To<BindContinueCommand>()
                .To<BindAdsCommand>().To<BindCoreEconomyCommand>().To<BindPurchasesCommand>()
                .To<BindLettersCommand>().To<BindBlockedItemsCommand>().To<BindChallengesCommand>().To<BindPaidItemsCommand>().To<BindAdItemsCommand>()
                .InSequence();
            commandBinder.Bind<HPostContextBindingsSignal>().To<StartWindowContextCommand>().To<InitConfigCommand>()
                .To<InitContinueTimerCommand>().To<InitEconomyCommand>().To<InitCurrencyBonusCommand>().To<InitAudioCommand>().To<InitAdsCommand>().To<InitLettersCommand>().InSequence();
            commandBinder.Bind<HLaunchContextSignal>().To<InitPurchasesCommand>().InSequence();
        }

        /// <summary>
        /// Starts the context and runs until the store and the ad units have loaded.
        /// </summary>
        public static AdsContext Create()
        {
            new GameObject("AdsContext").AddComponent<AdsContextView>();
            Object.Instantiate(Resources.Load<GameObject>("Core/WindowContext"));
            Engine.Run(0.5f);
            return GetContext<AdsContext>();
        }

        public T Get<T>() => injectionBinder.GetInstance<T>();
    }

    public class AdsContextView : HContextView<AdsContext>
    {
    }
}

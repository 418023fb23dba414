using CalsaLio.Ads.API.Data;
using CalsaLio.Ads.API.Models;
using CalsaLio.Ads.API.Signals;
using CalsaLio.Ads.Implementation.Models;
using CalsaLio.Ads.Implementation.Services;
using CalsaLio.Challenges.ContextBinding;
using CalsaLio.Config;
using CalsaLio.Core.Signals;
using CalsaLio.Economy;
using CalsaLio.Economy.AdItems.Commands;
using CalsaLio.Economy.AdItems.ContextBinding;
using CalsaLio.Economy.BlockedItems.ContextBinding;
using CalsaLio.Economy.Bonuses.Currency.Commands;
using CalsaLio.Economy.Bonuses.RetentionBonus.Commands;
using CalsaLio.Economy.PaidItems.ContextBinding;
using CalsaLio.LetterCollection.ContextBinding;
using CalsaLio.Statistics.Commands;
using CalsaLio.Strange;
using CalsaLio.Windows.Commands;
using UnityEngine;
using UnityEngine.Events;

namespace Game.Tests.Economy
{
    /// <summary>
    /// First context binding the economy, letters and challenges in CoreContext's order, with the
    /// ads models over a test provider whose ads finish when the test says so.
    /// </summary>
    public class EconomyContext : HContext
    {
        public static readonly TestAdsProvider Ads = new TestAdsProvider();

        public EconomyContext(MonoBehaviour view) : base(view)
        {
        }

        protected override void mapBindings()
        {
            foreach (var signal in new[] { typeof(GameStartSignal), typeof(GamePauseSignal), typeof(GameContinueSignal),
                         typeof(GameEndSignal), typeof(NewLevelSignal), typeof(EndLevelSignal), typeof(GameRestartSignal),
                         typeof(OnAdShowSignal), typeof(OnAdCompleteSignal), typeof(OnAdClickSignal) })
            {
                injectionBinder.Bind(signal).ToSingleton().CrossContext();
            }
            injectionBinder.Bind<IFullscreenAdsModel>().Bind<IAdsEnabledModel>().To<AdsEnabledModel>().ToSingleton().CrossContext();
            commandBinder.Bind<OnAdCompleteSignal>().To<TryCollectCurrencyOnAdCommand>().To<TryUnlockAdItemCommand>().InSequence();
            commandBinder.Bind<HMapContextBindingsSignal>()
                .To<BindStatisticsCommand>().To<BindConfigCommand>().To<BindCoreEconomyCommand>().To<BindLettersCommand>()
                .To<BindBlockedItemsCommand>().To<BindChallengesCommand>().To<BindPaidItemsCommand>().To<BindAdItemsCommand>()
                .InSequence();
            commandBinder.Bind<HPostContextBindingsSignal>()
                .To<StartWindowContextCommand>().To<InitConfigCommand>().To<InitTestAdsCommand>().To<InitEconomyCommand>()
                .To<InitCurrencyBonusCommand>().To<InitRetentionBonusCommand>().To<InitLettersCommand>()
                .To<InitChallengesModelCommand>()
                .InSequence();
            commandBinder.Bind<HLaunchContextSignal>().To<UnlockFreeItemsCommand>();
        }

        public static EconomyContext Create()
        {
            new GameObject("EconomyContext").AddComponent<EconomyContextView>();
            Object.Instantiate(Resources.Load<GameObject>("Core/WindowContext"));
            Engine.Frame();
            return GetContext<EconomyContext>();
        }

        public T Get<T>() => injectionBinder.GetInstance<T>();
    }

    public class EconomyContextView : HContextView<EconomyContext>
    {
    }

    public class InitTestAdsCommand : HCommand
    {
        [Inject] private IAdsEnabledModel adsModel;

        public override void Execute()
        {
            var fullscreen = new FullscreenAdsModel(EconomyContext.Ads);
            injectionBinder.injector.Inject(fullscreen);
            adsModel.Init(fullscreen, null);
        }
    }

    /// <summary>
    /// Ad network of the tests: always ready; a shown ad ends as watched on Finish.
    /// </summary>
    public class TestAdsProvider : IFullscreenAdsProviderService
    {
        private AdPlacement shown;

        public event UnityAction<AdResultData> OnAdComplete;
        public event UnityAction<AdShowData> OnAdClick { add { } remove { } }
        public string ProviderID => "test";

        public void SetConsent(bool consent)
        {
        }

        public bool IsAdReady(AdPlacement placement) => true;

        public bool TryShowAd(AdPlacement placement)
        {
            shown = placement;
            return true;
        }

        public void Finish() => OnAdComplete?.Invoke(new AdResultData(shown, AdResult.Finished, ProviderID));
    }
}

/*
 * Sets up the root context by binding shared models, then attaching three command sequences to the
 * context's lifecycle signals. The map-bindings sequence runs the feature bind commands, which
 * register signals, models and command chains. The post-bindings sequence initialises services in
 * order. The launch sequence unlocks free items, records app start, loads the UI and gameplay, and
 * resets the score and the continue timer. Each sequence is InSequence, so each command waits for
 * the one before it, and reordering can break a command that reads what an earlier one set up.
 */
using CalsaLio.Auth;
using CalsaLio.Config;
using CalsaLio.Profile;
using CalsaLio.Save;
using CalsaLio.Score;
using CalsaLio.Strange;
using CalsaLio.Windows.Commands;
using CalsaLio.Firebase;
using CalsaLio.GameplayUI.TopBar;
using UnityEngine;
using CalsaLio.Ads.ContextBinding;
using CalsaLio.Analytics.Commands;
using CalsaLio.API.Commands;
using CalsaLio.Audio.Commands;
using CalsaLio.Challenges.ContextBinding;
using CalsaLio.ClearData.ContextBinding;
using CalsaLio.Core.Commands;
using CalsaLio.Database;
using CalsaLio.Development.API.Models;
using CalsaLio.Development.Implementation.Commands;
using CalsaLio.Development.Implementation.Models;
using CalsaLio.Economy;
using CalsaLio.Economy.AdItems.ContextBinding;
using CalsaLio.Economy.BlockedItems.ContextBinding;
using CalsaLio.Economy.Bonuses.Currency.Commands;
using CalsaLio.Economy.Bonuses.RetentionBonus.Commands;
using CalsaLio.Economy.PaidItems.ContextBinding;
using CalsaLio.GameplayUI.Content.Continue.Commands;
using CalsaLio.LetterCollection.ContextBinding;
using CalsaLio.Onboarding.API.Commands;
using CalsaLio.Onboarding.ContextBinding;
using CalsaLio.Profile.Avatars;
using CalsaLio.Purchases.Commands;
using CalsaLio.Statistics.Commands;

namespace CalsaLio.Core
{
    public class CoreContext : HContext
    {
        public CoreContext(MonoBehaviour view) : base(view)
        {
            
        }

        protected override void mapBindings()
        {
            Debug.Log("[CoreContext] mapBindings()");
            
            // Both dev interfaces share one binding, and the concrete type is chosen by build
            // type. Debug builds, which include the Editor, get DevCustomisationModel, and release
            // builds get NullDevCustomisationModel.
            var devCustomisationBinding = injectionBinder.Bind<IDevCustomActionsModel>().Bind<IDevCustomOptionsModel>()
                .ToSingleton().CrossContext();
            if (Debug.isDebugBuild)
            {
                devCustomisationBinding.To<DevCustomisationModel>();
            }
            else
            {
                devCustomisationBinding.To<NullDevCustomisationModel>();
            }
            injectionBinder.Bind<IProfileModel>().To<ProfileModel>().ToSingleton().CrossContext();
            injectionBinder.Bind<ICustomSaveModel>().To<CustomSaveModel>().ToSingleton().CrossContext();
            // FindObjectOfType runs once, at binding time, so the AvatarsFactory must already be
            // in a loaded scene; if none is present, null is what gets injected.
            injectionBinder.Bind<AvatarsFactory>().ToValue(Object.FindObjectOfType<AvatarsFactory>()).CrossContext();
            injectionBinder.Bind<IChromakeyModel>().To<ChromakeyModel>().ToSingleton().CrossContext();
            injectionBinder.Bind<ToggleTopBarVisibilitySignal>().ToSingleton().CrossContext();
            
            // BindGameSignalsCommand comes first because BindCoreAnalyticsCommand, later in this
            // list, extends its signal bindings with GetBinding.
            commandBinder.Bind<HMapContextBindingsSignal>()
                .To<BindGameSignalsCommand>()
                .To<Onboarding.ContextBinding.BindOnboardingCommand>()
                .To<BindClearDataCommand>()
                .To<Audio.Commands.BindAudioCommand>()
                .To<Statistics.Commands.BindStatisticsCommand>()
                .To<Auth.BindAuthCommand>()
                .To<Config.BindConfigCommand>()
                .To<Leaderboards.BindCoreLeaderboardsCommand>()
                .To<Score.BindScoreCommand>()
                .To<GameplayUI.Content.Continue.Commands.BindContinueCommand>()
                .To<Ads.ContextBinding.BindAdsCommand>()
                .To<BindCoreEconomyCommand>()
                .To<BindCoreAnalyticsCommand>()
                .To<Purchases.Commands.BindPurchasesCommand>()
                .To<BindLettersCommand>()
                .To<BindBlockedItemsCommand>()
                .To<BindChallengesCommand>()
                .To<BindPaidItemsCommand>()
                .To<BindAdItemsCommand>()
                .InSequence();
            
            // Order matters here: config is initialised before the Firebase app, auth init and
            // sign-in. StartConnectionMonitorCommand comes after CreateFirebaseAppCommand, and
            // ConnectionMonitor.Start reads HFirebaseDatabase.Instance.
            commandBinder.Bind<HPostContextBindingsSignal>()
                .To<UpdateSessionsCountCommand>()
                .To<SetTargetFrameRateCommand>()
                .To<SetSleepTimeoutCommand>()
                .To<StartWindowContextCommand>()
                .To<Config.InitConfigCommand>()
                .To<CreateFirebaseAppCommand>()
                .To<Auth.InitAuthCommand>()
                .To<InitContinueTimerCommand>()
                .To<Statistics.Commands.InitEconomyCommand>()
                .To<InitCurrencyBonusCommand>()
                .To<InitRetentionBonusCommand>()
                .To<Profile.InitProfileCommand>()
                .To<InitAudioCommand>()
                .To<InitAnalyticsCommand>()
                .To<InitAdsCommand>()
                .To<Development.Implementation.Commands.TryStartDevContextCommand>()
                .To<API.Commands.InitHApiCommand>()
                .To<StartConnectionMonitorCommand>()
                .To<Auth.SignInAuthCommand>()
                .To<InitLettersCommand>()
                .To<InitChallengesModelCommand>()
                .To<InitOnboardingModelCommand>()
                .InSequence();
            
            // LoadGameplayUICommand runs before LoadGameplayCommand, and the score and continue
            // timer are reset only after purchases are initialised, mirroring the resets in the
            // restart chain.
            commandBinder.Bind<HLaunchContextSignal>().To<Statistics.Commands.UnlockFreeItemsCommand>()
                .To<Analytics.Commands.OnAppStartAnalyticsEventCommand>()
                .To<Loader.LoadGameplayUICommand>()
                .To<Loader.LoadGameplayCommand>()
                .To<Purchases.Commands.InitPurchasesCommand>()
                .To<ResetCurrentScoreCommand>()
                .To<ResetContinueTimerCommand>()
                .InSequence();
        }
    }
}

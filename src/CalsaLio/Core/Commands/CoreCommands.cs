/*
 * Registers the core game signals, the game-end model and the analytics services in the injector,
 * and attaches command chains to those signals. BindGameSignalsCommand creates its signal bindings
 * with Bind. BindCoreAnalyticsCommand later extends many of the same signals through GetBinding,
 * so it depends on the first command having run; CoreContext lists it after BindGameSignalsCommand
 * and BindAdsCommand in one sequence. ResetDeathsDuringGameplayCountCommand runs on each restart
 * and clears the counter that GameEndModel.TryEndGame increments.
 */
using CalsaLio.Core.Signals;
using CalsaLio.Strange;
using CalsaLio.Ads.API.Signals;

namespace CalsaLio.Core.Commands
{
    #region Game

    public class BindGameSignalsCommand : HBindCommand
    {
        public override void Execute()
        {
            // Singleton plus CrossContext lets every context inject the same signal instance, so
            // one Dispatch reaches the commands bound below.
            injectionBinder.Bind<GameStartSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<GamePauseSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<GameResumeSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<GameLostSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<GameEndSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<GameRestartSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<GameContinueSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<NewLevelSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<EndLevelSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<CurrentLevelChangeSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<GameSceneLoadedSignal>().ToSingleton().CrossContext();
            // The game-end model is not marked CrossContext, so it stays local to the context that
            // runs this command.
            injectionBinder.Bind<Models.IGameEndModel>().To<Models.GameEndModel>().ToSingleton();

            // Both statistics commands run when a game starts; BindCoreAnalyticsCommand later
            // appends analytics and time-spent commands to this same binding.
            commandBinder.Bind<GameStartSignal>()
                .To<Statistics.Commands.ResetGameplayStatisticsCommand>()
                .To<Statistics.Commands.EnableGameplayStatusInGameplayStatisticsCommand>();
            commandBinder.Bind<EndLevelSignal>().To<Statistics.Commands.IncrementDeathsAndLevelsCommand>();
            commandBinder.Bind<CurrentLevelChangeSignal>().To<Statistics.Commands.UpdateCurrentLevelCommand>();
            // A loss stores the last game's duration, and GameEndModel.ShouldShowContinue then
            // compares LastGameDuration with the continue config's minimum.
            commandBinder.Bind<GameLostSignal>().To<Statistics.Commands.UpdateLastGameDurationCommand>()
                .To<Statistics.Commands.IncrementDeathsAndLevelsCommand>();
            // GameEndModel sends this signal when no continue is offered, so best score, games
            // played, currency bonus and onboarding refresh per finished game.
            commandBinder.Bind<GameEndSignal>().To<Score.UpdateBestScoreCommand>()
                .To<Statistics.Commands.UpdateGamesPlayedCommand>()
                .To<Economy.Bonuses.Currency.Commands.RefreshCurrencyBonusStatusCommad>()
                .To<Statistics.Commands.DisableGameplayStatusInGameplayStatisticsCommand>()
                .To<Onboarding.API.Commands.RefreshOnboardingStatesCommand>();
            // A restart reloads gameplay and clears the score, the continue timer and the death
            // counter, then may show an ad; without the death reset, deaths would carry over
            // between games.
            commandBinder.Bind<GameRestartSignal>().To<Loader.LoadGameplayCommand>()
                .To<Score.ResetCurrentScoreCommand>()
                .To<GameplayUI.Content.Continue.Commands.ResetContinueTimerCommand>()
                .To<ResetDeathsDuringGameplayCountCommand>()
                .To<Ads.Implementation.Commands.TryShowRestartAdCommand>();
        }
    }

    /// <summary>
    /// Sets IGameEndModel.DeathsDuringGameplayCount back to zero; GameEndModel.TryEndGame adds one
    /// to it for each death.
    /// </summary>
    public class ResetDeathsDuringGameplayCountCommand : HCommand
    {
        [Inject] private Models.IGameEndModel gameEndModel;

        public override void Execute()
        {
            gameEndModel.DeathsDuringGameplayCount = 0;
        }
    }

    #endregion

    #region Analytics

    public class BindCoreAnalyticsCommand : HBindCommand
    {
        public override void Execute()
        {
            injectionBinder.Bind<Analytics.Models.GameStateAnalyticsModel>().ToSingleton().CrossContext();
            // A single MainAnalyticsService singleton serves both IAnalyticsService and
            // IAnalyticsUserID, so both interfaces reach the same object.
            injectionBinder.Bind<Analytics.IAnalyticsService>().Bind<Analytics.IAnalyticsUserID>()
                .To<Analytics.Services.MainAnalyticsService>().ToSingleton()
                .CrossContext();
            injectionBinder.Bind<Analytics.AnalyticsEventFactory>().ToSingleton().CrossContext();
            injectionBinder.Bind<Analytics.Models.CustomizationAnalyticsModel>().ToSingleton()
                .CrossContext();
            injectionBinder.Bind<Analytics.Models.HighScoreAnalyticsModel>().ToSingleton().CrossContext();
            injectionBinder.Bind<Analytics.Models.LaunchAnalyticsModel>().ToSingleton().CrossContext();
            injectionBinder.Bind<Analytics.InputAnalyticsModel>().ToSingleton().CrossContext();
            injectionBinder.Bind<Analytics.Models.PurchasesAnalyticsModel>().ToSingleton().CrossContext();
            injectionBinder.Bind<Analytics.Models.IOSRestoreAnalyticsModel>().ToSingleton().CrossContext();
            injectionBinder.Bind<Analytics.Models.LetterQuestAnalyticsModel>().ToSingleton().CrossContext();
            injectionBinder.Bind<Analytics.Models.AdsEnabledAnalyticsModel>().ToSingleton().CrossContext();
            injectionBinder.Bind<Analytics.Models.AdItemsAnalyticsModel>().ToSingleton().CrossContext();

            // GetBinding adds to an existing binding rather than creating one, so the ad show and
            // complete bindings must already exist; Bind starts the click and banner bindings
            // here.
            commandBinder.GetBinding<OnAdShowSignal>().To<Analytics.Commands.AdShowAnalyticsCommand>();
            commandBinder.GetBinding<OnAdCompleteSignal>().To<Analytics.Commands.AdCompleteAnalyticsCommand>();
            commandBinder.Bind<OnAdClickSignal>().To<Analytics.Commands.AdClickAnalyticsCommand>();

            commandBinder.Bind<BannerShowSignal>().To<Analytics.Commands.BannerAdShowAnalyticsCommand>();
            commandBinder.Bind<BannerClickSignal>().To<Analytics.Commands.BannerAdClickAnalyticsCommand>();

            // UpdateTimeSpentInGameCommand is attached to start, end, loss, restart and end-level,
            // so time in game is updated at each of these points; resume resets the counting
            // instead.
            commandBinder.GetBinding<GameStartSignal>().To<Analytics.Commands.GameStartAnalyticsCommand>()
                .To<Statistics.Commands.UpdateTimeSpentInGameCommand>();
            commandBinder.Bind<GamePauseSignal>().To<Analytics.Commands.GamePauseAnalyticsCommand>();
            commandBinder.Bind<GameResumeSignal>().To<Analytics.Commands.GameResumeAnalyticsCommand>()
                .To<Statistics.Commands.ResetTimeSpentCountingCommand>();
            commandBinder.GetBinding<GameEndSignal>().To<Analytics.Commands.GameEndAnalyticsCommand>()
                .To<Analytics.Commands.GamesCountingAnalyticsCommand>()
                .To<Statistics.Commands.UpdateTimeSpentInGameCommand>();
            commandBinder.GetBinding<GameLostSignal>().To<Analytics.Commands.GameLostAnalyticsCommand>()
                .To<Statistics.Commands.UpdateTimeSpentInGameCommand>();
            commandBinder.GetBinding<GameRestartSignal>().To<Statistics.Commands.UpdateTimeSpentInGameCommand>();
            commandBinder.GetBinding<EndLevelSignal>().To<Statistics.Commands.UpdateTimeSpentInGameCommand>()
                .To<Analytics.Commands.EndLevelAnalyticsCommand>();

            // The profile and retention-bonus signals must also already have bindings for
            // GetBinding to extend.
            commandBinder.GetBinding<Profile.Nicknames.NicknameChangedSignal>()
                .To<Analytics.Commands.NicknameChangedAnalyticsCommand>();
            commandBinder.GetBinding<Profile.Avatars.AvatarChangedSignal>()
                .To<Analytics.Commands.AvatarChangedAnalyticsCommand>();
            commandBinder.GetBinding<Economy.Bonuses.RetentionBonus.RetentionBonusCollectedSignal>()
                .To<Analytics.Commands.RetentionBonusCollectedAnalyticsCommand>();
        }
    }

    #endregion
}

/*
 * Decides after each death whether the player is offered a continue or the game ends. TryEndGame
 * records the reason and the death count, sends GameLostSignal, and sends GameEndSignal when the
 * continue check fails.
 */
using CalsaLio.Ads.API.Data;
using CalsaLio.Ads.API.Models;
using CalsaLio.Config;
using CalsaLio.Core.Signals;
using CalsaLio.GameplayUI.Content.Continue;
using CalsaLio.Statistics.API;
using JetBrains.Annotations;

namespace CalsaLio.Core.Models
{
    [UsedImplicitly]
    public class GameEndModel : IGameEndModel
    {
        [Inject] private IContinueTimerModel continueTimer;
        [Inject] private IFullscreenAdsModel fullscreenAdsModel;
        [Inject] private IConfigService configService;
        [Inject] private IGameplayStatistics gameplayStatistics;
        [Inject] private IAdsEnabledModel adsEnabledModel;
        [Inject] private GameLostSignal gameLostSignal;
        [Inject] private GameEndSignal gameEndSignal;

        #region Properties

        public string DeathReason { get; set; }
        public int DeathsDuringGameplayCount { get; set; }

        #endregion

        #region Methods

        public void TryEndGame(string reason = null)
        {
            DeathReason = reason;
            DeathsDuringGameplayCount++;
            // GameLostSignal is sent first; its chain includes UpdateLastGameDurationCommand, and
            // ShouldShowContinue then reads LastGameDuration.
            gameLostSignal.Dispatch();
            if (!TryShowContinueButton())
            {
                gameEndSignal.Dispatch();
            }
        }

        private bool TryShowContinueButton()
        {
            // The && short-circuits, so TryStartTimer, which starts the timer, is called only when
            // continues are allowed and an ad is ready.
            return ShouldShowContinue()
                    && fullscreenAdsModel.IsAdReady(AdPlacement.Continue)
                    && continueTimer.TryStartTimer();
        }

        private bool ShouldShowContinue()
        {
            var config = configService.GetConfig<ContinueAdConfig>();
            // Example: a 12-second game with ButtonMinGameplayTime 15 fails this test, so no
            // continue is offered and GameEndSignal follows.
            var playedLongEnough = gameplayStatistics.LastGameDuration >= config.ButtonMinGameplayTime;
            return adsEnabledModel.ShouldShowRewardedPlacement(AdPlacement.Continue)
                    && config.IsAdEnabled && playedLongEnough;
        }

        #endregion
    }
}

/*
 * Shows the continue button when the countdown starts, drains its fill as the countdown
 * progresses, and hides it when the game ends or continues.
 */
using CalsaLio.Ads.API.Data;
using CalsaLio.Ads.API.Models;
using CalsaLio.Core.Signals;
using CalsaLio.Strange;

namespace CalsaLio.GameplayUI.Content.Continue
{
    public class ContinueButtonMediator : HButtonMediator<ContinueButton>
    {
        [Inject] private IContinueTimerModel continueTimer;
        
        [Inject] private GameEndSignal gameEnd;
        [Inject] private GameContinueSignal gameContinue;
        
        [Inject] private IFullscreenAdsModel fullscreenAdsModel;
        
        public override void OnRegister()
        {
            base.OnRegister();
            gameEnd.AddListener(Hide);
            gameContinue.AddListener(Hide);
            
            continueTimer.OnStart.AddListener(Show);
            continueTimer.OnUpdate.AddListener(SetProgress);
            // Starts full and hidden until the timer dispatches its start signal.
            View.SetProgress(1f);
            View.Hide(false);
        }

        public override void OnRemove()
        {
            base.OnRemove();
            gameEnd.RemoveListener(Hide);
            gameContinue.RemoveListener(Hide);
            
            continueTimer.OnStart.RemoveListener(Show);
            continueTimer.OnUpdate.RemoveListener(SetProgress);
        }
        
        private void SetProgress(ContinueProgress continueProgress)
        {
            // CountdownPercent is clamped at 0, so the fill never goes negative.
            View.SetProgress(continueProgress.CountdownPercent);
        }
        
        protected override void OnClick()
        {
            // The countdown stops only if the ad actually started, so it keeps running when no ad
            // can be shown; IsOn stays true, leaving it resumable.
            if(fullscreenAdsModel.TryShowAd(AdPlacement.Continue))
            {
                continueTimer.StopTimer();
            }
        }
    }
}

/*
 * Hides the skip button when the game ends or continues, and shows it once per countdown after a
 * configured delay. Clicking it skips the continue, which ends the game.
 */
using CalsaLio.Ads.API.Data;
using CalsaLio.Config;
using CalsaLio.Core.Signals;
using CalsaLio.Strange;

namespace CalsaLio.GameplayUI.Content.Continue
{
    public class SkipContinueButtonMediator : HButtonMediator<SkipContinueButton>
    {
        [Inject] private IContinueTimerModel continueTimer;
        
        [Inject] private GameEndSignal gameEnd;
        [Inject] private GameContinueSignal gameContinue;
        
        [Inject] private IConfigService configService;

        private bool isShown;
        
        public override void OnRegister()
        {
            base.OnRegister();
            continueTimer.OnStart.AddListener(OnContinueTimerStart);
            continueTimer.OnUpdate.AddListener(OnContinueTimerUpdate);
                
            gameEnd.AddListener(Hide);
            gameContinue.AddListener(Hide);
            
            View.Hide(false);
        }

        private void OnContinueTimerStart()
        {
            // Every start, including a restart after StopTimer, clears the flag so Show can run
            // again for that countdown.
            isShown = false;
        }

        private void OnContinueTimerUpdate(ContinueProgress continueProgress)
        {
            if (isShown)
            {
                return;
            }
            var config = configService.GetConfig<ContinueAdConfig>();
            // The check is strictly greater: with a delay of 2, the button appears on the first
            // update after 2 seconds have passed, not at exactly 2.
            if (continueProgress.TimePassed > config.TimeBeforeSkipButtonShow)
            {
                Show();
                isShown = true;
            }
        }
        
        public override void OnRemove()
        {
            base.OnRemove();
            continueTimer.OnStart.RemoveListener(OnContinueTimerStart);
            continueTimer.OnUpdate.RemoveListener(OnContinueTimerUpdate);
            
            gameEnd.RemoveListener(Hide);
            gameContinue.RemoveListener(Hide);
        }
        
        protected override void OnClick()
        {
            // Skip dispatches GameEndSignal, which also reaches the Hide listener registered
            // above.
            continueTimer.Skip();
        }
    }
}

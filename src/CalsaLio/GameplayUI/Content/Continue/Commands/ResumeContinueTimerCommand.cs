/*
 * Resumes a continue countdown that is still on, or ends the game when no Continue ad is ready to
 * show.
 */
using CalsaLio.Ads.API.Models;
using CalsaLio.Core.Signals;
using CalsaLio.Strange;

namespace CalsaLio.GameplayUI.Content.Continue.Commands
{
    public class ResumeContinueTimerCommand : HCommand
    {
        [Inject] private IContinueTimerModel continueTimer;
        [Inject] private GameEndSignal gameEnd;
        [Inject] private IFullscreenAdsModel fullscreenAdsModel;
        
        public override void Execute()
        {
            // IsOn stays true after StopTimer, so a stopped countdown can be restarted here from
            // its elapsed time.
            if (!continueTimer.IsOn)
            {
                return;
            }

            if (fullscreenAdsModel.IsAdReady(Ads.API.Data.AdPlacement.Continue))
            {
                continueTimer.TryStartTimer();
            }
            else
            {
                gameEnd.Dispatch();
            }
        }
    }
}

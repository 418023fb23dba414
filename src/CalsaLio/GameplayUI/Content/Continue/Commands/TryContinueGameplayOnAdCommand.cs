/*
 * Applies the result of a Continue-placement ad to the continue timer: a finished ad continues the
 * game and a skipped ad ends it.
 */
using CalsaLio.Ads.API.Data;
using CalsaLio.Strange;

namespace CalsaLio.GameplayUI.Content.Continue.Commands
{
    public class TryContinueGameplayOnAdCommand : HCommand
    {
        [Inject] private AdResultData resultData; 
        [Inject] private IContinueTimerModel continueTimerModel; 
        
        public override void Execute()
        {
            if (resultData.placement == AdPlacement.Continue)
            {
                // Other results and other placements leave the timer untouched.
                switch (resultData.result)
                {
                    case AdResult.Finished:
                        continueTimerModel.Continue();
                        break;
                    case AdResult.Skipped:
                        continueTimerModel.Skip();
                        break;
                }
            }
        }
    }
}

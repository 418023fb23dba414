/*
 * Resets the continue timer: stops it, zeroes elapsed time and enables continuing again.
 */
using CalsaLio.Strange;

namespace CalsaLio.GameplayUI.Content.Continue.Commands
{
    public class ResetContinueTimerCommand : HCommand
    {
        [Inject] private IContinueTimerModel continueTimer;
        
        public override void Execute()
        {
            continueTimer.Reset();
        }
    }
}

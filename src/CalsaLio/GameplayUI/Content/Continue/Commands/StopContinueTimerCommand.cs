/*
 * Stops only the continue countdown coroutine; elapsed time and IsOn are kept, so the countdown
 * can be resumed.
 */
using CalsaLio.Strange;

namespace CalsaLio.GameplayUI.Content.Continue.Commands
{
    public class StopContinueTimerCommand : HCommand
    {
        [Inject] private IContinueTimerModel continueTimer;
        
        public override void Execute()
        {
            continueTimer.StopTimer();
        }
    }
}

/*
 * Initializes the continue timer, which reads its duration from config and resets its state.
 */
using CalsaLio.Strange;

namespace CalsaLio.GameplayUI.Content.Continue.Commands
{
    public class InitContinueTimerCommand : HCommand
    {
        [Inject] private IContinueTimerModel continueTimer;

        public override void Execute()
        {
            continueTimer.Init();
        }
    }
}

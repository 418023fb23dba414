/*
 * Ends the game by dispatching GameEndSignal; BindContinueCommand maps it to the continue
 * countdown completing.
 */
using CalsaLio.Core.Signals;
using CalsaLio.Strange;

namespace CalsaLio.GameplayUI.Content.Continue.Commands
{
    public class HandleContinueCompleteCommand : HCommand
    {
        [Inject] private GameEndSignal gameEnd;

        public override void Execute()
        {
            gameEnd.Dispatch();
        }
    }
        
}

/*
 * Registers a developer action named "Toggle fps counter" that shows or hides the injected FPS
 * text, whose visibility FPSCounterText itself persists.
 */
using CalsaLio.Development.Implementation.FPS;
using CalsaLio.Strange;

namespace CalsaLio.Development.Implementation.Commands
{
    public class AddToggleFPSDevAction : DevActionCommand
    {
        [Inject] private FPSCounterText fps;

        protected override void AddCommand()
        {
            AddCustomAction("Toggle fps counter", ToggleFPSCounter);
        }

        private void ToggleFPSCounter()
        {
            fps.ToggleActive();
        }
    }
}

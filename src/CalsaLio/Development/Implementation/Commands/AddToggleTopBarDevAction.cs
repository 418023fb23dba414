/*
 * Registers a developer action that dispatches the top bar visibility signal, leaving the actual
 * change to whatever handles that signal.
 */
using CalsaLio.GameplayUI.TopBar;
using CalsaLio.Strange;

namespace CalsaLio.Development.Implementation.Commands
{
    public class AddToggleTopBarDevAction : DevActionCommand
    {
        [Inject] private ToggleTopBarVisibilitySignal toggleTopBarVisibilitySignal;

        protected override void AddCommand()
        {
            AddCustomAction("Toggle Top Bar Visibility", ToggleTopBarVisibility);
        }

        private void ToggleTopBarVisibility()
        {
            toggleTopBarVisibilitySignal.Dispatch();
        }
    }
}

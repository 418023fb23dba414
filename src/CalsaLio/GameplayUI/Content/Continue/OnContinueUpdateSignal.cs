/*
 * Carries a copy of the continue progress on every countdown frame.
 */
using CalsaLio.Strange;

namespace CalsaLio.GameplayUI.Content.Continue
{
    public class OnContinueUpdateSignal : HSignal<ContinueProgress>
    {
    }
}

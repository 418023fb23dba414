/*
 * Dispatched by the continue timer each time a countdown starts.
 */
using CalsaLio.Strange;

namespace CalsaLio.GameplayUI.Content.Continue
{
    public class OnContinueStartSignal : HSignal
    {
    }
}

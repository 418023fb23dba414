/*
 * Dispatched by the continue timer when its countdown runs out.
 */
using CalsaLio.Strange;

namespace CalsaLio.GameplayUI.Content.Continue
{
    public class OnContinueCompleteSignal : HSignal
    {
    }
}

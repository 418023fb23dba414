/*
 * Gives the continue skip button its own type for SkipContinueButtonMediator.
 */
using CalsaLio.Strange;

namespace CalsaLio.GameplayUI.Content.Continue
{
    public class SkipContinueButton : HButton
    {
    }
}

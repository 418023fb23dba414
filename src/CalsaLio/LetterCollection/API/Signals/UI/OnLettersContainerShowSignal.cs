/*
 * Parameterless UI signal, bound as a cross-context singleton by BindLettersCommand.
 */
using CalsaLio.Strange;

namespace CalsaLio.LetterCollection.API.Signals.UI
{
    public class OnLettersContainerShowSignal : HSignal
    {
        public OnLettersContainerShowSignal() { }
    }
}

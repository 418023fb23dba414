/*
 * Parameterless signal for a letters button click, bound as a cross-context singleton.
 */
using CalsaLio.Strange;

namespace CalsaLio.LetterCollection.API.Signals.UI
{
    public class OnLettersButtonClickSignal : HSignal
    {
        public OnLettersButtonClickSignal() { }
    }
}

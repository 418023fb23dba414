/*
 * Parameterless signal dispatched after a finished free-letter ad granted a letter.
 */
using CalsaLio.Strange;

namespace CalsaLio.LetterCollection.API.Signals
{
    public class OnFreeLetterExecutedSignal : HSignal
    {
        public OnFreeLetterExecutedSignal() { }
    }
}

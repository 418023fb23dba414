/*
 * Parameterless signal dispatched after a finished speed-up ad skipped word timer time.
 */
using CalsaLio.Strange;

namespace CalsaLio.LetterCollection.API.Signals
{
    public class OnSpeedItUpExecutedSignal : HSignal
    {
        public OnSpeedItUpExecutedSignal() { }
    }
}

/*
 * Parameterless signal declared alongside the iOS restore signals, with no payload.
 */
using CalsaLio.Strange;

namespace CalsaLio.Purchases.Implementation.Signals.IOS
{
    public class OnRestoreClickAfterRestoreSignal : HSignal
    {
        
    }
}

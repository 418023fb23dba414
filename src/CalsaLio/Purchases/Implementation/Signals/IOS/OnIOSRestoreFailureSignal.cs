/*
 * Parameterless signal dispatched when the Apple restore callback reports failure.
 */
using CalsaLio.Strange;

namespace CalsaLio.Purchases.Implementation.Signals.IOS
{
    public class OnIOSRestoreFailureSignal : HSignal
    {
        
    }
}

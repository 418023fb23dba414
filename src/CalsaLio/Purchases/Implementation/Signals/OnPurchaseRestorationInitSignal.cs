/*
 * Parameterless signal dispatched just before an Apple restore is requested from the store.
 */
using CalsaLio.Strange;

namespace CalsaLio.Purchases.Implementation.Signals
{
    public class OnPurchaseRestorationInitSignal : HSignal
    {
        
    }
}

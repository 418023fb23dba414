/*
 * Carries the ProductInfo of an Android purchase that was not started this session.
 */
using CalsaLio.Strange;

namespace CalsaLio.Purchases.Implementation.Signals
{
    public class OnGPPurchaseRestoreSignal : HSignal<ProductInfo>
    {
        
    }
}

/*
 * Carries the ProductInfo of a user-cancelled purchase, which can be null.
 */
using CalsaLio.Strange;

namespace CalsaLio.Purchases.Implementation.Signals
{
    public class OnPurchaseCancelSignal : HSignal<ProductInfo>
    {
        
    }
}

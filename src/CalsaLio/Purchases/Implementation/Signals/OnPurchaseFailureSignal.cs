/*
 * Carries the ProductInfo and the PurchaseFailureReason name of a failed purchase.
 */
using CalsaLio.Strange;

namespace CalsaLio.Purchases.Implementation.Signals
{
    public class OnPurchaseFailureSignal : HSignal<ProductInfo, string>
    {

    }
}

/*
 * Carries the ProductInfo of a validated purchase that was started this session.
 */
using CalsaLio.Strange;

namespace CalsaLio.Purchases.Implementation.Signals
{
    public class OnPurchaseSuccessSignal : HSignal<ProductInfo>
    {

    }
}

/*
 * Carries a ProductInfo; the remove-ads button listens to show the purchased look.
 */
using CalsaLio.Strange;

namespace CalsaLio.Purchases.Implementation.Signals
{
    public class OnProductBoughtOrRestoredSignal : HSignal<ProductInfo>
    {
        
    }
}

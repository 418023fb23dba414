/*
 * Dispatched by BuyProduct with the ProductInfo just before the store purchase starts.
 */
using CalsaLio.Strange;

namespace CalsaLio.Purchases.Implementation.Signals
{
    public class OnPurchaseInitSignal : HSignal<ProductInfo>
    {
        
    }
}

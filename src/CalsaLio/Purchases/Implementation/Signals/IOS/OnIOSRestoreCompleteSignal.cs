/*
 * Carries the ProductInfo of a purchase restored on an iPhone player.
 */
using CalsaLio.Strange;

namespace CalsaLio.Purchases.Implementation.Signals.IOS
{
    public class OnIOSRestoreCompleteSignal : HSignal<ProductInfo>
    {
        
    }
}

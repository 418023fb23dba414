/*
 * Runs for purchase success and for both platform restore signals. It funnels them into one
 * bought-or-restored signal that carries the product, and records restorable products in the
 * restore state model.
 */
using CalsaLio.Purchases.API;
using CalsaLio.Purchases.Implementation;
using CalsaLio.Purchases.Implementation.Signals;
using CalsaLio.Purchases.Implementation.Signals.IOS;
using CalsaLio.Strange;

namespace CalsaLio.Purchases.Commands
{
    public class AggregatePurchaseSuccessSignalsCommand : HCommand
    {
        [Inject]
        private ProductInfo productInfo;

        [Inject]
        private OnProductBoughtOrRestoredSignal onProductBoughtOrRestored;

        [Inject]
        private IRestorablePurchasesStateModel restorablePurchasesStateModel;
        
        public override void Execute()
        {
            // Commands bound to this signal, such as remove-ads and loader hiding, react to
            // purchases and restores alike.
            onProductBoughtOrRestored.Dispatch(productInfo);

            if (productInfo.IsRestorable())
            {
                restorablePurchasesStateModel.SavePurchase(productInfo);
            }
        }
    }
}

/*
 * Sets up the purchases module. It binds the purchases model, the restore state model and each
 * purchase signal as singletons shared across contexts, then wires signals to commands. Success
 * and both restore-complete signals feed the aggregating command, which re-dispatches
 * OnProductBoughtOrRestoredSignal. The paid-item commands unlock customizations and remove-ads
 * turns ads off. The async loader is shown when a purchase or restoration starts and hidden on
 * success, failure, cancel or iOS restore failure.
 */
using CalsaLio.Purchases.API;
using CalsaLio.Purchases.Implementation;
using CalsaLio.Purchases.Implementation.Models;
using CalsaLio.Purchases.Implementation.Signals;
using CalsaLio.Purchases.Implementation.Signals.IOS;
using CalsaLio.Strange;
using CalsaLio.Strange.Extensions ;


namespace CalsaLio.Purchases.Commands
{
    public class BindPurchasesCommand : HBindCommand
    {
        public override void Execute()
        {
            // CrossContext singletons mean every context that injects these types gets one shared
            // instance.
            injectionBinder.Bind<IPurchasesModel>().To<PurchasesModel>().ToSingleton().CrossContext();
            injectionBinder.Bind<IRestorablePurchasesStateModel>().To<RestorablePurchasesStateModel>().ToSingleton().CrossContext();
            injectionBinder.Bind<OnPurchaseSuccessSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<OnPurchaseFailureSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<OnPurchaseInitSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<OnPurchaseCancelSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<OnGPPurchaseRestoreSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<OnRestoreClickAfterRestoreSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<OnRestoreClickSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<OnIOSRestoreCompleteSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<OnIOSRestoreFailureSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<OnProductBoughtOrRestoredSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<OnPurchaseRestorationInitSignal>().ToSingleton().CrossContext();

            /* Bind Common Signals for success methods */
            commandBinder.Bind<OnPurchaseSuccessSignal>().To<AggregatePurchaseSuccessSignalsCommand>();
            commandBinder.Bind<OnGPPurchaseRestoreSignal>().To<AggregatePurchaseSuccessSignalsCommand>();
            commandBinder.Bind<OnIOSRestoreCompleteSignal>().To<AggregatePurchaseSuccessSignalsCommand>();

            // A purchase runs the purchased command, which also tries to make the item active.
            // Both restore paths run the restored command, which only unlocks.
            commandBinder.TryBind<OnPurchaseSuccessSignal>().To<OnPaidItemPurchasedCommand>();
            commandBinder.TryBind<OnGPPurchaseRestoreSignal>().To<OnPaidItemRestoredCommand>();
            commandBinder.TryBind<OnIOSRestoreCompleteSignal>().To<OnPaidItemRestoredCommand>();

            commandBinder.TryBind<OnProductBoughtOrRestoredSignal>().To<OnRemoveAdsPurchasedCommand>();

            // Purchase start and restoration start show the loader with the fixed duration from
            // ShowAsyncLoaderForPurchaseCommand. The hide bindings below cover each outcome.
            commandBinder.TryBind<OnPurchaseInitSignal>().To<Commands.ShowAsyncLoaderForPurchaseCommand>();
            commandBinder.TryBind<OnPurchaseRestorationInitSignal>().To<Commands.ShowAsyncLoaderForPurchaseCommand>();

            // Hiding on the aggregated signal means purchases and both restore paths close the
            // loader.
            commandBinder.TryBind<OnProductBoughtOrRestoredSignal>().To<AsyncLoader.Commands.HideAsyncLoaderCommand>();
            commandBinder.TryBind<OnPurchaseFailureSignal>().To<AsyncLoader.Commands.HideAsyncLoaderCommand>();
            commandBinder.TryBind<OnPurchaseCancelSignal>().To<AsyncLoader.Commands.HideAsyncLoaderCommand>();
            commandBinder.TryBind<OnIOSRestoreFailureSignal>().To<AsyncLoader.Commands.HideAsyncLoaderCommand>();
        }
    }
}

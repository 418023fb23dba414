/*
 * Asks the async loader to show, passing a fixed duration of 15, when a purchase or restoration
 * starts.
 */
using CalsaLio.AsyncLoader;
using CalsaLio.Strange;

namespace CalsaLio.Purchases.Commands
{
    public class ShowAsyncLoaderForPurchaseCommand : HCommand
    {
        private const float DURATION = 15f;

        [Inject]
        private IAsyncLoaderModel asyncLoader;

        public override void Execute() => asyncLoader.TryShow(DURATION);
    }
}

using CalsaLio.Strange;

namespace CalsaLio.AsyncLoader.Commands
{
    /// <summary>
    /// Hides the loading overlay, e.g. when a purchase ends in any way.
    /// </summary>
    public class HideAsyncLoaderCommand : HCommand
    {
        [Inject]
        private IAsyncLoaderModel asyncLoader;

        public override void Execute()
        {
            asyncLoader.TryHide();
        }
    }
}

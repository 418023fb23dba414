using JetBrains.Annotations;
using UnityEngine;

namespace CalsaLio.AsyncLoader
{
    /// <summary>
    /// Shows and hides the loading overlay of the scene. Without an overlay in the loaded scenes
    /// (e.g. the consent scene) every call does nothing.
    /// </summary>
    [UsedImplicitly]
    public class AsyncLoaderModel : IAsyncLoaderModel
    {
        private AsyncLoaderView view;

        /// <summary>
        /// Looked up again while missing, since the overlay's scene may load after the model.
        /// </summary>
        private AsyncLoaderView View => view != null ? view : view = Object.FindObjectOfType<AsyncLoaderView>();

        /// <summary>
        /// Shows the overlay, or keeps it shown; it hides itself after customHideDuration seconds
        /// unless TryHide comes first. fullFade makes its background opaque, hiding the scene below.
        /// </summary>
        public void TryShow(bool fullFade, float customHideDuration)
        {
            if (View != null)
                View.Show(fullFade, customHideDuration);
        }

        /// <summary>
        /// Hides itself after the overlay's default duration unless TryHide comes first.
        /// </summary>
        public void TryShow(bool fullFade = false)
        {
            if (View != null)
                View.Show(fullFade, View.DefaultHideDuration);
        }

        public void TryShow(float customHideDuration)
        {
            TryShow(false, customHideDuration);
        }

        /// <summary>
        /// Fades the overlay out; nothing happens when it is not shown.
        /// </summary>
        public void TryHide()
        {
            if (View != null)
                View.Hide();
        }
    }
}

using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace CalsaLio.AsyncLoader
{
    /// <summary>
    /// The loading overlay, on an always active object above the windows. The overlay child is
    /// active only while shown and fades in and out through its CanvasGroup.
    /// </summary>
    public class AsyncLoaderView : MonoBehaviour
    {
        [SerializeField] private CanvasGroup overlay = null;

        /// <summary>
        /// Background of the overlay: opaque for a full fade, else with its prefab alpha.
        /// </summary>
        [SerializeField] private Image background = null;

        [SerializeField] private float fadeDuration = 0.2f;

        /// <summary>
        /// Seconds after which a shown overlay hides itself when no custom duration is given, so a
        /// missing TryHide never blocks the game.
        /// </summary>
        [SerializeField] private float defaultHideDuration = 10f;

        private float backgroundAlpha;
        private bool isShown;
        private Sequence hideTimer;

        public float DefaultHideDuration => defaultHideDuration;

        private void Awake()
        {
            if (background != null)
                backgroundAlpha = background.color.a;

            overlay.alpha = 0f;
            overlay.gameObject.SetActive(false);
        }

        /// <summary>
        /// Shows the overlay, or keeps it shown and restarts its hide timer. A hideDuration of zero
        /// or less keeps it until Hide.
        /// </summary>
        public void Show(bool fullFade, float hideDuration)
        {
            if (background != null)
            {
                Color color = background.color;
                color.a = fullFade ? 1f : backgroundAlpha;
                background.color = color;
            }

            KillHideTimer();
            if (hideDuration > 0f)
            {
                // Unscaled, like the fade, so the timer also runs while the game is paused.
                hideTimer = DOTween.Sequence().AppendInterval(hideDuration).AppendCallback(Hide).SetUpdate(true);
            }

            if (isShown)
                return;

            isShown = true;
            overlay.DOKill();
            overlay.gameObject.SetActive(true);
            overlay.blocksRaycasts = true;
            overlay.DOFade(1f, fadeDuration).SetUpdate(true);
        }

        /// <summary>
        /// Fades the overlay out and deactivates it.
        /// </summary>
        public void Hide()
        {
            KillHideTimer();
            if (!isShown)
                return;

            isShown = false;
            overlay.DOKill();
            overlay.blocksRaycasts = false;
            overlay.DOFade(0f, fadeDuration).SetUpdate(true).OnComplete(() => overlay.gameObject.SetActive(false));
        }

        private void KillHideTimer()
        {
            if (hideTimer != null)
            {
                hideTimer.Kill();
                hideTimer = null;
            }
        }

        private void OnDestroy()
        {
            KillHideTimer();
            if (overlay != null)
                overlay.DOKill();
        }
    }
}

using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace CalsaLio.Utils.Effects
{
    /// <summary>
    /// This class is used to make a fade in when the Gameobject having this class is enabled.
    /// </summary>
    [RequireComponent(typeof(CanvasGroup))]
    public class FadeInEnabledGroup : MonoBehaviour
    {
        [SerializeField] private float delay;
        [SerializeField] private float duration;

        private void OnEnable()
        {
            var canvasGroup = GetComponent<CanvasGroup>();
            // Alpha is reset on every enable so each activation fades in from fully transparent.
            canvasGroup.alpha = 0;
            canvasGroup.DOFade(1f, duration).SetDelay(delay).SetUpdate(true);
        }
    }

    /// <summary>
    /// This class is used to make a fade in when the Gameobject having this class start function is called.
    /// </summary>
    [RequireComponent(typeof(CanvasGroup))]
    public class FadeInGroup : MonoBehaviour
    {
        [SerializeField] private float delay;
        [SerializeField] private float duration;

        private void Start()
        {
            var canvasGroup = GetComponent<CanvasGroup>();
            canvasGroup.alpha = 0;
            canvasGroup.DOFade(1f, duration).SetDelay(delay).SetUpdate(true);
        }
    }

    /// <summary>
    /// This class is used to make a fade out when the Gameobject having this class is enabled.
    /// </summary>
    [RequireComponent(typeof(CanvasGroup))]
    public class FadeOutEnabledGroup : MonoBehaviour
    {
        [SerializeField] private float delay;
        [SerializeField] private float duration;
        [SerializeField] private bool shouldDestroy;

        private void OnEnable()
        {
            var canvasGroup = GetComponent<CanvasGroup>();

            // Fades from the current alpha, not from 1.
            var tween = canvasGroup.DOFade(0f, duration).SetDelay(delay).SetUpdate(true);

            if (!shouldDestroy) return;

            // Destroying the object only after the fade finishes lets the fade be seen in full.
            tween.OnComplete(() => { Destroy(gameObject); });
        }
    }

    /// <summary>
    /// This class is used to make a fade out when the Gameobject having this class start function is called.
    /// </summary>
    [RequireComponent(typeof(CanvasGroup))]
    public class FadeOutGroup : MonoBehaviour
    {
        [SerializeField] private float delay;
        [SerializeField] private float duration;
        [SerializeField] private bool shouldDestroy;

        private void Start()
        {
            var canvasGroup = GetComponent<CanvasGroup>();
			var tween = canvasGroup.DOFade(0f, duration).SetDelay(delay).SetUpdate(true);

            if (!shouldDestroy) return;

            tween.OnComplete(() => { Destroy(gameObject); });
        }
    }
}

// Stand-in for DOTween's UI module: tweens on RectTransform anchors/size and CanvasGroup alpha.
using UnityEngine;

namespace DG.Tweening
{
    public static class DOTweenModuleUI
    {
        public static Tweener DOFade(this CanvasGroup target, float endValue, float duration)
        {
            return ShortcutExtensions.FloatTween(target, () => target.alpha, v => target.alpha = v, endValue, duration);
        }

        public static Tweener DOAnchorPos(this RectTransform target, Vector2 endValue, float duration, bool snapping = false)
        {
            return ShortcutExtensions.Vector2Tween(target, () => target.anchoredPosition, v => target.anchoredPosition = v,
                endValue, duration, snapping);
        }

        public static Tweener DOAnchorMin(this RectTransform target, Vector2 endValue, float duration, bool snapping = false)
        {
            return ShortcutExtensions.Vector2Tween(target, () => target.anchorMin, v => target.anchorMin = v, endValue, duration, snapping);
        }

        public static Tweener DOAnchorMax(this RectTransform target, Vector2 endValue, float duration, bool snapping = false)
        {
            return ShortcutExtensions.Vector2Tween(target, () => target.anchorMax, v => target.anchorMax = v, endValue, duration, snapping);
        }

        public static Tweener DOSizeDelta(this RectTransform target, Vector2 endValue, float duration, bool snapping = false)
        {
            return ShortcutExtensions.Vector2Tween(target, () => target.sizeDelta, v => target.sizeDelta = v, endValue, duration, snapping);
        }
    }
}

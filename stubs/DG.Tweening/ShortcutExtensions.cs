// Stand-in for DOTween's ShortcutExtensions: tweens started from a Transform (move, rotate, scale, shake,
// path) and control of a component's tweens (DOKill, DOPause, DOPlay).
using System;
using UnityEngine;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        internal static T Start<T>(T tween, object target) where T : Tween
        {
            tween.target = target;
            TweenManager.Register(tween);
            return tween;
        }

        internal static Tweener FloatTween(object target, Func<float> get, Action<float> set, float end, float duration, bool snapping = false)
        {
            return Start(new ValueTweener<float>(get, set, end, duration,
                snapping ? (a, b, k) => MathF.Round(Vec.Lerp(a, b, k)) : Vec.Lerp, Vec.Add), target);
        }

        internal static Tweener Vector2Tween(object target, Func<Vector2> get, Action<Vector2> set, Vector2 end, float duration, bool snapping)
        {
            return Start(new ValueTweener<Vector2>(get, set, end, duration,
                snapping ? (a, b, k) => Vec.Round(Vec.Lerp(a, b, k)) : Vec.Lerp, Vec.Add), target);
        }

        internal static Tweener Vector3Tween(object target, Func<Vector3> get, Action<Vector3> set, Vector3 end, float duration,
            bool snapping = false, Func<Vector3, Vector3, Vector3> resolveEnd = null)
        {
            return Start(new ValueTweener<Vector3>(get, set, end, duration,
                snapping ? (a, b, k) => Vec.Round(Vec.Lerp(a, b, k)) : Vec.Lerp, Vec.Add, resolveEnd), target);
        }

        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            return Vector3Tween(target, () => target.position, v => target.position = v, endValue, duration, snapping);
        }

        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            return Vector3Tween(target, () => target.localPosition, v => target.localPosition = v, endValue, duration, snapping);
        }

        public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration, bool snapping = false)
        {
            return FloatTween(target, () => target.localPosition.y, v => target.localPosition = WithY(target.localPosition, v), endValue, duration, snapping);
        }

        // Euler angles; Fast takes the shortest turn per axis, the *AxisAdd modes rotate by endValue.
        public static Tweener DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            return Vector3Tween(target, () => target.eulerAngles, v => target.eulerAngles = v, endValue, duration, false, RotateEnd(mode));
        }

        public static Tweener DOLocalRotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            return Vector3Tween(target, () => target.localEulerAngles, v => target.localEulerAngles = v, endValue, duration, false, RotateEnd(mode));
        }

        public static Tweener DOBlendableLocalRotateBy(this Transform target, Vector3 byValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            return Start(new BlendRotateTweener(target, byValue, duration, mode), target);
        }

        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            return Vector3Tween(target, () => target.localScale, v => target.localScale = v, endValue, duration);
        }

        public static Tweener DOScale(this Transform target, float endValue, float duration)
        {
            return target.DOScale(new Vector3(endValue, endValue, endValue), duration);
        }

        public static Tweener DOScaleX(this Transform target, float endValue, float duration)
        {
            return FloatTween(target, () => target.localScale.x, v => target.localScale = WithX(target.localScale, v), endValue, duration);
        }

        public static Tweener DOScaleY(this Transform target, float endValue, float duration)
        {
            return FloatTween(target, () => target.localScale.y, v => target.localScale = WithY(target.localScale, v), endValue, duration);
        }

        public static Tweener DOShakeScale(this Transform target, float duration, float strength = 1f, int vibrato = 10,
            float randomness = 90f, bool fadeOut = true)
        {
            return target.DOShakeScale(duration, new Vector3(strength, strength, strength), vibrato, randomness, fadeOut);
        }

        public static Tweener DOShakeScale(this Transform target, float duration, Vector3 strength, int vibrato = 10,
            float randomness = 90f, bool fadeOut = true)
        {
            return Start(ShakeTweener.Shake(() => target.localScale, v => target.localScale = v, duration, strength,
                vibrato, randomness, fadeOut, false), target);
        }

        // A linear path at constant speed from the current position through the waypoints;
        // the path mode only concerns orientation, which is left alone.
        public static Tweener DOPath(this Transform target, Vector3[] path, float duration, PathType pathType = PathType.Linear,
            PathMode pathMode = PathMode.Full3D, int resolution = 10)
        {
            // pathType, pathMode and resolution are all ignored; in DOTween, resolution matters
            // only for curved path types, which this stub lacks.
            return Start(new PathTweener(target, path, duration, false), target);
        }

        public static int DOKill(this Component target, bool complete = false)
        {
            return DOTween.Kill(target, complete);
        }

        public static int DOPause(this Component target)
        {
            return DOTween.Pause(target);
        }

        public static int DOPlay(this Component target)
        {
            return DOTween.Play(target);
        }

        private static Func<Vector3, Vector3, Vector3> RotateEnd(RotateMode mode)
        {
            switch (mode)
            {
                case RotateMode.Fast:
                    return Vec.ShortestEuler;
                case RotateMode.FastBeyond360:
                    return null;
                // WorldAxisAdd and LocalAxisAdd both add endValue to the Euler angles here, while
                // DOTween turns by endValue about world or local axes respectively.
                default:
                    return Vec.Add;
            }
        }

        private static Vector3 WithX(Vector3 v, float x) => new Vector3(x, v.y, v.z);

        private static Vector3 WithY(Vector3 v, float y) => new Vector3(v.x, y, v.z);
    }
}

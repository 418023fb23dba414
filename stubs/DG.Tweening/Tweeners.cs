// Stand-in for DOTween's tweener kinds: a value tween (getter/setter from the value at start to the end
// value), a linear path with waypoint events, shake, and an additive ("blendable") rotation.
using System;
using UnityEngine;

namespace DG.Tweening
{
    internal sealed class ValueTweener<T> : Tweener
    {
        private readonly Func<T> getter;
        private readonly Action<T> setter;
        private readonly T endValue;
        private readonly Func<T, T, float, T> lerp;
        private readonly Func<T, T, T> add;
        private readonly Func<T, T, T> resolveEnd;
        private T start;
        private T end;

        public ValueTweener(Func<T> getter, Action<T> setter, T endValue, float duration,
            Func<T, T, float, T> lerp, Func<T, T, T> add, Func<T, T, T> resolveEnd = null) : base(duration)
        {
            this.getter = getter;
            this.setter = setter;
            this.endValue = endValue;
            this.lerp = lerp;
            this.add = add;
            this.resolveEnd = resolveEnd;
        }

        internal override void Startup()
        {
            start = getter();
            if (relative)
                end = add(start, endValue);
            else
                end = resolveEnd != null ? resolveEnd(start, endValue) : endValue;
        }

        internal override void ApplyK(float k)
        {
            setter(lerp(start, end, k));
        }
    }

    // Goes from the transform's position at start through the waypoints at constant speed;
    // OnWaypointChange gets each waypoint's index in the array as the path reaches it.
    internal sealed class PathTweener : Tweener
    {
        private readonly Transform transform;
        private readonly Vector3[] waypoints;
        private readonly bool local;
        private Vector3[] points;
        private float[] lengths;
        private float total;
        private int current = -1;

        public PathTweener(Transform transform, Vector3[] waypoints, float duration, bool local) : base(duration)
        {
            this.transform = transform;
            this.waypoints = waypoints == null ? new Vector3[0] : (Vector3[])waypoints.Clone();
            this.local = local;
        }

        private Vector3 Current
        {
            get => local ? transform.localPosition : transform.position;
            set
            {
                if (local)
                    transform.localPosition = value;
                else
                    transform.position = value;
            }
        }

        internal override void Startup()
        {
            Vector3 start = Current;
            points = new Vector3[waypoints.Length + 1];
            lengths = new float[points.Length];
            points[0] = start;
            for (int i = 0; i < waypoints.Length; i++)
            {
                points[i + 1] = relative ? Vec.Add(start, waypoints[i]) : waypoints[i];
                lengths[i + 1] = lengths[i] + Vec.Distance(points[i], points[i + 1]);
            }
            total = lengths[lengths.Length - 1];
            current = -1;
        }

        internal override void ApplyK(float k)
        {
            float f = k < 0f ? 0f : k > 1f ? 1f : k;
            if (points.Length == 1)
            {
                Current = points[0];
                return;
            }
            float distance = f * total;
            int segment = 0;
            while (segment < points.Length - 2 && lengths[segment + 1] < distance)
                segment++;
            float segmentLength = lengths[segment + 1] - lengths[segment];
            float along = segmentLength > 0f ? (distance - lengths[segment]) / segmentLength : 1f;
            Current = f >= 1f ? points[points.Length - 1] : Vec.Lerp(points[segment], points[segment + 1], along);

            int reached = -1;
            for (int i = 0; i < waypoints.Length; i++)
            {
                bool passed = i == waypoints.Length - 1 ? f >= 1f || total <= 0f : lengths[i + 1] <= distance;
                if (passed)
                    reached = i;
            }
            if (reached > current)
            {
                while (current < reached && active)
                {
                    current++;
                    TweenManager.Fire(onWaypointChange, current);
                }
            }
            else if (reached < current)
            {
                current = reached;
                if (reached >= 0)
                    TweenManager.Fire(onWaypointChange, reached);
            }
        }
    }

    // Shake (fading random offsets) around the
    // value at start; it ends back at that value. The offsets are deterministic.
    internal sealed class ShakeTweener : Tweener
    {
        private readonly Func<Vector3> getter;
        private readonly Action<Vector3> setter;
        private readonly Vector3[] offsets;
        private readonly bool snapping;
        private Vector3 start;

        private ShakeTweener(Func<Vector3> getter, Action<Vector3> setter, float duration, Vector3[] offsets, bool snapping)
            : base(duration)
        {
            this.getter = getter;
            this.setter = setter;
            this.offsets = offsets;
            this.snapping = snapping;
        }

        /// <summary>
        /// The same arguments always give the same offsets here; DOTween's shake picks random
        /// directions, so two of its shakes with equal settings differ.
        /// </summary>
        public static ShakeTweener Shake(Func<Vector3> getter, Action<Vector3> setter, float duration, Vector3 strength,
            int vibrato, float randomness, bool fadeOut, bool snapping)
        {
            int n = Math.Max(2, (int)Math.Round(vibrato * duration));
            var offsets = new Vector3[n + 1];
            float w = Math.Clamp(randomness / 180f, 0f, 1f);
            for (int i = 1; i < n; i++)
            {
                float fade = fadeOut ? 1f - (float)i / n : 1f;
                float sign = i % 2 == 1 ? 1f : -1f;
                offsets[i] = new Vector3(
                    strength.x * fade * (sign * (1f - w) + Hash(i, 1) * w),
                    strength.y * fade * (sign * (1f - w) + Hash(i, 2) * w),
                    strength.z * fade * (sign * (1f - w) + Hash(i, 3) * w));
            }
            return new ShakeTweener(getter, setter, duration, offsets, snapping) { ease = Ease.Linear };
        }

        private static float Hash(int i, int axis)
        {
            double v = Math.Sin(i * 12.9898 + axis * 78.233) * 43758.5453;
            return (float)(v - Math.Floor(v)) * 2f - 1f;
        }

        internal override void Startup()
        {
            start = getter();
        }

        internal override void ApplyK(float k)
        {
            float f = k < 0f ? 0f : k > 1f ? 1f : k;
            int n = offsets.Length - 1;
            float x = f * n;
            int i = Math.Min((int)x, n - 1);
            Vector3 v = Vec.Add(start, Vec.Lerp(offsets[i], offsets[i + 1], x - i));
            setter(snapping ? Vec.Round(v) : v);
        }
    }

    // Rotates by a total amount, adding only the step since the last update, so several can run at once.
    internal sealed class BlendRotateTweener : Tweener
    {
        private readonly Transform transform;
        private readonly Vector3 by;
        private readonly RotateMode mode;
        private Vector3 applied;

        public BlendRotateTweener(Transform transform, Vector3 by, float duration, RotateMode mode) : base(duration)
        {
            this.transform = transform;
            this.by = by;
            this.mode = mode;
        }

        internal override void Startup()
        {
            applied = new Vector3(0f, 0f, 0f);
        }

        internal override void ApplyK(float k)
        {
            var now = new Vector3(by.x * k, by.y * k, by.z * k);
            Quaternion step = Quaternion.Euler(new Vector3(now.x - applied.x, now.y - applied.y, now.z - applied.z));
            applied = now;
            if (mode == RotateMode.WorldAxisAdd)
                transform.rotation = step * transform.rotation;
            else
                transform.localRotation = transform.localRotation * step;
        }
    }

    internal static class Vec
    {
        public static float Lerp(float a, float b, float k) => a + (b - a) * k;

        public static Vector2 Lerp(Vector2 a, Vector2 b, float k) => new Vector2(Lerp(a.x, b.x, k), Lerp(a.y, b.y, k));

        public static Vector3 Lerp(Vector3 a, Vector3 b, float k) =>
            new Vector3(Lerp(a.x, b.x, k), Lerp(a.y, b.y, k), Lerp(a.z, b.z, k));

        public static float Add(float a, float b) => a + b;

        public static Vector2 Add(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);

        public static Vector3 Add(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

        public static Vector2 Round(Vector2 v) => new Vector2(MathF.Round(v.x), MathF.Round(v.y));

        public static Vector3 Round(Vector3 v) => new Vector3(MathF.Round(v.x), MathF.Round(v.y), MathF.Round(v.z));

        public static float Distance(Vector3 a, Vector3 b)
        {
            float x = b.x - a.x, y = b.y - a.y, z = b.z - a.z;
            return MathF.Sqrt(x * x + y * y + z * z);
        }

        // Per-axis shortest turn from `from` to `to` (degrees), for RotateMode.Fast.
        public static Vector3 ShortestEuler(Vector3 from, Vector3 to) =>
            new Vector3(from.x + Wrap(to.x - from.x), from.y + Wrap(to.y - from.y), from.z + Wrap(to.z - from.z));

        private static float Wrap(float angle)
        {
            angle %= 360f;
            if (angle > 180f)
                angle -= 360f;
            else if (angle <= -180f)
                angle += 360f;
            return angle;
        }
    }
}

// Stand-in for DOTween's TweenSettingsExtensions: chained settings and callbacks, and building sequences.
namespace DG.Tweening
{
    /// <summary>
    /// SetEase, SetUpdate, SetTarget, OnUpdate, OnComplete and OnWaypointChange here also change a
    /// tween that was already killed; DOTween's own versions return an inactive tween unchanged.
    /// </summary>
    public static class TweenSettingsExtensions
    {
        public static T SetDelay<T>(this T t, float delay) where T : Tween
        {
            if (t != null && !t.started && t.parent == null)
                t.delay = delay < 0f ? 0f : delay;
            return t;
        }

        public static T SetEase<T>(this T t, Ease ease) where T : Tween
        {
            if (t != null)
                t.ease = ease;
            return t;
        }

        // -1 loops forever; 0 counts as 1.
        public static T SetLoops<T>(this T t, int loops, LoopType loopType = LoopType.Restart) where T : Tween
        {
            if (t != null && !t.started && t.parent == null)
            {
                t.loops = loops < 0 ? -1 : loops == 0 ? 1 : loops;
                t.loopType = loopType;
            }
            return t;
        }

        // isIndependentUpdate: advance on unscaled time (ignores Time.timeScale).
        public static T SetUpdate<T>(this T t, bool isIndependentUpdate) where T : Tween
        {
            if (t != null)
                t.unscaled = isIndependentUpdate;
            return t;
        }

        public static T SetTarget<T>(this T t, object target) where T : Tween
        {
            if (t != null)
                t.target = target;
            return t;
        }

        public static T OnUpdate<T>(this T t, TweenCallback action) where T : Tween
        {
            if (t != null)
                t.onUpdate = action;
            return t;
        }

        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            if (t != null)
                t.onComplete = action;
            return t;
        }

        // Path tweens: called with the index (in the waypoints array) of each waypoint as it is reached.
        public static T OnWaypointChange<T>(this T t, TweenCallback<int> action) where T : Tween
        {
            if (t != null)
                t.onWaypointChange = action;
            return t;
        }

        public static Sequence Append(this Sequence s, Tween t)
        {
            s?.Add(s.LoopDuration, t, null);
            return s;
        }

        // Starts together with the tween last appended or inserted.
        public static Sequence Join(this Sequence s, Tween t)
        {
            s?.Add(s.LastStart, t, null);
            return s;
        }

        public static Sequence Insert(this Sequence s, float atPosition, Tween t)
        {
            s?.Add(atPosition < 0f ? 0f : atPosition, t, null);
            return s;
        }

        public static Sequence AppendInterval(this Sequence s, float interval)
        {
            s?.AddInterval(interval);
            return s;
        }

        public static Sequence AppendCallback(this Sequence s, TweenCallback callback)
        {
            s?.Add(s.LoopDuration, null, callback);
            return s;
        }
    }
}

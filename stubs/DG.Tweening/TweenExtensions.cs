// Stand-in for DOTween's TweenExtensions: controlling a tween (play, pause, kill, complete, queries).
using UnityEngine;

namespace DG.Tweening
{
    public static class TweenExtensions
    {
        public static T Play<T>(this T t) where T : Tween
        {
            if (t != null && t.active && t.parent == null && !t.completed)
                t.playing = true;
            return t;
        }

        public static T Pause<T>(this T t) where T : Tween
        {
            if (t != null && t.parent == null)
                t.playing = false;
            return t;
        }

        public static void Restart(this Tween t)
        {
            t?.Rewind(true);
        }

        public static void Rewind(this Tween t)
        {
            t?.Rewind(false);
        }

        public static void Kill(this Tween t, bool complete = false)
        {
            if (t == null || !t.active)
                return;
            if (complete)
                t.DoComplete();
            t.DoKill();
        }

        public static void Complete(this Tween t)
        {
            t?.DoComplete();
        }

        // Delay included, e.g. a 0.5 s tween with SetDelay(0.2) lasts 0.7; infinite loops give Infinity.
        public static float Duration(this Tween t, bool includeLoops = true)
        {
            if (t == null)
                return 0f;
            if (!includeLoops)
                return t.LoopDuration;
            return (float)t.FullDuration;
        }

        public static float Elapsed(this Tween t, bool includeLoops = true)
        {
            if (t == null)
                return 0f;
            double local = System.Math.Max(0, t.position - t.delay);
            float d = t.LoopDuration;
            if (!includeLoops && d > 0f)
                local %= d;
            return (float)local;
        }

        public static bool IsActive(this Tween t)
        {
            return t != null && t.active;
        }

        public static bool IsPlaying(this Tween t)
        {
            return t != null && t.active && t.playing && !t.completed;
        }

        public static CustomYieldInstruction WaitForCompletion(this Tween t)
        {
            return new TweenCompletion(t);
        }

        private sealed class TweenCompletion : CustomYieldInstruction
        {
            private readonly Tween tween;

            public TweenCompletion(Tween tween)
            {
                this.tween = tween;
            }

            public override bool keepWaiting => tween != null && tween.active && !tween.completed;
        }
    }
}

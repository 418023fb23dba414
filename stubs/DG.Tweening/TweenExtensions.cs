// Stand-in for DOTween's TweenExtensions: controlling a tween (play, kill, complete, queries).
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
    }
}

// Stand-in for DOTween's tween manager: the live tweens, advanced on Engine.TweenUpdate (hooked lazily
// when a tween is created); tweens whose target was destroyed are dropped silently.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    internal static class TweenManager
    {
        private static readonly List<Tween> tweens = new List<Tween>();
        private static int lastFrame;

        internal static void Register(Tween tween)
        {
            DropIfEngineWasReset();
            Engine.TweenUpdate -= Update;
            Engine.TweenUpdate += Update;
            tweens.Add(tween);
        }

        internal static void Remove(Tween tween)
        {
            tweens.Remove(tween);
        }

        // Engine.Reset puts the frame count back to 0: tweens from before it belong to a world that is gone.
        private static void DropIfEngineWasReset()
        {
            int frame = Time.frameCount;
            if (frame < lastFrame)
            {
                foreach (Tween t in tweens)
                {
                    t.active = false;
                    t.playing = false;
                }
                tweens.Clear();
            }
            lastFrame = frame;
        }

        private static void Update(float deltaTime, float unscaledDeltaTime)
        {
            DropIfEngineWasReset();
            foreach (Tween t in tweens.ToArray())
            {
                if (!t.active || t.parent != null)
                    continue;
                if (t.TargetDestroyed())
                {
                    t.active = false;
                    t.playing = false;
                    continue;
                }
                if (!t.playing)
                    continue;
                try
                {
                    t.Goto(t.position + (t.unscaled ? unscaledDeltaTime : deltaTime), false);
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                }
                if (t.active && t.completed)
                {
                    if (t.autoKill)
                        t.DoKill();
                    else
                        t.playing = false;
                }
            }
            tweens.RemoveAll(t => !t.active);
        }

        internal static void Fire(TweenCallback callback)
        {
            if (callback == null)
                return;
            try
            {
                callback();
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
        }

        internal static void Fire(TweenCallback<int> callback, int value)
        {
            if (callback == null)
                return;
            try
            {
                callback(value);
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
        }

        // The live top-level tweens whose target or id is `targetOrId` (all of them when it is null).
        internal static List<Tween> Find(object targetOrId)
        {
            DropIfEngineWasReset();
            var found = new List<Tween>();
            foreach (Tween t in tweens)
            {
                if (!t.active || t.parent != null)
                    continue;
                if (targetOrId == null || Equals(t.target, targetOrId) || Equals(t.id, targetOrId))
                    found.Add(t);
            }
            return found;
        }
    }
}

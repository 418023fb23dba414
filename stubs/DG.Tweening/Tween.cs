// Stand-in for DOTween's Tween / Tweener / Sequence: a tween on its own timeline (delay, then loops),
// driven by the stand-in player loop through TweenManager.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public abstract class Tween
    {
        internal object target;
        internal object id;
        internal float delay;
        internal int loops = 1;
        internal LoopType loopType = LoopType.Restart;
        internal Ease ease;
        internal bool unscaled;
        internal bool autoKill = true;
        internal bool relative;
        internal TweenCallback onStart, onUpdate, onStepComplete, onComplete, onKill;
        internal TweenCallback<int> onWaypointChange;

        internal bool active = true;
        internal bool playing = true;
        internal bool started;
        internal bool completed;
        internal Sequence parent;
        internal double position;
        private long lastLoop;

        internal abstract float LoopDuration { get; }

        internal double FullDuration => loops < 0 ? double.PositiveInfinity : delay + (double)LoopDuration * loops;

        internal abstract void Startup();

        internal abstract void ApplyLoop(long loop, double timeInLoop, bool atEnd, long previousLoop);

        internal float Fraction(long loop, double timeInLoop)
        {
            float d = LoopDuration;
            float f = d > 0f ? (float)(timeInLoop / d) : 1f;
            if (loopType == LoopType.Yoyo && loop % 2 == 1)
                f = 1f - f;
            return f;
        }

        // Moves to `raw` seconds on the full timeline (delay included), applying values and firing callbacks.
        // `inclusive` treats a time exactly at the start of the tween as reached (used when completing).
        internal void Goto(double raw, bool inclusive)
        {
            double full = FullDuration;
            double to = raw < 0 ? 0 : raw > full ? full : raw;
            double from = position;
            bool reached = raw > delay || (inclusive && raw >= delay);
            if (!reached)
            {
                position = to;
                if (started && to < from)
                {
                    lastLoop = 0;
                    completed = false;
                    ApplyLoop(0, 0, false, 0);
                }
                return;
            }

            bool justStarted = false;
            if (!started)
            {
                started = true;
                justStarted = true;
                Startup();
                TweenManager.Fire(onStart);
                if (!active)
                    return;
            }

            bool atEnd = loops >= 0 && to >= full;
            if (!justStarted && to == from && (completed || !atEnd))
                return;

            position = to;
            float d = LoopDuration;
            double local = to - delay;
            long loop;
            double inLoop;
            if (atEnd)
            {
                loop = Math.Max(loops, 1) - 1;
                inLoop = d;
            }
            else if (d <= 0f)
            {
                loop = 0;
                inLoop = 0;
            }
            else
            {
                loop = (long)Math.Floor(local / d);
                inLoop = local - loop * (double)d;
            }

            long previousLoop = lastLoop;
            lastLoop = loop;
            ApplyLoop(loop, inLoop, atEnd, previousLoop);
            if (!active)
                return;
            TweenManager.Fire(onUpdate);
            if (!active)
                return;

            long doneBefore = d > 0f ? (long)Math.Floor(Math.Max(0, from - delay) / d) : 0;
            long doneNow = atEnd ? Math.Max(loops, 1) : d > 0f ? (long)Math.Floor(local / d) : 0;
            if (doneNow > doneBefore && !completed)
            {
                TweenManager.Fire(onStepComplete);
                if (!active)
                    return;
            }

            if (atEnd)
            {
                if (!completed)
                {
                    completed = true;
                    TweenManager.Fire(onComplete);
                }
            }
            else
            {
                completed = false;
            }
        }

        internal void DoComplete()
        {
            if (!active || parent != null || loops < 0)
                return;
            if (!completed)
                Goto(FullDuration, true);
            if (active && completed)
            {
                if (autoKill)
                    DoKill();
                else
                    playing = false;
            }
        }

        internal void DoKill()
        {
            if (!active || parent != null)
                return;
            active = false;
            playing = false;
            TweenManager.Fire(onKill);
        }

        internal virtual bool TargetDestroyed()
        {
            return target is UnityEngine.Object o && o == null;
        }
    }

    public abstract class Tweener : Tween
    {
        internal float duration;

        internal Tweener(float duration)
        {
            this.duration = duration < 0f ? 0f : duration;
            ease = DOTween.defaultEaseType;
        }

        internal override float LoopDuration => duration;

        internal abstract void ApplyK(float k);

        internal override void ApplyLoop(long loop, double timeInLoop, bool atEnd, long previousLoop)
        {
            float k = EaseMath.Evaluate(ease, Fraction(loop, timeInLoop));
            if (loopType == LoopType.Incremental)
                k += loop;
            ApplyK(k);
        }
    }

    public sealed class Sequence : Tween
    {
        private sealed class Entry
        {
            public double at;
            public Tween tween;
            public TweenCallback callback;
            public bool fired;
        }

        private readonly List<Entry> entries = new List<Entry>();
        private double end;
        private double lastStart;
        private double seqTime;

        internal Sequence()
        {
            ease = Ease.Linear;
        }

        internal override float LoopDuration
        {
            get
            {
                double d = end;
                foreach (Entry e in entries)
                    if (e.tween != null)
                        d = Math.Max(d, e.at + e.tween.FullDuration);
                return (float)d;
            }
        }

        internal override void Startup()
        {
        }

        internal override bool TargetDestroyed()
        {
            if (base.TargetDestroyed())
                return true;
            foreach (Entry e in entries)
                if (e.tween != null && e.tween.TargetDestroyed())
                    return true;
            return false;
        }

        internal void Add(double at, Tween tween, TweenCallback callback)
        {
            // A sequence that has started or is no longer active takes nothing more here, and
            // nothing is logged. DOTween logs an error when something is added to a sequence that
            // has already started.
            if (started || !active)
                return;
            if (tween != null)
            {
                if (!tween.active || tween.parent != null || tween == this)
                    return;
                if (tween.loops < 0)
                    tween.loops = 1;
                tween.parent = this;
                tween.playing = false;
                TweenManager.Remove(tween);
                end = Math.Max(end, at + tween.FullDuration);
                lastStart = at;
            }
            else
            {
                end = Math.Max(end, at);
            }
            int i = entries.Count;
            while (i > 0 && entries[i - 1].at > at)
                i--;
            entries.Insert(i, new Entry { at = at, tween = tween, callback = callback });
        }

        internal double LastStart => lastStart;

        internal void AddInterval(float interval)
        {
            end = LoopDuration + Math.Max(0f, interval);
        }

        internal override void ApplyLoop(long loop, double timeInLoop, bool atEnd, long previousLoop)
        {
            float d = LoopDuration;
            if (loop > previousLoop)
            {
                bool wasBackward = loopType == LoopType.Yoyo && previousLoop % 2 == 1;
                RunTo(wasBackward ? 0 : d, !wasBackward);
                if (!active)
                    return;
                bool isBackward = loopType == LoopType.Yoyo && loop % 2 == 1;
                RunTo(isBackward ? d : 0, false);
                if (!active)
                    return;
            }
            double s = EaseMath.Evaluate(ease, Fraction(loop, timeInLoop)) * (double)d;
            RunTo(s, atEnd);
        }

        private void RunTo(double s, bool inclusive)
        {
            if (s >= seqTime)
            {
                for (int i = 0; i < entries.Count && active; i++)
                    Step(entries[i], s, inclusive);
            }
            else
            {
                for (int i = entries.Count - 1; i >= 0 && active; i--)
                    Step(entries[i], s, false);
            }
            seqTime = s;
        }

        private void Step(Entry e, double s, bool inclusive)
        {
            if (e.tween != null)
            {
                e.tween.Goto(s - e.at, inclusive);
                return;
            }
            if (s > e.at || (inclusive && s >= e.at))
            {
                if (!e.fired)
                {
                    e.fired = true;
                    TweenManager.Fire(e.callback);
                }
            }
            else
            {
                e.fired = false;
            }
        }
    }
}

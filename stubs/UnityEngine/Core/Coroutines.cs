// Stand-in for Unity's coroutines: Coroutine, YieldInstruction, WaitForSeconds(Realtime), WaitForEndOfFrame,
// WaitForFixedUpdate, CustomYieldInstruction, AsyncOperation, and the runner the
// player loop drives (nested IEnumerators run as in the engine).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class YieldInstruction
    {
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour owner;
        internal readonly IEnumerator routine;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal object wait;
        internal int waitFrame;
        internal double waitUntil;
        internal bool done;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            this.routine = routine;
            stack.Push(routine);
        }
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction
    {
    }

    public sealed class WaitForFixedUpdate : YieldInstruction
    {
    }

    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }

        public object Current => null;

        public bool MoveNext() => keepWaiting;

        public virtual void Reset()
        {
        }
    }

    public class WaitForSecondsRealtime : CustomYieldInstruction
    {
        private double until = -1;

        public WaitForSecondsRealtime(float time)
        {
            waitTime = time;
        }

        public float waitTime { get; set; }

        public override bool keepWaiting
        {
            get
            {
                if (until < 0)
                {
                    until = Time.unscaledTimeD + waitTime;
                }
                bool wait = Time.unscaledTimeD + 1e-6 < until;
                if (!wait)
                {
                    until = -1;
                }
                return wait;
            }
        }

        public override void Reset() => until = -1;
    }

    public class AsyncOperation : YieldInstruction
    {
        /// <summary>
        /// Nothing in this stub ever adds to completedHandlers, so Complete runs no callback,
        /// unlike Unity's AsyncOperation, which offers a public completed event for callers to
        /// subscribe to.
        /// </summary>
        private Action<AsyncOperation> completedHandlers;

        public bool isDone { get; private set; }

        public float progress { get; internal set; }

        /// <summary>
        /// Only stored here: Complete ignores it, unlike Unity, where false holds progress at 0.9
        /// and keeps isDone false until it is set back to true.
        /// </summary>
        public bool allowSceneActivation { get; set; } = true;

        internal void Complete()
        {
            progress = 1f;
            isDone = true;
            var handlers = completedHandlers;
            completedHandlers = null;
            if (handlers == null)
            {
                return;
            }
            foreach (Action<AsyncOperation> h in handlers.GetInvocationList())
            {
                try
                {
                    h(this);
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                }
            }
        }
    }

    internal static class CoroutineRunner
    {
        internal enum Phase
        {
            Normal,
            Fixed,
            EndOfFrame,
        }

        private static readonly List<Coroutine> all = new List<Coroutine>();

        internal static void Reset() => all.Clear();

        internal static void Add(Coroutine co) => all.Add(co);

        internal static void Finish(Coroutine co)
        {
            co.done = true;
            co.stack.Clear();
            co.owner.engineCoroutines.Remove(co);
        }

        // Runs the coroutine until its next yield (nested IEnumerators, CustomYieldInstructions included).
        internal static void Step(Coroutine co)
        {
            while (!co.done)
            {
                if (co.stack.Count == 0)
                {
                    Finish(co);
                    return;
                }
                var top = co.stack.Peek();
                bool moved;
                try
                {
                    moved = top.MoveNext();
                }
                catch (Exception e)
                {
                    Debug.LogException(e, co.owner);
                    Finish(co);
                    return;
                }
                if (co.done)
                {
                    return;
                }
                if (!moved)
                {
                    co.stack.Pop();
                    continue;
                }
                var y = top.Current;
                if (y is IEnumerator nested)
                {
                    co.stack.Push(nested);
                    continue;
                }
                co.wait = y;
                co.waitFrame = Time.frameCount;
                if (y is WaitForSeconds ws)
                {
                    co.waitUntil = Time.timeD + ws.seconds;
                }
                return;
            }
        }

        private static bool Ready(Coroutine co, Phase phase)
        {
            switch (co.wait)
            {
                case WaitForEndOfFrame _:
                    return phase == Phase.EndOfFrame;
                case WaitForFixedUpdate _:
                    return phase == Phase.Fixed && Time.frameCount > co.waitFrame;
                case WaitForSeconds _:
                    return phase == Phase.Normal && Time.frameCount > co.waitFrame && Time.timeD + 1e-6 >= co.waitUntil;
                case Coroutine other:
                    return phase == Phase.Normal && other.done;
                case AsyncOperation op:
                    return phase == Phase.Normal && op.isDone;
                default:
                    return phase == Phase.Normal && Time.frameCount > co.waitFrame;
            }
        }

        internal static void Run(Phase phase)
        {
            var stepped = new HashSet<Coroutine>();
            foreach (var co in all.ToArray())
            {
                if (!co.done && Ready(co, phase))
                {
                    stepped.Add(co);
                    Step(co);
                }
            }
            // A coroutine waiting on one that finished during this pass resumes in the same frame.
            for (bool progress = phase == Phase.Normal; progress;)
            {
                progress = false;
                foreach (var co in all.ToArray())
                {
                    if (!co.done && co.wait is Coroutine other && other.done && stepped.Add(co))
                    {
                        Step(co);
                        progress = true;
                    }
                }
            }
            all.RemoveAll(c => c.done);
        }
    }
}

// Stand-in for UnityEngine.MonoBehaviour: coroutines (started at once, resumed by the player loop),
// Invoke/CancelInvoke on virtual time.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal readonly List<Coroutine> engineCoroutines = new List<Coroutine>();

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (routine == null)
            {
                throw new NullReferenceException("routine is null");
            }
            if (owner == null || !owner.IsLive || isDestroyed)
            {
                Debug.LogError($"Coroutine couldn't be started because the the game object '{name}' is inactive!");
                return null;
            }
            var co = new Coroutine(this, routine);
            engineCoroutines.Add(co);
            CoroutineRunner.Add(co);
            CoroutineRunner.Step(co);
            return co;
        }

        /// <summary>
        /// Takes only a Coroutine here; Unity also has StopCoroutine overloads for an IEnumerator
        /// and for a method name.
        /// </summary>
        public void StopCoroutine(Coroutine routine)
        {
            if (routine != null && routine.owner == this)
            {
                CoroutineRunner.Finish(routine);
            }
        }

        public void StopAllCoroutines()
        {
            foreach (var co in engineCoroutines.ToArray())
            {
                CoroutineRunner.Finish(co);
            }
        }

        public void Invoke(string methodName, float time) => InvokeRunner.Add(this, methodName, time, -1f);

        /// <summary>
        /// Only Invoke and this cancel-all form exist in the stub; Unity's InvokeRepeating,
        /// IsInvoking and CancelInvoke(string) have no counterpart.
        /// </summary>
        public void CancelInvoke() => InvokeRunner.Cancel(this, null);
    }

    internal static class InvokeRunner
    {
        private sealed class Entry
        {
            public MonoBehaviour target;
            public string method;
            public double due;
            public float rate;
            public long seq;
        }

        private static readonly List<Entry> entries = new List<Entry>();
        private static long nextSeq;

        internal static void Reset() => entries.Clear();

        internal static void Add(MonoBehaviour target, string method, float time, float rate)
        {
            entries.Add(new Entry { target = target, method = method, due = Time.timeD + time, rate = rate, seq = nextSeq++ });
        }

        internal static void Cancel(MonoBehaviour target, string method)
        {
            entries.RemoveAll(e => e.target == (object)target && (method == null || e.method == method));
        }

        internal static void Run()
        {
            var due = entries.FindAll(e => e.due <= Time.timeD + 1e-6);
            due.Sort((a, b) => a.due != b.due ? a.due.CompareTo(b.due) : a.seq.CompareTo(b.seq));
            foreach (var e in due)
            {
                if (!entries.Contains(e))
                {
                    continue;
                }
                if (!Object.IsAlive(e.target))
                {
                    entries.Remove(e);
                    continue;
                }
                if (e.rate > 0f)
                {
                    e.due += e.rate;
                }
                else
                {
                    entries.Remove(e);
                }
                var m = Messages.Find(e.target.GetType(), e.method, null);
                if (m == null)
                {
                    Debug.LogError($"Trying to Invoke method: {e.target.GetType().Name}.{e.method} couldn't be called.");
                    continue;
                }
                Messages.Call(e.target, m);
            }
        }
    }
}

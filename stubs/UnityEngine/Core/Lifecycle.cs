// Stand-in for Unity's object lifecycle: Awake/OnEnable on activation, OnDisable on deactivation,
// the Start/Update/LateUpdate/FixedUpdate lists of the player loop, and Destroy (queued to frame end).
using System.Collections.Generic;

namespace UnityEngine
{
    internal static class Lifecycle
    {
        private static readonly List<Component> live = new List<Component>();
        private static readonly List<Component> startQueue = new List<Component>();
        private static readonly List<Component> updaters = new List<Component>();
        private static readonly List<Component> lateUpdaters = new List<Component>();
        private static readonly List<Component> fixedUpdaters = new List<Component>();
        private static readonly List<(Object obj, double due)> destroyQueue = new List<(Object, double)>();

        internal static void Reset()
        {
            live.Clear();
            startQueue.Clear();
            updaters.Clear();
            lateUpdaters.Clear();
            fixedUpdaters.Clear();
            destroyQueue.Clear();
        }

        internal static Component[] LiveComponents() => live.ToArray();

        // go has just become active in a scene: Awake then OnEnable, component by component, down the hierarchy.
        internal static void Activate(GameObject go)
        {
            if (!go.IsLive)
            {
                return;
            }
            foreach (var c in go.components.ToArray())
            {
                if (!go.IsLive)
                {
                    return;
                }
                if (c.owner == go)
                {
                    ActivateComponent(c);
                }
            }
            foreach (var child in go.transform.children.ToArray())
            {
                if (go.IsLive && child.gameObject.activeSelf)
                {
                    Activate(child.gameObject);
                }
            }
        }

        internal static void ActivateComponent(Component c)
        {
            if (c.isDestroyed || c is Transform)
            {
                return;
            }
            c.messages ??= Messages.TableOf(c.GetType());
            if (!c.awoken)
            {
                c.awoken = true;
                Register(c);
                Messages.Call(c, c.messages.Awake);
            }
            if (!c.isDestroyed && c.owner.IsLive && c.IsEnabledForMessages && !c.enableCalled)
            {
                c.enableCalled = true;
                Messages.Call(c, c.messages.OnEnable);
            }
        }

        private static void Register(Component c)
        {
            live.Add(c);
            startQueue.Add(c);
            if (c.messages.Update != null)
            {
                updaters.Add(c);
            }
            if (c.messages.LateUpdate != null)
            {
                lateUpdaters.Add(c);
            }
            if (c.messages.FixedUpdate != null)
            {
                fixedUpdaters.Add(c);
            }
        }

        // go has just stopped being active in its scene: OnDisable and its coroutines stop.
        internal static void Deactivate(GameObject go)
        {
            foreach (var c in go.components.ToArray())
            {
                DisableComponent(c);
                if (c is MonoBehaviour mb)
                {
                    mb.StopAllCoroutines();
                }
            }
            foreach (var child in go.transform.children.ToArray())
            {
                if (child.gameObject.activeSelf)
                {
                    Deactivate(child.gameObject);
                }
            }
        }

        internal static void EnableComponent(Component c)
        {
            if (!c.enableCalled && !c.isDestroyed)
            {
                c.enableCalled = true;
                Messages.Call(c, c.messages?.OnEnable);
            }
        }

        internal static void DisableComponent(Component c)
        {
            if (c.enableCalled)
            {
                c.enableCalled = false;
                Messages.Call(c, c.messages?.OnDisable);
            }
        }

        internal static void RunStarts()
        {
            for (int pass = 0; pass < 8 && startQueue.Count > 0; pass++)
            {
                var batch = startQueue.ToArray();
                bool any = false;
                foreach (var c in batch)
                {
                    if (c.isDestroyed)
                    {
                        startQueue.Remove(c);
                        continue;
                    }
                    if (c.started || !c.enableCalled)
                    {
                        continue;
                    }
                    startQueue.Remove(c);
                    c.started = true;
                    any = true;
                    Messages.Call(c, c.messages.Start);
                }
                if (!any)
                {
                    break;
                }
            }
        }

        internal static void RunUpdates() => Run(updaters, t => t.Update);

        internal static void RunLateUpdates() => Run(lateUpdaters, t => t.LateUpdate);

        internal static void RunFixedUpdates() => Run(fixedUpdaters, t => t.FixedUpdate);

        private static void Run(List<Component> list, System.Func<Messages.Table, System.Reflection.MethodInfo> pick)
        {
            foreach (var c in list.ToArray())
            {
                if (!c.isDestroyed && c.started && c.enableCalled)
                {
                    Messages.Call(c, pick(c.messages));
                }
            }
        }

        internal static void QueueDestroy(Object obj, float t)
        {
            destroyQueue.Add((obj, Time.timeD + t));
        }

        internal static void RunDestroys()
        {
            for (int pass = 0; pass < 16; pass++)
            {
                var due = new List<Object>();
                for (int i = 0; i < destroyQueue.Count; i++)
                {
                    if (destroyQueue[i].due <= Time.timeD + 1e-6)
                    {
                        due.Add(destroyQueue[i].obj);
                        destroyQueue.RemoveAt(i);
                        i--;
                    }
                }
                if (due.Count == 0)
                {
                    break;
                }
                foreach (var o in due)
                {
                    if (Object.IsAlive(o))
                    {
                        DestroyNow(o);
                    }
                }
            }
            live.RemoveAll(c => c.isDestroyed);
            startQueue.RemoveAll(c => c.isDestroyed);
            updaters.RemoveAll(c => c.isDestroyed);
            lateUpdaters.RemoveAll(c => c.isDestroyed);
            fixedUpdaters.RemoveAll(c => c.isDestroyed);
        }

        internal static void DestroyNow(Object obj)
        {
            switch (obj)
            {
                case GameObject go:
                    DestroyGameObject(go);
                    break;
                case Transform t:
                    Debug.LogError($"Can't destroy Transform component of '{t.name}'. If you want to destroy the game object, please call 'Destroy' on the game object instead.");
                    break;
                case Component c:
                    DisableComponent(c);
                    if (c.awoken)
                    {
                        Messages.Call(c, c.messages.OnDestroy);
                    }
                    Kill(c);
                    c.owner?.components.Remove(c);
                    break;
                case ScriptableObject so:
                    so.SendDisable();
                    Messages.Send(so, "OnDestroy");
                    so.isDestroyed = true;
                    break;
                default:
                    obj.isDestroyed = true;
                    break;
            }
        }

        private static void DestroyGameObject(GameObject go)
        {
            if (go.isDestroyed)
            {
                return;
            }
            if (go.IsLive)
            {
                Deactivate(go);
            }
            SendOnDestroy(go);
            KillTree(go);
            go.transform.Detach();
        }

        private static void SendOnDestroy(GameObject go)
        {
            foreach (var c in go.components.ToArray())
            {
                if (c.awoken && !c.isDestroyed)
                {
                    Messages.Call(c, c.messages.OnDestroy);
                }
            }
            foreach (var child in go.transform.children.ToArray())
            {
                SendOnDestroy(child.gameObject);
            }
        }

        private static void KillTree(GameObject go)
        {
            go.isDestroyed = true;
            foreach (var c in go.components.ToArray())
            {
                Kill(c);
            }
            foreach (var child in go.transform.children.ToArray())
            {
                KillTree(child.gameObject);
            }
        }

        // Engine.Reset: marks a hierarchy destroyed, sending nothing.
        internal static void Forget(GameObject go)
        {
            go.isDestroyed = true;
            foreach (var c in go.components)
            {
                c.isDestroyed = true;
                c.enableCalled = false;
            }
            foreach (var child in go.transform.children)
            {
                Forget(child.gameObject);
            }
        }

        private static void Kill(Component c)
        {
            c.isDestroyed = true;
            c.enableCalled = false;
            if (c is MonoBehaviour mb)
            {
                mb.StopAllCoroutines();
                mb.CancelInvoke();
            }
        }
    }
}

// Stand-in for UnityEngine.Events: UnityAction delegates, UnityEvent with 0..1 arguments and persistent
// calls (the editor-wired listeners: the data loader adds them, Object.Instantiate copies them via CloneWith).
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine.Events
{
    /// <summary>
    /// Imitates Unity's event types: persistent calls are resolved by reflection and run first on
    /// each Invoke, then a snapshot of the runtime listeners is run.
    /// </summary>
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);

    /// <summary>
    /// Only Off and RuntimeOnly exist in this stub, unlike Unity, which also defines
    /// EditorAndRuntime with the value 1.
    /// </summary>
    public enum UnityEventCallState
    {
        Off = 0,
        RuntimeOnly = 2
    }

    [Serializable]
    public abstract class UnityEventBase
    {
        private sealed class PersistentCall
        {
            public Object target;
            public string methodName;
            public object argument;
            public UnityEventCallState state = UnityEventCallState.RuntimeOnly;
        }

        private List<PersistentCall> persistentCalls = new List<PersistentCall>();
        private readonly List<Delegate> listeners = new List<Delegate>();

        public void RemoveAllListeners() => listeners.Clear();

        internal void AddPersistentCall(Object target, string methodName, object argument)
        {
            persistentCalls.Add(new PersistentCall { target = target, methodName = methodName, argument = argument });
        }

        // A copy of this event (same runtime type) with the persistent calls only, targets and object
        // arguments passed through remap; runtime listeners are not copied, as in the engine.
        internal UnityEventBase CloneWith(Func<Object, Object> remap)
        {
            var copy = (UnityEventBase)Activator.CreateInstance(GetType(), true);
            copy.persistentCalls = new List<PersistentCall>();
            foreach (var call in persistentCalls)
            {
                copy.persistentCalls.Add(new PersistentCall
                {
                    target = remap(call.target),
                    methodName = call.methodName,
                    argument = call.argument is Object o ? remap(o) : call.argument,
                    state = call.state
                });
            }
            return copy;
        }

        // The method a persistent call names: with an argument, a one-parameter method taking it; without,
        // one taking the event's own arguments, else one taking none. Public or not, inherited too.
        internal static MethodInfo FindMethod(Type type, string name, bool withArgument, object argument, Type[] eventArgs)
        {
            MethodInfo none = null;
            MethodInfo single = null;
            for (var t = type; t != null; t = t.BaseType)
            {
                foreach (var m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (m.Name != name || m.IsGenericMethodDefinition)
                    {
                        continue;
                    }
                    var ps = m.GetParameters();
                    if (withArgument)
                    {
                        if (ps.Length == 1 && (argument == null ? !ps[0].ParameterType.IsValueType : ps[0].ParameterType.IsInstanceOfType(argument)))
                        {
                            return m;
                        }
                        if (ps.Length == 1 && single == null)
                        {
                            single = m;
                        }
                        continue;
                    }
                    if (eventArgs.Length > 0 && ps.Length == eventArgs.Length && Matches(ps, eventArgs))
                    {
                        return m;
                    }
                    if (ps.Length == 0 && none == null)
                    {
                        none = m;
                    }
                }
            }
            return withArgument ? single : none;
        }

        private static bool Matches(ParameterInfo[] ps, Type[] types)
        {
            for (int i = 0; i < ps.Length; i++)
            {
                if (!ps[i].ParameterType.IsAssignableFrom(types[i]))
                {
                    return false;
                }
            }
            return true;
        }

        internal static object Call(MethodInfo method, object target, object[] args)
        {
            try
            {
                return method.Invoke(target, args);
            }
            catch (TargetInvocationException e) when (e.InnerException != null)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
        }

        private protected abstract Type[] EventArgumentTypes { get; }

        private protected void AddDelegate(Delegate d)
        {
            if (d != null)
            {
                listeners.Add(d);
            }
        }

        private protected void RemoveDelegate(Delegate d) => listeners.RemoveAll(l => l.Equals(d));

        // Runs the persistent calls, then returns a snapshot of the runtime listeners for the caller to run
        // (so listeners may change the list while it runs).
        private protected Delegate[] InvokePersistent(object[] args)
        {
            foreach (var call in persistentCalls.ToArray())
            {
                if (call.state == UnityEventCallState.Off || call.target == null)
                {
                    continue;
                }
                bool withArgument = call.argument != null;
                var method = FindMethod(call.target.GetType(), call.methodName, withArgument, call.argument, EventArgumentTypes);
                if (method == null)
                {
                    throw new MissingMethodException(call.target.GetType().FullName, call.methodName);
                }
                int count = method.GetParameters().Length;
                Call(method, call.target, withArgument ? new[] { call.argument } : count == 0 ? Array.Empty<object>() : args);
            }
            return listeners.ToArray();
        }
    }

    [Serializable]
    public class UnityEvent : UnityEventBase
    {
        public void AddListener(UnityAction call) => AddDelegate(call);
        public void RemoveListener(UnityAction call) => RemoveDelegate(call);
        public void Invoke()
        {
            foreach (UnityAction l in InvokePersistent(Array.Empty<object>()))
            {
                l();
            }
        }

        private protected override Type[] EventArgumentTypes => Type.EmptyTypes;
    }

    /// <summary>
    /// This stub stops at one argument, unlike Unity, which also has UnityEvent types with two to
    /// four arguments. The two-argument UnityAction above has no matching event here.
    /// </summary>
    [Serializable]
    public class UnityEvent<T0> : UnityEventBase
    {
        public void AddListener(UnityAction<T0> call) => AddDelegate(call);
        public void RemoveListener(UnityAction<T0> call) => RemoveDelegate(call);
        public void Invoke(T0 arg0)
        {
            foreach (UnityAction<T0> l in InvokePersistent(new object[] { arg0 }))
            {
                l(arg0);
            }
        }

        private protected override Type[] EventArgumentTypes => new[] { typeof(T0) };
    }
}

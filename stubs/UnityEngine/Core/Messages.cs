// Stand-in for Unity's message dispatch: finds message methods (Awake, Update, OnTriggerEnter…) by
// reflection on the most-derived type, any access modifier, and calls them, logging exceptions.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class Messages
    {
        internal sealed class Table
        {
            public MethodInfo Awake;
            public MethodInfo OnEnable;
            public MethodInfo Start;
            public MethodInfo Update;
            public MethodInfo LateUpdate;
            public MethodInfo FixedUpdate;
            public MethodInfo OnDisable;
            public MethodInfo OnDestroy;
        }

        private const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        private static readonly Dictionary<Type, Table> tables = new Dictionary<Type, Table>();
        private static readonly Dictionary<(Type, string, Type), MethodInfo> methods = new Dictionary<(Type, string, Type), MethodInfo>();
        private static readonly Dictionary<MethodInfo, int> parameterCounts = new Dictionary<MethodInfo, int>();

        internal static Table TableOf(Type type)
        {
            if (!tables.TryGetValue(type, out var table))
            {
                table = new Table
                {
                    Awake = Find(type, "Awake", null),
                    OnEnable = Find(type, "OnEnable", null),
                    Start = Find(type, "Start", null),
                    Update = Find(type, "Update", null),
                    LateUpdate = Find(type, "LateUpdate", null),
                    FixedUpdate = Find(type, "FixedUpdate", null),
                    OnDisable = Find(type, "OnDisable", null),
                    OnDestroy = Find(type, "OnDestroy", null),
                };
                tables[type] = table;
            }
            return table;
        }

        // The first type in the chain (most-derived first) that declares a matching method wins.
        // argType null: no parameters; else one parameter accepting argType (or none).
        internal static MethodInfo Find(Type type, string name, Type argType)
        {
            var key = (type, name, argType);
            if (methods.TryGetValue(key, out var found))
            {
                return found;
            }
            for (var t = type; t != null && t != typeof(Object) && t != typeof(object); t = t.BaseType)
            {
                MethodInfo withArg = null;
                MethodInfo without = null;
                foreach (var m in t.GetMethods(Flags))
                {
                    if (m.Name != name || m.IsGenericMethodDefinition)
                    {
                        continue;
                    }
                    var ps = m.GetParameters();
                    if (ps.Length == 0)
                    {
                        without = m;
                    }
                    else if (ps.Length == 1 && argType != null && ps[0].ParameterType.IsAssignableFrom(argType))
                    {
                        withArg = m;
                    }
                }
                found = withArg ?? without;
                if (found != null)
                {
                    break;
                }
            }
            methods[key] = found;
            return found;
        }

        internal static void Call(Object target, MethodInfo method, object arg = null)
        {
            if (method == null)
            {
                return;
            }
            if (!parameterCounts.TryGetValue(method, out int count))
            {
                count = method.GetParameters().Length;
                parameterCounts[method] = count;
            }
            object result;
            try
            {
                result = method.Invoke(target, BindingFlags.DoNotWrapExceptions, null, count == 0 ? null : new[] { arg }, null);
            }
            catch (Exception e)
            {
                Debug.LogException(e, target);
                return;
            }
            // Any message whose method returns an IEnumerator is started as a coroutine here,
            // Update included, whereas Unity refuses Update as a coroutine with a script error.
            if (result is IEnumerator routine && target is MonoBehaviour mb)
            {
                mb.StartCoroutine(routine);
            }
        }

        internal static bool Send(Object target, string name, Type argType = null, object arg = null)
        {
            var m = Find(target.GetType(), name, argType);
            if (m == null)
            {
                return false;
            }
            Call(target, m, arg);
            return true;
        }

        // Sends a message to every live, enabled MonoBehaviour (OnApplicationQuit).
        internal static void Broadcast(string name, Type argType = null, object arg = null)
        {
            foreach (var c in Lifecycle.LiveComponents())
            {
                if (c is MonoBehaviour && c.owner != null && c.owner.IsLive && c.IsEnabledForMessages)
                {
                    Send(c, name, argType, arg);
                }
            }
        }
    }
}

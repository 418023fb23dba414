// Stand-in for the engine's serialization rules, shared by the data loader and JsonUtility: which fields
// are serialized (public or [SerializeField]; not static, const, readonly or [NonSerialized]; base classes'
// fields too; never properties), which field types can be, and type lookup by full name.
#pragma warning disable SYSLIB0050 // [Serializable]/[NonSerialized] are exactly the engine's markers
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.Events;

namespace UnityEngine.DataLoading
{
    internal static class Serialization
    {
        private static readonly ConcurrentDictionary<Type, FieldInfo[]> fieldCache = new ConcurrentDictionary<Type, FieldInfo[]>();
        private static readonly ConcurrentDictionary<string, Type> typeCache = new ConcurrentDictionary<string, Type>();

        // The engine's own base classes hold no user data.
        private static readonly HashSet<Type> engineBases = new HashSet<Type>
        {
            typeof(Object), typeof(Component), typeof(Behaviour), typeof(MonoBehaviour), typeof(ScriptableObject)
        };

        // Serialized fields, base classes first; a name hidden by a derived class is the derived one.
        internal static FieldInfo[] Fields(Type type) => fieldCache.GetOrAdd(type, t =>
        {
            var chain = new List<Type>();
            for (var c = t; c != null && c != typeof(object) && c != typeof(ValueType) && !engineBases.Contains(c); c = c.BaseType)
            {
                chain.Insert(0, c);
            }
            var byName = new Dictionary<string, FieldInfo>();
            var order = new List<string>();
            foreach (var c in chain)
            {
                foreach (var f in c.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsInitOnly || (f.Attributes & FieldAttributes.NotSerialized) != 0 || (!f.IsPublic && !f.IsDefined(typeof(SerializeField), true)))
                    {
                        continue;
                    }
                    if (!byName.ContainsKey(f.Name))
                    {
                        order.Add(f.Name);
                    }
                    byName[f.Name] = f;
                }
            }
            return order.Select(n => byName[n]).ToArray();
        });

        // A serialized field by name; also the engine's "m_Name" form for "name" (e.g. "text" → m_Text).
        internal static FieldInfo Field(Type type, string name)
        {
            var fields = Fields(type);
            var found = fields.FirstOrDefault(f => f.Name == name);
            if (found == null && name.Length > 0)
            {
                string engineName = "m_" + char.ToUpperInvariant(name[0]) + name.Substring(1);
                found = fields.FirstOrDefault(f => f.Name == engineName);
            }
            return found;
        }

        // Whether a field of this type is written by JsonUtility (the engine skips the rest silently).
        internal static bool IsSerializableType(Type t, int depth = 0)
        {
            if (depth > 10)
            {
                return false;
            }
            if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t))
            {
                return true;
            }
            if (t.IsArray)
            {
                return t.GetArrayRank() == 1 && IsElementType(t.GetElementType(), depth);
            }
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                return IsElementType(t.GetGenericArguments()[0], depth);
            }
            if (typeof(UnityEventBase).IsAssignableFrom(t) || t.IsAbstract || t.IsInterface || typeof(Delegate).IsAssignableFrom(t))
            {
                return false;
            }
            string ns = t.Namespace ?? "";
            if (ns == "System" || ns.StartsWith("System.", StringComparison.Ordinal))
            {
                return false;
            }
            // Engine value types (Vector3, Color, Rect…) serialize without the attribute.
            return (t.Attributes & TypeAttributes.Serializable) != 0 || (t.IsValueType && t.Assembly == typeof(Object).Assembly);
        }

        private static bool IsElementType(Type e, int depth) =>
            !e.IsArray && !(e.IsGenericType && e.GetGenericTypeDefinition() == typeof(List<>)) && IsSerializableType(e, depth + 1);

        // A type by full name across the loaded assemblies (nested types as "Outer+Inner" or "Outer.Inner");
        // loads the game assembly when not found. Null if none.
        internal static Type FindType(string fullName)
        {
            if (string.IsNullOrEmpty(fullName))
            {
                return null;
            }
            if (typeCache.TryGetValue(fullName, out var cached))
            {
                return cached;
            }
            var found = Search(fullName);
            if (found == null)
            {
                try
                {
                    Assembly.Load("Game");
                }
                catch (Exception)
                {
                    // No game assembly here (e.g. the stand-ins' own checks).
                }
                found = Search(fullName);
            }
            if (found != null)
            {
                typeCache[fullName] = found;
            }
            return found;
        }

        private static Type Search(string fullName)
        {
            var assemblies = AppDomain.CurrentDomain.GetAssemblies();
            string name = fullName;
            while (true)
            {
                foreach (var a in assemblies)
                {
                    var t = a.GetType(name, false);
                    if (t != null)
                    {
                        return t;
                    }
                }
                int dot = name.LastIndexOf('.');
                if (dot < 0)
                {
                    return null;
                }
                name = name.Substring(0, dot) + "+" + name.Substring(dot + 1);
            }
        }
    }
}

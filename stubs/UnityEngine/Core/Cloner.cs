// Stand-in for Unity's object cloning behind Object.Instantiate: deep-copies a hierarchy (or a
// ScriptableObject), copying serialized fields and remapping references to objects inside the copy.
#pragma warning disable SYSLIB0050
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine.Events;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    internal static class Cloner
    {
        private static readonly object Skip = new object();
        private static readonly Assembly StubsAssembly = typeof(Object).Assembly;
        private static readonly Assembly CoreLibrary = typeof(object).Assembly;
        private static readonly Dictionary<Type, FieldInfo[]> fieldCache = new Dictionary<Type, FieldInfo[]>();
        private static readonly Dictionary<Type, bool> plainCache = new Dictionary<Type, bool>();
        private const int MaxDepth = 10;

        internal static Object Instantiate(Object original, Transform parent, bool worldSpace, bool hasPose, Vector3 position, Quaternion rotation)
        {
            if (!Object.IsAlive(original))
            {
                throw new ArgumentException("The Object you want to instantiate is null.");
            }
            switch (original)
            {
                case GameObject go:
                    return CloneHierarchy(go, parent, worldSpace, hasPose, position, rotation, null, true, out _);
                case Component c:
                    CloneHierarchy(c.gameObject, parent, worldSpace, hasPose, position, rotation, null, true, out var map);
                    return map[c];
                case ScriptableObject so:
                    var copy = (ScriptableObject)New(so.GetType());
                    CopyFields(so, copy, so.GetType(), new Dictionary<Object, Object>(), 0);
                    copy.name = so.name + "(Clone)";
                    copy.SendCreated();
                    return copy;
                default:
                    var other = original.CloneMemberwise();
                    CopyFields(original, other, original.GetType(), new Dictionary<Object, Object>(), 0);
                    other.name = original.name + "(Clone)";
                    return other;
            }
        }

        // Scene loading: the copy goes to the given scene; Awake/OnEnable are sent later, once every root exists.
        // Objects placed in a scene keep the prefab's name (no "(Clone)").
        internal static GameObject CloneIntoScene(GameObject asset, SceneRecord scene)
        {
            var root = CloneHierarchy(asset, null, false, false, default, default, scene, false, out _);
            root.name = asset.name;
            return root;
        }

        private static GameObject CloneHierarchy(GameObject source, Transform parent, bool worldSpace, bool hasPose, Vector3 position,
            Quaternion rotation, SceneRecord scene, bool activate, out Dictionary<Object, Object> map)
        {
            map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            bool asset = parent != null && parent.gameObject.isAsset;
            var pairs = new List<(Component, Component)>();
            var root = CopyTree(source, null, asset, map, pairs);
            root.name = source.name + "(Clone)";
            foreach (var (src, dst) in pairs)
            {
                if (src is Behaviour b)
                {
                    ((Behaviour)dst).enabledFlag = b.enabledFlag;
                }
                CopyFields(src, dst, src.GetType(), map, 0);
            }
            if (parent != null)
            {
                root.transform.parentT = parent;
                parent.children.Add(root.transform);
            }
            else if (!asset)
            {
                SceneManager.MoveRoot(root, scene ?? SceneManager.ActiveRecord);
            }
            if (hasPose)
            {
                root.transform.position = position;
                root.transform.rotation = rotation;
            }
            else if (worldSpace && parent != null)
            {
                root.transform.position = source.transform.position;
                root.transform.rotation = source.transform.rotation;
            }
            if (activate && !asset)
            {
                Lifecycle.Activate(root);
            }
            return root;
        }

        private static GameObject CopyTree(GameObject src, Transform dstParent, bool asset, Dictionary<Object, Object> map, List<(Component, Component)> pairs)
        {
            var dst = new GameObject(src.name, true) { isAsset = asset };
            dst.SetActiveRaw(src.activeSelf);
            dst.tag = src.tag;
            dst.layer = src.layer;
            if (src.transform is RectTransform)
            {
                dst.transform.ReplaceWithRect();
            }
            dst.transform.CopyPoseFrom(src.transform);
            map[src] = dst;
            map[src.transform] = dst.transform;
            foreach (var c in src.components)
            {
                if (c is Transform || !Object.IsAlive(c))
                {
                    continue;
                }
                var copy = (Component)New(c.GetType());
                copy.owner = dst;
                dst.components.Add(copy);
                map[c] = copy;
                pairs.Add((c, copy));
            }
            if (dstParent != null)
            {
                dst.transform.parentT = dstParent;
                dstParent.children.Add(dst.transform);
            }
            foreach (var child in src.transform.children)
            {
                CopyTree(child.gameObject, dst.transform, asset, map, pairs);
            }
            return dst;
        }

        private static object New(Type type)
        {
            try
            {
                return Activator.CreateInstance(type, true);
            }
            catch (MissingMethodException)
            {
                return RuntimeHelpers.GetUninitializedObject(type);
            }
            catch (TargetInvocationException e)
            {
                throw e.InnerException ?? e;
            }
        }

        private static bool IsEngineBase(Type t) =>
            t == typeof(object) || t == typeof(ValueType) || t == typeof(Object) || t == typeof(Component) || t == typeof(Behaviour)
            || t == typeof(MonoBehaviour) || t == typeof(ScriptableObject) || t == typeof(Transform) || t == typeof(RectTransform);

        private static void CopyFields(object src, object dst, Type type, Dictionary<Object, Object> map, int depth)
        {
            for (var t = type; t != null && !IsEngineBase(t); t = t.BaseType)
            {
                bool stubsOwned = t.Assembly == StubsAssembly;
                foreach (var f in FieldsOf(t))
                {
                    var value = f.GetValue(src);
                    // Unity never serializes readonly fields, so its clone keeps whatever the
                    // constructor put there, but here a readonly list still gets the source's
                    // contents copied in. Every other readonly field keeps its constructed value,
                    // as in Unity.
                    if (f.IsInitOnly)
                    {
                        // A readonly list keeps its instance; its contents are copied.
                        if (value is IList from && f.GetValue(dst) is IList to && !to.IsFixedSize && !ReferenceEquals(from, to))
                        {
                            to.Clear();
                            foreach (var e in from)
                            {
                                var c = CloneValue(e, map, depth + 1, stubsOwned);
                                to.Add(c == Skip ? null : c);
                            }
                        }
                        continue;
                    }
                    var copy = CloneValue(value, map, depth, stubsOwned);
                    if (copy != Skip)
                    {
                        f.SetValue(dst, copy);
                    }
                }
            }
        }

        // Fields the engine serializes: public or [SerializeField] (any field of the stand-ins' own types),
        // not static, const or [NonSerialized], not delegates.
        private static FieldInfo[] FieldsOf(Type t)
        {
            if (fieldCache.TryGetValue(t, out var fields))
            {
                return fields;
            }
            var list = new List<FieldInfo>();
            bool stubsOwned = t.Assembly == StubsAssembly;
            foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
            {
                if (f.IsNotSerialized || f.IsLiteral || typeof(Delegate).IsAssignableFrom(f.FieldType) || f.FieldType.IsPointer)
                {
                    continue;
                }
                if (!stubsOwned && !f.IsPublic && !HasSerializeField(f))
                {
                    continue;
                }
                list.Add(f);
            }
            fields = list.ToArray();
            fieldCache[t] = fields;
            return fields;
        }

        private static bool HasSerializeField(FieldInfo f)
        {
            foreach (var a in f.GetCustomAttributes(false))
            {
                var n = a.GetType().Name;
                if (n == "SerializeField" || n == "SerializeFieldAttribute" || n == "SerializeReference" || n == "SerializeReferenceAttribute")
                {
                    return true;
                }
            }
            return false;
        }

        private static bool IsPlain(Type t)
        {
            if (t.IsPrimitive || t.IsEnum || t == typeof(string) || t == typeof(decimal))
            {
                return true;
            }
            if (!t.IsValueType)
            {
                return false;
            }
            if (plainCache.TryGetValue(t, out var plain))
            {
                return plain;
            }
            plainCache[t] = true;
            plain = true;
            foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            {
                if (!IsPlain(f.FieldType))
                {
                    plain = false;
                    break;
                }
            }
            plainCache[t] = plain;
            return plain;
        }

        private static object CloneValue(object value, Dictionary<Object, Object> map, int depth, bool stubsOwned)
        {
            // A null field of a [Serializable] class stays null in the copy, but Unity's
            // serializer does not keep null for such classes. Outside [SerializeReference] fields,
            // Unity gives the clone a fresh default instance instead.
            if (value == null)
            {
                return null;
            }
            if (value is Object o)
            {
                return map.TryGetValue(o, out var mapped) ? mapped : o;
            }
            var t = value.GetType();
            // Structs built only of primitives, enums and strings are taken as they are, with or
            // without [Serializable], and the struct branch below treats other structs the same
            // way. Unity serializes a custom struct field only when the struct is [Serializable],
            // so in a Unity clone an unmarked struct keeps its initial value.
            if (IsPlain(t))
            {
                return value;
            }
            if (value is Delegate || depth > MaxDepth)
            {
                return Skip;
            }
            if (value is UnityEventBase unityEvent)
            {
                return unityEvent.CloneWith(x => (object)x != null && map.TryGetValue(x, out var m) ? m : x);
            }
            if (t.IsArray)
            {
                if (t.GetArrayRank() != 1)
                {
                    return Skip;
                }
                var source = (Array)value;
                var array = Array.CreateInstance(t.GetElementType(), source.Length);
                for (int i = 0; i < source.Length; i++)
                {
                    var e = CloneValue(source.GetValue(i), map, depth + 1, stubsOwned);
                    if (e != Skip)
                    {
                        array.SetValue(e, i);
                    }
                }
                return array;
            }
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                var list = (IList)Activator.CreateInstance(t);
                foreach (var e in (IList)value)
                {
                    // Lists inside lists, and arrays inside lists or the reverse, are copied level
                    // by level here. Unity does not serialize nested containers, so in a Unity
                    // clone such a field is left at its initial value.
                    var c = CloneValue(e, map, depth + 1, stubsOwned);
                    list.Add(c == Skip ? null : c);
                }
                return list;
            }
            if (t.IsValueType)
            {
                // value is a fresh box: its fields are remapped in place.
                CopyFields(value, value, t, map, depth + 1);
                return value;
            }
            if (t.Assembly == CoreLibrary)
            {
                return stubsOwned ? CopyCollection(value, t) : Skip;
            }
            if (t.IsSerializable || (t.Assembly == StubsAssembly && (t.Namespace ?? "").StartsWith("UnityEngine")))
            {
                if (t.IsAbstract)
                {
                    return Skip;
                }
                // Each occurrence gets its own copy, so two fields sharing one instance point to
                // two different objects afterwards. Unity's [SerializeReference] keeps such
                // sharing, and cycles, within one object, while Unity's plain serialized fields
                // split it just as this does.
                var copy = New(t);
                CopyFields(value, copy, t, map, depth + 1);
                return copy;
            }
            return Skip;
        }

        // Collections of the stand-ins' own state (dictionaries, sets…) are copied shallowly.
        private static object CopyCollection(object value, Type t)
        {
            try
            {
                if (value is IDictionary dictionary)
                {
                    var copy = (IDictionary)Activator.CreateInstance(t);
                    foreach (DictionaryEntry e in dictionary)
                    {
                        copy[e.Key] = e.Value;
                    }
                    return copy;
                }
                if (value is IEnumerable && t.IsGenericType)
                {
                    return Activator.CreateInstance(t, value);
                }
            }
            catch (Exception)
            {
            }
            return Skip;
        }
    }
}

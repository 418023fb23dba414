// Stand-in for UnityEngine.Object: identity, names, destroyed objects equal to null,
// Instantiate (deep copy with reference remapping), Destroy at frame end, DontDestroyOnLoad, FindObjectOfType.
using System;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Object
    {
        private static int nextInstanceId;
        internal int instanceId;
        internal bool isDestroyed;
        private string objectName = "";

        public Object()
        {
            instanceId = ++nextInstanceId;
        }

        public string name
        {
            get => GetObjectName();
            set => SetObjectName(value);
        }

        internal virtual string GetObjectName() => objectName;

        internal virtual void SetObjectName(string value) => objectName = value ?? "";

        public int GetInstanceID() => instanceId;

        internal static bool IsAlive(Object o) => (object)o != null && !o.isDestroyed;

        internal Object CloneMemberwise()
        {
            var copy = (Object)MemberwiseClone();
            copy.instanceId = ++nextInstanceId;
            return copy;
        }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = !IsAlive(a);
            bool bNull = !IsAlive(b);
            if (aNull || bNull)
            {
                return aNull && bNull;
            }
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);

        public static implicit operator bool(Object o) => IsAlive(o);

        public override bool Equals(object other)
        {
            if (other == null)
            {
                return !IsAlive(this);
            }
            return other is Object o && this == o;
        }

        public override int GetHashCode() => instanceId;

        public override string ToString() => IsAlive(this) ? $"{name} ({GetType().FullName})" : "null";

        public static Object Instantiate(Object original) => Cloner.Instantiate(original, null, false, false, default, default);

        public static Object Instantiate(Object original, Transform parent) => Cloner.Instantiate(original, parent, false, false, default, default);

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) =>
            Cloner.Instantiate(original, null, false, true, position, rotation);

        public static T Instantiate<T>(T original) where T : Object => (T)Instantiate((Object)original);

        public static T Instantiate<T>(T original, Transform parent) where T : Object => (T)Instantiate((Object)original, parent);

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object =>
            (T)Instantiate((Object)original, position, rotation);

        /// <summary>
        /// Unity also offers DestroyImmediate; this stub has none, so every destruction goes
        /// through Lifecycle's queue.
        /// </summary>
        public static void Destroy(Object obj) => Destroy(obj, 0f);

        public static void Destroy(Object obj, float t)
        {
            if (!IsAlive(obj))
            {
                return;
            }
            Lifecycle.QueueDestroy(obj, t);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            var go = target as GameObject ?? (target as Component)?.gameObject;
            if (!IsAlive(go) || go.isAsset)
            {
                return;
            }
            if (go.transform.parent != null)
            {
                Debug.LogWarning("DontDestroyOnLoad only works for root GameObjects or components on root GameObjects.");
                return;
            }
            SceneManager.MoveRoot(go, SceneManager.DontDestroyRecord);
        }

        public static T FindObjectOfType<T>() where T : Object => (T)FindObjectOfType(typeof(T));

        /// <summary>
        /// Inactive objects and their children are always skipped; Unity's overloads taking
        /// includeInactive are not offered here.
        /// </summary>
        public static Object FindObjectOfType(Type type)
        {
            foreach (var o in FindAll(type))
            {
                return o;
            }
            return null;
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            var list = new List<T>();
            foreach (var o in FindAll(typeof(T)))
            {
                list.Add((T)o);
            }
            return list.ToArray();
        }

        public static Object[] FindObjectsOfType(Type type) => new List<Object>(FindAll(type)).ToArray();

        private static IEnumerable<Object> FindAll(Type type)
        {
            foreach (var root in SceneManager.AllRootObjects())
            {
                foreach (var o in FindIn(root, type))
                {
                    yield return o;
                }
            }
        }

        private static IEnumerable<Object> FindIn(GameObject go, Type type)
        {
            if (!IsAlive(go) || !go.activeSelf)
            {
                yield break;
            }
            if (type.IsInstanceOfType(go))
            {
                yield return go;
            }
            foreach (var c in go.components.ToArray())
            {
                if (IsAlive(c) && type.IsInstanceOfType(c))
                {
                    yield return c;
                }
            }
            foreach (var child in go.transform.children.ToArray())
            {
                foreach (var o in FindIn(child.gameObject, type))
                {
                    yield return o;
                }
            }
        }
    }
}

// Stand-in for UnityEngine.GameObject: components, activation, tag, layer, scene,
// and prefab assets (CreateAsset) that live in no scene and get no messages.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal SceneRecord sceneRecord;
        internal bool isAsset;
        private bool active = true;
        private string tagValue = "Untagged";
        private readonly HashSet<Component> autoAdded = new HashSet<Component>();

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name) : this(name, false)
        {
            SceneManager.MoveRoot(this, SceneManager.ActiveRecord);
        }

        internal GameObject(string name, bool detached)
        {
            this.name = name;
            var t = new Transform();
            t.owner = this;
            components.Add(t);
        }

        // Stand-in only: a prefab asset object (DATA builds prefabs with it).
        internal static GameObject CreateAsset(string name) => new GameObject(name, true) { isAsset = true };

        public Transform transform => components.Count > 0 ? components[0] as Transform : null;

        public GameObject gameObject => this;

        public bool activeSelf => active;

        internal void SetActiveRaw(bool value) => active = value;

        public bool activeInHierarchy
        {
            get
            {
                if (!active || isDestroyed)
                {
                    return false;
                }
                var p = transform.parent;
                return p == null || p.gameObject.activeInHierarchy;
            }
        }

        // Active in a scene (not an asset): the objects that get messages.
        internal bool IsLive => !isAsset && activeInHierarchy;

        public string tag
        {
            get => tagValue;
            // Any string is accepted and null becomes Untagged, unlike Unity, which fails on a tag
            // that is not defined in the project.
            set => tagValue = value ?? "Untagged";
        }

        /// <summary>
        /// Any int is stored, unlike Unity, which rejects a layer outside 0 to 31 with an error.
        /// </summary>
        public int layer { get; set; }

        public Scene scene => new Scene(transform.root.gameObject.sceneRecord);

        public void SetActive(bool value)
        {
            // A destroyed object is silently ignored here, unlike Unity, which throws a
            // MissingReferenceException when it is used.
            if (active == value || isDestroyed)
            {
                return;
            }
            bool was = IsLive;
            active = value;
            bool now = IsLive;
            if (was != now)
            {
                if (now)
                {
                    Lifecycle.Activate(this);
                }
                else
                {
                    Lifecycle.Deactivate(this);
                }
            }
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type componentType)
        {
            if (componentType == null || !typeof(Component).IsAssignableFrom(componentType) || componentType.IsAbstract)
            {
                Debug.LogError($"AddComponent asking for invalid type '{componentType}'");
                return null;
            }
            if (typeof(Transform).IsAssignableFrom(componentType))
            {
                if (componentType == typeof(RectTransform) && !(transform is RectTransform))
                {
                    transform.ReplaceWithRect();
                }
                return transform;
            }
            if (isAsset)
            {
                foreach (var c in autoAdded)
                {
                    if (c.GetType() == componentType)
                    {
                        autoAdded.Remove(c);
                        return c;
                    }
                }
            }
            AddRequired(componentType);
            var component = (Component)Activator.CreateInstance(componentType, true);
            component.owner = this;
            components.Add(component);
            if (IsLive)
            {
                Lifecycle.ActivateComponent(component);
            }
            return component;
        }

        private void AddRequired(Type componentType)
        {
            foreach (var attribute in componentType.GetCustomAttributes(true))
            {
                var attributeType = attribute.GetType();
                if (attributeType.Name != "RequireComponent" && attributeType.Name != "RequireComponentAttribute")
                {
                    continue;
                }
                var required = new List<Type>();
                foreach (var f in attributeType.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                {
                    if (f.FieldType == typeof(Type) && f.GetValue(attribute) is Type t)
                    {
                        required.Add(t);
                    }
                }
                if (required.Count == 0)
                {
                    foreach (var p in attributeType.GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                    {
                        if (p.PropertyType == typeof(Type) && p.GetIndexParameters().Length == 0 && p.GetValue(attribute) is Type t)
                        {
                            required.Add(t);
                        }
                    }
                }
                foreach (var t in required)
                {
                    if (GetComponent(t) == null && t != componentType)
                    {
                        var added = AddComponent(t);
                        if (isAsset && added != null && !(added is Transform))
                        {
                            autoAdded.Add(added);
                        }
                    }
                }
            }
        }

        public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));

        public Component GetComponent(Type type)
        {
            foreach (var c in components)
            {
                if (IsAlive(c) && type.IsInstanceOfType(c))
                {
                    return c;
                }
            }
            return null;
        }

        public T[] GetComponents<T>()
        {
            var list = new List<T>();
            GetComponents(list);
            return list.ToArray();
        }

        public void GetComponents<T>(List<T> results)
        {
            results.Clear();
            foreach (var c in components.ToArray())
            {
                if (IsAlive(c) && c is T t)
                {
                    results.Add(t);
                }
            }
        }

        public T GetComponentInChildren<T>() => GetComponentInChildren<T>(false);

        public T GetComponentInChildren<T>(bool includeInactive) => (T)(object)GetComponentInChildren(typeof(T), includeInactive);

        public Component GetComponentInChildren(Type type, bool includeInactive)
        {
            if (!includeInactive && !activeInHierarchy)
            {
                return null;
            }
            var own = GetComponent(type);
            if (own != null)
            {
                return own;
            }
            foreach (var child in transform.children.ToArray())
            {
                var found = child.gameObject.GetComponentInChildren(type, includeInactive);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        public T[] GetComponentsInChildren<T>() => GetComponentsInChildren<T>(false);

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            var list = new List<T>();
            CollectInChildren(typeof(T), includeInactive, c => list.Add((T)(object)c));
            return list.ToArray();
        }

        private void CollectInChildren(Type type, bool includeInactive, Action<Component> add)
        {
            if (!includeInactive && !activeInHierarchy)
            {
                return;
            }
            foreach (var c in components.ToArray())
            {
                if (IsAlive(c) && type.IsInstanceOfType(c))
                {
                    add(c);
                }
            }
            foreach (var child in transform.children.ToArray())
            {
                child.gameObject.CollectInChildren(type, includeInactive, add);
            }
        }

        public T GetComponentInParent<T>() => GetComponentInParent<T>(false);

        public T GetComponentInParent<T>(bool includeInactive) => (T)(object)GetComponentInParent(typeof(T), includeInactive);

        public Component GetComponentInParent(Type type, bool includeInactive)
        {
            for (var t = transform; t != null; t = t.parent)
            {
                var go = t.gameObject;
                if (includeInactive || go.activeInHierarchy)
                {
                    var c = go.GetComponent(type);
                    if (c != null)
                    {
                        return c;
                    }
                }
            }
            return null;
        }
    }
}

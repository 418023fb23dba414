// Stand-in for UnityEngine.Component and UnityEngine.Behaviour: the owning GameObject, forwarding of
// GetComponent*, tag and SendMessage, and `enabled` with OnEnable/OnDisable on toggling.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject owner;
        // Lifecycle state kept by the engine stand-in.
        internal bool awoken;
        internal bool enableCalled;
        internal bool started;
        internal Messages.Table messages;

        public GameObject gameObject => owner;

        public Transform transform => owner?.transform;

        internal override string GetObjectName() => owner != null ? owner.name : base.GetObjectName();

        internal override void SetObjectName(string value)
        {
            if (owner != null)
            {
                owner.name = value;
            }
            else
            {
                base.SetObjectName(value);
            }
        }

        // Whether the engine treats this component as enabled (Behaviour.enabled; other components always).
        internal virtual bool IsEnabledForMessages => true;

        public string tag
        {
            get => owner.tag;
            set => owner.tag = value;
        }

        public bool CompareTag(string tag) => owner.CompareTag(tag);

        public T GetComponent<T>() => owner.GetComponent<T>();

        public Component GetComponent(Type type) => owner.GetComponent(type);

        public T[] GetComponents<T>() => owner.GetComponents<T>();

        public void GetComponents<T>(List<T> results) => owner.GetComponents(results);

        public Component[] GetComponents(Type type) => owner.GetComponents(type);

        public T GetComponentInChildren<T>() => owner.GetComponentInChildren<T>();

        public T GetComponentInChildren<T>(bool includeInactive) => owner.GetComponentInChildren<T>(includeInactive);

        public Component GetComponentInChildren(Type type) => owner.GetComponentInChildren(type);

        public Component GetComponentInChildren(Type type, bool includeInactive) => owner.GetComponentInChildren(type, includeInactive);

        public T[] GetComponentsInChildren<T>() => owner.GetComponentsInChildren<T>();

        public T[] GetComponentsInChildren<T>(bool includeInactive) => owner.GetComponentsInChildren<T>(includeInactive);

        public Component[] GetComponentsInChildren(Type type, bool includeInactive = false) => owner.GetComponentsInChildren(type, includeInactive);

        public T GetComponentInParent<T>() => owner.GetComponentInParent<T>();

        public T GetComponentInParent<T>(bool includeInactive) => owner.GetComponentInParent<T>(includeInactive);

        public Component GetComponentInParent(Type type) => owner.GetComponentInParent(type);

        public T[] GetComponentsInParent<T>(bool includeInactive = false) => owner.GetComponentsInParent<T>(includeInactive);

        public void SendMessage(string methodName) => owner.SendMessage(methodName);

        public void SendMessage(string methodName, object value) => owner.SendMessage(methodName, value);

        public void SendMessage(string methodName, object value, SendMessageOptions options) => owner.SendMessage(methodName, value, options);
    }

    public class Behaviour : Component
    {
        internal bool enabledFlag = true;

        internal override bool IsEnabledForMessages => enabledFlag;

        public bool enabled
        {
            get => enabledFlag;
            set
            {
                if (enabledFlag == value)
                {
                    return;
                }
                enabledFlag = value;
                if (isDestroyed || owner == null || !owner.IsLive || !awoken)
                {
                    return;
                }
                if (value)
                {
                    Lifecycle.EnableComponent(this);
                }
                else
                {
                    Lifecycle.DisableComponent(this);
                }
            }
        }

        public bool isActiveAndEnabled => enabledFlag && owner != null && owner.IsLive && enableCalled;
    }
}

// Stand-in for UnityEngine.Component and UnityEngine.Behaviour: the owning GameObject, forwarding of
// GetComponent* and tag, and `enabled` with OnEnable/OnDisable on toggling.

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

        public T GetComponent<T>() => owner.GetComponent<T>();

        public T[] GetComponents<T>() => owner.GetComponents<T>();

        public T GetComponentInChildren<T>() => owner.GetComponentInChildren<T>();

        public T GetComponentInChildren<T>(bool includeInactive) => owner.GetComponentInChildren<T>(includeInactive);

        public T[] GetComponentsInChildren<T>() => owner.GetComponentsInChildren<T>();

        public T[] GetComponentsInChildren<T>(bool includeInactive) => owner.GetComponentsInChildren<T>(includeInactive);

        public T GetComponentInParent<T>() => owner.GetComponentInParent<T>();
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

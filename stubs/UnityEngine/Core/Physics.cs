// Stand-in for Unity's colliders, rigidbodies and trigger messages: Collider, BoxCollider,
// Collider2D, BoxCollider2D, Rigidbody, Rigidbody2D. No dynamics: each frame
// the enabled colliders overlap as world-space boxes and OnTriggerEnter/Stay/Exit(2D) are sent as the engine does.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Collider : Component
    {
        [SerializeField] private bool m_Enabled = true;
        [SerializeField] private bool m_IsTrigger;

        public bool enabled
        {
            get => m_Enabled;
            set => m_Enabled = value;
        }

        public bool isTrigger
        {
            get => m_IsTrigger;
            set => m_IsTrigger = value;
        }

        public Rigidbody attachedRigidbody => gameObject.GetComponentInParent<Rigidbody>(true);

        /// <summary>
        /// A Collider that is not a BoxCollider overlaps as a unit cube at its object's origin
        /// here, whatever its shape would be in Unity.
        /// </summary>
        internal virtual Vector3 LocalCenter => new Vector3(0f, 0f, 0f);

        internal virtual Vector3 LocalSize => new Vector3(1f, 1f, 1f);
    }

    public class BoxCollider : Collider
    {
        [SerializeField] private Vector3 m_Center;
        [SerializeField] private Vector3 m_Size = new Vector3(1f, 1f, 1f);

        public Vector3 center
        {
            get => m_Center;
            set => m_Center = value;
        }

        public Vector3 size
        {
            get => m_Size;
            set => m_Size = value;
        }

        internal override Vector3 LocalCenter => m_Center;

        internal override Vector3 LocalSize => m_Size;
    }

    public class Collider2D : Behaviour
    {
        [SerializeField] private bool m_IsTrigger;
        [SerializeField] private Vector2 m_Offset;

        public bool isTrigger
        {
            get => m_IsTrigger;
            set => m_IsTrigger = value;
        }

        public Rigidbody2D attachedRigidbody => gameObject.GetComponentInParent<Rigidbody2D>(true);

        internal Vector3 LocalCenter => new Vector3(m_Offset.x, m_Offset.y, 0f);

        internal virtual Vector3 LocalSize => new Vector3(1f, 1f, 0f);
    }

    public class BoxCollider2D : Collider2D
    {
        /// <summary>
        /// Serialized only; Unity exposes this as BoxCollider2D.size, and the offset as
        /// Collider2D.offset, neither of which exists here.
        /// </summary>
        [SerializeField] private Vector2 m_Size = new Vector2(1f, 1f);

        internal override Vector3 LocalSize => new Vector3(m_Size.x, m_Size.y, 0f);
    }

    public class Rigidbody : Component
    {
        [SerializeField] private float m_Mass = 1f;
        [SerializeField] private bool m_UseGravity = true;
        [SerializeField] private bool m_IsKinematic;

        public Vector3 velocity { get; set; }

        public bool isKinematic
        {
            get => m_IsKinematic;
            set => m_IsKinematic = value;
        }

        public bool useGravity
        {
            get => m_UseGravity;
            set => m_UseGravity = value;
        }

        // Kept as a velocity change only (no simulation moves the body).
        public void AddForce(Vector3 force) => velocity += force * (Time.fixedDeltaTime / (m_Mass > 0f ? m_Mass : 1f));
    }

    /// <summary>
    /// Empty here, serving only as the marker that Collider2D.attachedRigidbody looks for; Unity's
    /// Rigidbody2D has velocity, mass and the rest.
    /// </summary>
    public class Rigidbody2D : Component
    {
    }

    internal static class TriggerSystem
    {
        private sealed class Box
        {
            public Component collider;
            public GameObject body;
            public bool trigger;
            public Vector3 min;
            public Vector3 max;
        }

        private static List<(Component a, Component b)> contacts = new List<(Component, Component)>();

        internal static void Reset() => contacts.Clear();

        /// <summary>
        /// The box becomes the axis-aligned bounds of its eight transformed corners, so a rotated
        /// collider overlaps more space here than its oriented box would in Unity.
        /// </summary>
        internal static void WorldBox(Transform t, Vector3 center, Vector3 size, out Vector3 min, out Vector3 max)
        {
            var m = t.localToWorldMatrix;
            min = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue);
            max = new Vector3(float.MinValue, float.MinValue, float.MinValue);
            for (int i = 0; i < 8; i++)
            {
                var corner = new Vector3(
                    center.x + size.x * ((i & 1) == 0 ? -0.5f : 0.5f),
                    center.y + size.y * ((i & 2) == 0 ? -0.5f : 0.5f),
                    center.z + size.z * ((i & 4) == 0 ? -0.5f : 0.5f));
                var w = m.MultiplyPoint3x4(corner);
                min = new Vector3(System.Math.Min(min.x, w.x), System.Math.Min(min.y, w.y), System.Math.Min(min.z, w.z));
                max = new Vector3(System.Math.Max(max.x, w.x), System.Math.Max(max.y, w.y), System.Math.Max(max.z, w.z));
            }
        }

        private static void Collect(GameObject go, List<Box> boxes3D, List<Box> boxes2D)
        {
            if (!go.activeSelf || go.isDestroyed)
            {
                return;
            }
            foreach (var c in go.components)
            {
                if (c.isDestroyed)
                {
                    continue;
                }
                if (c is Collider col && col.enabled)
                {
                    WorldBox(go.transform, col.LocalCenter, col.LocalSize, out var min, out var max);
                    boxes3D.Add(new Box { collider = c, body = col.attachedRigidbody?.gameObject, trigger = col.isTrigger, min = min, max = max });
                }
                else if (c is Collider2D col2 && col2.enabled)
                {
                    WorldBox(go.transform, col2.LocalCenter, col2.LocalSize, out var min, out var max);
                    boxes2D.Add(new Box { collider = c, body = col2.attachedRigidbody?.gameObject, trigger = col2.isTrigger, min = min, max = max });
                }
            }
            foreach (var child in go.transform.children)
            {
                Collect(child.gameObject, boxes3D, boxes2D);
            }
        }

        private static void Overlaps(List<Box> boxes, bool flat, List<(Component, Component)> found)
        {
            var sorted = boxes.OrderBy(b => b.min.x).ToList();
            for (int i = 0; i < sorted.Count; i++)
            {
                var a = sorted[i];
                for (int j = i + 1; j < sorted.Count && sorted[j].min.x <= a.max.x; j++)
                {
                    var b = sorted[j];
                    // Layers and Physics.IgnoreCollision are never consulted here, so pairs that
                    // Unity's collision matrix would filter out still produce trigger messages.
                    if (!a.trigger && !b.trigger)
                    {
                        continue;
                    }
                    // The engine sends trigger messages only when one side has a rigidbody, never within one body.
                    if ((a.body == null && b.body == null) || (a.body != null && ReferenceEquals(a.body, b.body))
                        || ReferenceEquals(a.collider.gameObject, b.collider.gameObject))
                    {
                        continue;
                    }
                    if (a.min.y > b.max.y || b.min.y > a.max.y)
                    {
                        continue;
                    }
                    if (!flat && (a.min.z > b.max.z || b.min.z > a.max.z))
                    {
                        continue;
                    }
                    bool aFirst = a.collider.instanceId < b.collider.instanceId;
                    found.Add(aFirst ? (a.collider, b.collider) : (b.collider, a.collider));
                }
            }
        }

        internal static void Step()
        {
            var boxes3D = new List<Box>();
            var boxes2D = new List<Box>();
            foreach (var root in SceneManagement.SceneManager.AllRootObjects())
            {
                Collect(root, boxes3D, boxes2D);
            }
            var now = new List<(Component a, Component b)>();
            Overlaps(boxes3D, false, now);
            Overlaps(boxes2D, true, now);
            var before = new HashSet<(Component, Component)>(contacts);
            var current = new HashSet<(Component, Component)>(now);
            var previous = contacts;
            contacts = now;
            foreach (var pair in now)
            {
                Send(pair.a, pair.b, before.Contains(pair) ? "Stay" : "Enter");
            }
            foreach (var pair in previous)
            {
                if (!current.Contains(pair) && IsLiveCollider(pair.a) && IsLiveCollider(pair.b))
                {
                    Send(pair.a, pair.b, "Exit");
                }
            }
        }

        private static bool IsLiveCollider(Component c) =>
            !c.isDestroyed && c.gameObject.IsLive && (c is Collider col ? col.enabled : ((Collider2D)c).enabled);

        private static void Send(Component a, Component b, string kind)
        {
            if (!IsLiveCollider(a) || !IsLiveCollider(b))
            {
                return;
            }
            SendTo(a, b, kind);
            SendTo(b, a, kind);
        }

        // To the collider's object and, when its rigidbody sits on a parent, to that object too.
        // Disabled behaviours receive trigger messages too, as in the engine.
        private static void SendTo(Component self, Component other, string kind)
        {
            bool is2D = self is Collider2D;
            string message = "OnTrigger" + kind + (is2D ? "2D" : "");
            var argType = is2D ? typeof(Collider2D) : typeof(Collider);
            var targets = new List<GameObject> { self.gameObject };
            var body = is2D ? (Component)((Collider2D)self).attachedRigidbody : ((Collider)self).attachedRigidbody;
            if (body != null && !ReferenceEquals(body.gameObject, self.gameObject))
            {
                targets.Add(body.gameObject);
            }
            foreach (var go in targets)
            {
                foreach (var c in go.components.ToArray())
                {
                    if (c is MonoBehaviour mb && !mb.isDestroyed && go.IsLive)
                    {
                        Messages.Send(mb, message, argType, other);
                    }
                }
            }
        }
    }
}

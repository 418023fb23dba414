// Stand-in for UnityEngine.Transform: the hierarchy (parent, children, sibling order) and
// local/world position, rotation and scale with real matrix math.
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public enum Space
    {
        World = 0,
        Self = 1,
    }

    public class Transform : Component, IEnumerable
    {
        internal Transform parentT;
        internal readonly List<Transform> children = new List<Transform>();
        // Serialized as in the engine (m_ names), so prefab data can set them.
        [SerializeField] internal Vector3 m_LocalPosition;
        [SerializeField] private Quaternion m_LocalRotation = Quaternion.identity;
        [SerializeField] private Vector3 m_LocalScale = new Vector3(1f, 1f, 1f);

        public bool hasChanged { get; set; } = true;

        internal virtual Vector3 LocalPos
        {
            get => m_LocalPosition;
            set => m_LocalPosition = value;
        }

        public Vector3 localPosition
        {
            get => LocalPos;
            set
            {
                LocalPos = value;
                hasChanged = true;
            }
        }

        public Quaternion localRotation
        {
            get => m_LocalRotation;
            set
            {
                m_LocalRotation = value;
                hasChanged = true;
            }
        }

        public Vector3 localScale
        {
            get => m_LocalScale;
            set
            {
                m_LocalScale = value;
                hasChanged = true;
            }
        }

        public Vector3 localEulerAngles
        {
            get => localRotation.eulerAngles;
            set => localRotation = Quaternion.Euler(value);
        }

        public Matrix4x4 localToWorldMatrix
        {
            get
            {
                var m = Matrix4x4.TRS(localPosition, m_LocalRotation, m_LocalScale);
                return parentT == null ? m : parentT.localToWorldMatrix * m;
            }
        }

        public Matrix4x4 worldToLocalMatrix => localToWorldMatrix.inverse;

        public Vector3 position
        {
            get => parentT == null ? localPosition : parentT.localToWorldMatrix.MultiplyPoint3x4(localPosition);
            set => localPosition = parentT == null ? value : parentT.worldToLocalMatrix.MultiplyPoint3x4(value);
        }

        public Quaternion rotation
        {
            get => parentT == null ? m_LocalRotation : parentT.rotation * m_LocalRotation;
            set => localRotation = parentT == null ? value : Quaternion.Inverse(parentT.rotation) * value;
        }

        public Vector3 eulerAngles
        {
            get => rotation.eulerAngles;
            set => rotation = Quaternion.Euler(value);
        }

        /// <summary>
        /// The per-axis product of scales here ignores any rotation between parent and child. Unity
        /// derives lossyScale from the combined world matrix, so the two results differ once a
        /// rotated parent scales its axes unequally.
        /// </summary>
        public Vector3 lossyScale => parentT == null ? m_LocalScale : Vector3.Scale(parentT.lossyScale, m_LocalScale);

        public Vector3 forward
        {
            get => rotation * new Vector3(0f, 0f, 1f);
            set => rotation = Quaternion.LookRotation(value);
        }

        public Transform parent
        {
            get => parentT;
            set => SetParent(value, true);
        }

        public Transform root
        {
            get
            {
                var t = this;
                while (t.parentT != null)
                {
                    t = t.parentT;
                }
                return t;
            }
        }

        public int childCount => children.Count;

        public Transform GetChild(int index)
        {
            if (index < 0 || index >= children.Count)
            {
                // This stub throws ArgumentOutOfRangeException. Unity throws a UnityException with
                // the same "Transform child out of bounds" message.
                throw new System.ArgumentOutOfRangeException(nameof(index), "Transform child out of bounds");
            }
            return children[index];
        }

        /// <summary>
        /// The children are copied before enumeration, so reparenting or destroying them inside a
        /// foreach still visits every original child. Unity's enumerator reads the children by
        /// index while iterating, so such changes alter which children it visits.
        /// </summary>
        public IEnumerator GetEnumerator() => children.ToArray().GetEnumerator();

        public void SetParent(Transform p) => SetParent(p, true);

        public void SetParent(Transform p, bool worldPositionStays)
        {
            if (ReferenceEquals(p, parentT))
            {
                return;
            }
            if (p != null && p.IsChildOf(this))
            {
                Debug.LogError($"Cannot set the parent of '{name}' to one of its own children.");
                return;
            }
            var go = gameObject;
            bool wasLive = go.IsLive;
            var scene = root.gameObject.sceneRecord;
            Vector3 worldPos = default, lossy = default;
            Quaternion worldRot = default;
            if (worldPositionStays)
            {
                worldPos = position;
                worldRot = rotation;
                lossy = lossyScale;
            }
            Detach();
            if (p != null)
            {
                parentT = p;
                p.children.Add(this);
            }
            else if (!go.isAsset)
            {
                SceneManager.MoveRoot(go, scene ?? SceneManager.ActiveRecord);
            }
            if (worldPositionStays)
            {
                position = worldPos;
                rotation = worldRot;
                if (p != null)
                {
                    var ps = p.lossyScale;
                    localScale = new Vector3(Div(lossy.x, ps.x), Div(lossy.y, ps.y), Div(lossy.z, ps.z));
                }
                else
                {
                    localScale = lossy;
                }
            }
            OnParentChanged();
            hasChanged = true;
            bool nowLive = go.IsLive;
            if (wasLive != nowLive)
            {
                if (nowLive)
                {
                    Lifecycle.Activate(go);
                }
                else
                {
                    Lifecycle.Deactivate(go);
                }
            }
        }

        private static float Div(float a, float b) => b == 0f ? a : a / b;

        internal virtual void OnParentChanged()
        {
        }

        // Removes this transform from its parent's children or from its scene's roots.
        internal void Detach()
        {
            if (parentT != null)
            {
                parentT.children.Remove(this);
                parentT = null;
            }
            else
            {
                SceneManager.MoveRoot(gameObject, null);
            }
        }

        public bool IsChildOf(Transform p)
        {
            for (var t = this; t != null; t = t.parentT)
            {
                if (ReferenceEquals(t, p))
                {
                    return true;
                }
            }
            return false;
        }

        public int GetSiblingIndex()
        {
            if (parentT != null)
            {
                return parentT.children.IndexOf(this);
            }
            var record = gameObject.sceneRecord;
            return record == null ? 0 : record.roots.IndexOf(gameObject);
        }

        public void SetSiblingIndex(int index)
        {
            if (parentT != null)
            {
                var list = parentT.children;
                list.Remove(this);
                list.Insert(System.Math.Clamp(index, 0, list.Count), this);
            }
            else if (gameObject.sceneRecord != null)
            {
                var list = gameObject.sceneRecord.roots;
                list.Remove(gameObject);
                list.Insert(System.Math.Clamp(index, 0, list.Count), gameObject);
            }
        }

        public void SetAsLastSibling() => SetSiblingIndex(int.MaxValue);

        public void Rotate(Vector3 eulers) => Rotate(eulers, Space.Self);

        public void Rotate(Vector3 eulers, Space relativeTo)
        {
            var q = Quaternion.Euler(eulers);
            if (relativeTo == Space.Self)
            {
                localRotation = m_LocalRotation * q;
            }
            else
            {
                rotation = q * rotation;
            }
        }

        public void Rotate(float xAngle, float yAngle, float zAngle) => Rotate(new Vector3(xAngle, yAngle, zAngle), Space.Self);

        public void Rotate(Vector3 axis, float angle) => Rotate(axis, angle, Space.Self);

        public void Rotate(Vector3 axis, float angle, Space relativeTo)
        {
            if (relativeTo == Space.Self)
            {
                localRotation = m_LocalRotation * Quaternion.AngleAxis(angle, axis);
            }
            else
            {
                rotation = Quaternion.AngleAxis(angle, axis) * rotation;
            }
        }

        public void LookAt(Transform target) => LookAt(target.position, new Vector3(0f, 1f, 0f));

        public void LookAt(Vector3 worldPosition, Vector3 worldUp)
        {
            var dir = worldPosition - position;
            if (dir.sqrMagnitude > 1e-10f)
            {
                rotation = Quaternion.LookRotation(dir, worldUp);
            }
        }

        // Replaces this plain Transform with a RectTransform in place (AddComponent<RectTransform>()).
        internal void ReplaceWithRect()
        {
            var go = gameObject;
            var rect = new RectTransform();
            rect.owner = go;
            rect.parentT = parentT;
            if (parentT != null)
            {
                parentT.children[parentT.children.IndexOf(this)] = rect;
            }
            foreach (var child in children)
            {
                child.parentT = rect;
                rect.children.Add(child);
            }
            children.Clear();
            rect.m_LocalRotation = m_LocalRotation;
            rect.m_LocalScale = m_LocalScale;
            rect.localPosition = m_LocalPosition;
            go.components[0] = rect;
            isDestroyed = true;
        }

        internal void CopyPoseFrom(Transform source)
        {
            m_LocalRotation = source.m_LocalRotation;
            m_LocalScale = source.m_LocalScale;
            if (this is RectTransform rect && source is RectTransform src)
            {
                rect.CopyRectFrom(src);
            }
            else
            {
                m_LocalPosition = source.m_LocalPosition;
            }
        }
    }
}

// Stand-in for UnityEngine.RectTransform: anchors, pivot, sizeDelta and anchoredPosition kept as in the
// engine; rect and corners computed plainly from them and the parent's rect (no layout pass); a
// screen-space root canvas has the screen's size.
namespace UnityEngine
{
    public sealed class RectTransform : Transform
    {
        public enum Axis
        {
            Horizontal = 0,
            Vertical = 1,
        }

        [SerializeField] private Vector2 m_AnchorMin = new Vector2(0.5f, 0.5f);
        [SerializeField] private Vector2 m_AnchorMax = new Vector2(0.5f, 0.5f);
        [SerializeField] private Vector2 m_Pivot = new Vector2(0.5f, 0.5f);
        [SerializeField] private Vector2 m_SizeDelta = new Vector2(100f, 100f);
        [SerializeField] private Vector2 m_AnchoredPosition;

        internal override Vector3 LocalPos
        {
            get
            {
                var r = AnchorReference();
                return new Vector3(r.x + m_AnchoredPosition.x, r.y + m_AnchoredPosition.y, m_LocalPosition.z);
            }
            set
            {
                var r = AnchorReference();
                m_AnchoredPosition = new Vector2(value.x - r.x, value.y - r.y);
                m_LocalPosition = value;
            }
        }

        // The pivot's position in the parent's space when anchoredPosition is zero.
        private Vector2 AnchorReference()
        {
            if (!(parentT is RectTransform p))
            {
                return new Vector2(0f, 0f);
            }
            var pr = p.rect;
            float ax = m_AnchorMin.x + (m_AnchorMax.x - m_AnchorMin.x) * m_Pivot.x;
            float ay = m_AnchorMin.y + (m_AnchorMax.y - m_AnchorMin.y) * m_Pivot.y;
            return new Vector2(pr.x + pr.width * ax, pr.y + pr.height * ay);
        }

        private Vector2 ParentSize()
        {
            if (parentT is RectTransform p)
            {
                var pr = p.rect;
                return new Vector2(pr.width, pr.height);
            }
            return new Vector2(0f, 0f);
        }

        private Vector2 Size()
        {
            // A screen-space root canvas is sized to the screen (divided by its scale factor), as the engine drives it.
            if (!(parentT is RectTransform) && owner != null)
            {
                var canvas = owner.GetComponent<Canvas>();
                if (canvas != null && canvas.renderMode != RenderMode.WorldSpace)
                {
                    float f = canvas.scaleFactor > 0f ? canvas.scaleFactor : 1f;
                    return new Vector2(Screen.width / f, Screen.height / f);
                }
            }
            var ps = ParentSize();
            return new Vector2(m_SizeDelta.x + ps.x * (m_AnchorMax.x - m_AnchorMin.x), m_SizeDelta.y + ps.y * (m_AnchorMax.y - m_AnchorMin.y));
        }

        public Rect rect
        {
            get
            {
                var s = Size();
                return new Rect(-m_Pivot.x * s.x, -m_Pivot.y * s.y, s.x, s.y);
            }
        }

        public Vector2 anchorMin
        {
            get => m_AnchorMin;
            set
            {
                m_AnchorMin = value;
                hasChanged = true;
            }
        }

        public Vector2 anchorMax
        {
            get => m_AnchorMax;
            set
            {
                m_AnchorMax = value;
                hasChanged = true;
            }
        }

        public Vector2 pivot
        {
            get => m_Pivot;
            set
            {
                m_Pivot = value;
                hasChanged = true;
            }
        }

        public Vector2 sizeDelta
        {
            get => m_SizeDelta;
            set
            {
                m_SizeDelta = value;
                hasChanged = true;
            }
        }

        public Vector2 anchoredPosition
        {
            get => m_AnchoredPosition;
            set
            {
                m_AnchoredPosition = value;
                hasChanged = true;
            }
        }

        public Vector2 offsetMin
        {
            get => new Vector2(m_AnchoredPosition.x - m_SizeDelta.x * m_Pivot.x, m_AnchoredPosition.y - m_SizeDelta.y * m_Pivot.y);
            set
            {
                var current = offsetMin;
                float dx = value.x - current.x, dy = value.y - current.y;
                sizeDelta = new Vector2(m_SizeDelta.x - dx, m_SizeDelta.y - dy);
                anchoredPosition = new Vector2(m_AnchoredPosition.x + dx * (1f - m_Pivot.x), m_AnchoredPosition.y + dy * (1f - m_Pivot.y));
            }
        }

        public Vector2 offsetMax
        {
            get => new Vector2(m_AnchoredPosition.x + m_SizeDelta.x * (1f - m_Pivot.x), m_AnchoredPosition.y + m_SizeDelta.y * (1f - m_Pivot.y));
            set
            {
                var current = offsetMax;
                float dx = value.x - current.x, dy = value.y - current.y;
                sizeDelta = new Vector2(m_SizeDelta.x + dx, m_SizeDelta.y + dy);
                anchoredPosition = new Vector2(m_AnchoredPosition.x + dx * m_Pivot.x, m_AnchoredPosition.y + dy * m_Pivot.y);
            }
        }

        public void SetSizeWithCurrentAnchors(Axis axis, float size)
        {
            var ps = ParentSize();
            if (axis == Axis.Horizontal)
            {
                sizeDelta = new Vector2(size - ps.x * (m_AnchorMax.x - m_AnchorMin.x), m_SizeDelta.y);
            }
            else
            {
                sizeDelta = new Vector2(m_SizeDelta.x, size - ps.y * (m_AnchorMax.y - m_AnchorMin.y));
            }
        }

        public void GetLocalCorners(Vector3[] corners)
        {
            var r = rect;
            corners[0] = new Vector3(r.x, r.y, 0f);
            corners[1] = new Vector3(r.x, r.y + r.height, 0f);
            corners[2] = new Vector3(r.x + r.width, r.y + r.height, 0f);
            corners[3] = new Vector3(r.x + r.width, r.y, 0f);
        }

        public void GetWorldCorners(Vector3[] corners)
        {
            GetLocalCorners(corners);
            var m = localToWorldMatrix;
            for (int i = 0; i < 4; i++)
            {
                corners[i] = m.MultiplyPoint3x4(corners[i]);
            }
        }

        internal void CopyRectFrom(RectTransform src)
        {
            m_AnchorMin = src.m_AnchorMin;
            m_AnchorMax = src.m_AnchorMax;
            m_Pivot = src.m_Pivot;
            m_SizeDelta = src.m_SizeDelta;
            m_AnchoredPosition = src.m_AnchoredPosition;
            m_LocalPosition = src.m_LocalPosition;
        }
    }
}

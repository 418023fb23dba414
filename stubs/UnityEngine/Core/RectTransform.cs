// Stand-in for UnityEngine.RectTransform: anchors, pivot, sizeDelta and anchoredPosition kept as in the
// engine; rect computed plainly from them and the parent's rect (no layout pass); a
// screen-space root canvas has the screen's size.
namespace UnityEngine
{
    public sealed class RectTransform : Transform
    {
        [SerializeField] private Vector2 m_AnchorMin = new Vector2(0.5f, 0.5f);
        [SerializeField] private Vector2 m_AnchorMax = new Vector2(0.5f, 0.5f);
        /// <summary>
        /// The pivot has no public accessor here, unlike Unity's RectTransform.pivot, so only
        /// serialized data or CopyRectFrom set it.
        /// </summary>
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

        /// <summary>
        /// Unity's SetSizeWithCurrentAnchors, offsetMin and offsetMax have no counterpart here;
        /// size changes go through sizeDelta alone.
        /// </summary>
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

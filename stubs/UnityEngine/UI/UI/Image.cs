// Stand-in for UnityEngine.UI.Image and RawImage: keep the sprite / texture and fill settings.
namespace UnityEngine.UI
{
    public class Image : MaskableGraphic
    {
        public enum Type
        {
            Simple,
            Sliced,
            Tiled,
            Filled
        }

        public enum FillMethod
        {
            Horizontal,
            Vertical,
            Radial90,
            Radial180,
            Radial360
        }

        public Sprite sprite;
        public Type type;
        public bool preserveAspect;
        public bool fillCenter = true;
        public FillMethod fillMethod = FillMethod.Radial360;
        public bool fillClockwise = true;
        public int fillOrigin;

        // Serialized under the engine's own name; the property clamps to 0..1 as the engine does.
        [SerializeField] private float m_FillAmount = 1f;

        private Sprite overrideSpriteValue;

        public float fillAmount
        {
            get => m_FillAmount;
            set => m_FillAmount = Mathf.Clamp01(value);
        }

        public Sprite overrideSprite
        {
            get => overrideSpriteValue != null ? overrideSpriteValue : sprite;
            set => overrideSpriteValue = value;
        }
    }

    public class RawImage : MaskableGraphic
    {
        public Texture texture;
        public Rect uvRect = new Rect(0f, 0f, 1f, 1f);
    }
}

// Stand-in for UnityEngine.UI.Image: keep the sprite and fill settings.
namespace UnityEngine.UI
{
    public class Image : MaskableGraphic
    {
        public Sprite sprite;

        // Serialized under the engine's own name; the property clamps to 0..1 as the engine does.
        [SerializeField] private float m_FillAmount = 1f;

        public float fillAmount
        {
            get => m_FillAmount;
            set => m_FillAmount = Mathf.Clamp01(value);
        }
    }
}

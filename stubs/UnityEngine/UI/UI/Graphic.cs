// Stand-in for UnityEngine.UI.Graphic and MaskableGraphic: keep colour and material;
// nothing is drawn, so the cross-fades apply their end value at once.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    [DisallowMultipleComponent]
    [RequireComponent(typeof(RectTransform), typeof(CanvasRenderer))]
    public abstract class Graphic : UIBehaviour
    {
        public Color color = Color.white;
        public Material material;

        public RectTransform rectTransform => transform as RectTransform;

        // As in the engine, the fades act on the CanvasRenderer, not on `color`. They never add one
        // (a fade may run while the engine is still enabling the hierarchy); without one they do nothing.
        public virtual void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale)
        {
            CanvasRenderer renderer = GetComponent<CanvasRenderer>();
            if (renderer != null)
            {
                renderer.SetAlpha(alpha);
            }
        }
    }

    public abstract class MaskableGraphic : Graphic
    {
    }
}

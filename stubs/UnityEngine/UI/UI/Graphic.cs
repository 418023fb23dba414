// Stand-in for UnityEngine.UI.Graphic and MaskableGraphic: keep colour, material and raycast flag;
// nothing is drawn, so the cross-fades apply their end value at once and the dirty marks do nothing.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    [DisallowMultipleComponent]
    [RequireComponent(typeof(RectTransform), typeof(CanvasRenderer))]
    public abstract class Graphic : UIBehaviour
    {
        public Color color = Color.white;
        public bool raycastTarget = true;
        public Material material;

        public RectTransform rectTransform => transform as RectTransform;

        public Canvas canvas => GetComponentInParent<Canvas>();

        // Added on first request if the object has none yet.
        public CanvasRenderer canvasRenderer
        {
            get
            {
                CanvasRenderer found = GetComponent<CanvasRenderer>();
                return found != null ? found : gameObject.AddComponent<CanvasRenderer>();
            }
        }

        // As in the engine, the fades act on the CanvasRenderer, not on `color`. They never add one
        // (a fade may run while the engine is still enabling the hierarchy); without one they do nothing.
        public virtual void CrossFadeColor(Color targetColor, float duration, bool ignoreTimeScale, bool useAlpha)
        {
            CrossFadeColor(targetColor, duration, ignoreTimeScale, useAlpha, true);
        }

        public virtual void CrossFadeColor(Color targetColor, float duration, bool ignoreTimeScale, bool useAlpha, bool useRGB)
        {
            CanvasRenderer renderer = GetComponent<CanvasRenderer>();
            if (renderer == null)
            {
                return;
            }

            Color now = renderer.GetColor();
            renderer.SetColor(new Color(
                useRGB ? targetColor.r : now.r,
                useRGB ? targetColor.g : now.g,
                useRGB ? targetColor.b : now.b,
                useAlpha ? targetColor.a : now.a));
        }

        public virtual void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale)
        {
            CanvasRenderer renderer = GetComponent<CanvasRenderer>();
            if (renderer != null)
            {
                renderer.SetAlpha(alpha);
            }
        }

        public virtual void SetAllDirty()
        {
        }

        public virtual void SetVerticesDirty()
        {
        }

        public virtual void SetMaterialDirty()
        {
        }

        public virtual void SetLayoutDirty()
        {
        }

        public virtual void SetNativeSize()
        {
        }
    }

    public abstract class MaskableGraphic : Graphic
    {
        public bool maskable = true;
    }
}

// Stand-in for UnityEngine.UI.CanvasScaler and GraphicRaycaster: components a canvas holds; they keep
// their settings. Nothing is scaled or raycast here (Canvas.scaleFactor stays as set).
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class CanvasScaler : UIBehaviour
    {
        public enum ScaleMode
        {
            ConstantPixelSize,
            ScaleWithScreenSize,
            ConstantPhysicalSize
        }

        public ScaleMode uiScaleMode;
        public float scaleFactor = 1f;
        public Vector2 referenceResolution = new Vector2(800f, 600f);
        public float matchWidthOrHeight;
        public float referencePixelsPerUnit = 100f;
    }

    public class GraphicRaycaster : BaseRaycaster
    {
        public bool ignoreReversedGraphics = true;
    }
}

// Stand-in for UnityEngine.Canvas, CanvasGroup, CanvasRenderer and RenderMode:
// the canvas components keep their settings; nothing is rendered.
namespace UnityEngine
{
    public enum RenderMode
    {
        ScreenSpaceOverlay,
        ScreenSpaceCamera,
        WorldSpace
    }

    [RequireComponent(typeof(RectTransform))]
    public sealed class Canvas : Behaviour
    {
        public RenderMode renderMode;
        public int sortingOrder;
        public float scaleFactor = 1f;

        /// <summary>
        /// The body is empty here, so no layout or graphic rebuild runs, unlike Unity, where this
        /// call brings every canvas up to date at once.
        /// </summary>
        public static void ForceUpdateCanvases()
        {
        }
    }

    public sealed class CanvasGroup : Behaviour
    {
        public float alpha = 1f;
        public bool interactable = true;
        public bool blocksRaycasts = true;
        public bool ignoreParentGroups;
    }

    public sealed class CanvasRenderer : Component
    {
        private Color color = Color.white;

        public void SetAlpha(float alpha)
        {
            color.a = alpha;
        }
    }
}

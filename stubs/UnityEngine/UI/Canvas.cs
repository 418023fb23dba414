// Stand-in for UnityEngine.Canvas, CanvasGroup, CanvasRenderer, RenderMode and RectTransformUtility:
// the canvas components keep their settings; nothing is rendered, and the screen/rectangle helpers
// use plain transform math with no camera projection.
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
        public Camera worldCamera;
        public int sortingOrder;
        public bool overrideSorting;
        public float planeDistance = 100f;
        public float scaleFactor = 1f;
        public float referencePixelsPerUnit = 100f;

        public bool isRootCanvas => rootCanvas == this;

        // The topmost canvas among this object and its parents.
        public Canvas rootCanvas
        {
            get
            {
                Canvas root = this;
                for (Transform t = transform.parent; t != null; t = t.parent)
                {
                    Canvas found = t.GetComponent<Canvas>();
                    if (found != null)
                    {
                        root = found;
                    }
                }

                return root;
            }
        }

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
        public bool cull;
        public bool cullTransparentMesh;

        private Color color = Color.white;

        public void SetAlpha(float alpha)
        {
            color.a = alpha;
        }

        public float GetAlpha()
        {
            return color.a;
        }

        public void SetColor(Color color)
        {
            this.color = color;
        }

        public Color GetColor()
        {
            return color;
        }
    }

    public static class RectTransformUtility
    {
        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
        {
            Vector3 local = rect.InverseTransformPoint(new Vector3(screenPoint.x, screenPoint.y, rect.position.z));
            localPoint = new Vector2(local.x, local.y);
            return true;
        }

        public static bool RectangleContainsScreenPoint(RectTransform rect, Vector2 screenPoint)
        {
            return RectangleContainsScreenPoint(rect, screenPoint, null);
        }

        public static bool RectangleContainsScreenPoint(RectTransform rect, Vector2 screenPoint, Camera cam)
        {
            ScreenPointToLocalPointInRectangle(rect, screenPoint, cam, out Vector2 local);
            return rect.rect.Contains(local);
        }

        public static Vector2 WorldToScreenPoint(Camera cam, Vector3 worldPoint)
        {
            return new Vector2(worldPoint.x, worldPoint.y);
        }
    }
}

// Stand-in for the UnityEngine.UI masks and mesh effects (Mask, RectMask2D, BaseMeshEffect, Shadow,
// Outline) and VertexHelper: settings are kept; no mesh is built, so ModifyMesh is never called here.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Mask : UIBehaviour
    {
        public bool showMaskGraphic = true;

        public Graphic graphic => GetComponent<Graphic>();
    }

    public class RectMask2D : UIBehaviour
    {
    }

    public abstract class BaseMeshEffect : UIBehaviour
    {
        protected Graphic graphic => GetComponent<Graphic>();

        public abstract void ModifyMesh(VertexHelper vh);
    }

    public class Shadow : BaseMeshEffect
    {
        public Color effectColor = new Color(0f, 0f, 0f, 0.5f);
        public Vector2 effectDistance = new Vector2(1f, -1f);
        public bool useGraphicAlpha = true;

        public override void ModifyMesh(VertexHelper vh)
        {
        }
    }

    public class Outline : Shadow
    {
    }

    // Holds no vertices: nothing builds meshes here.
    public class VertexHelper
    {
        public int currentVertCount => 0;

        public int currentIndexCount => 0;

        public void Clear()
        {
        }
    }
}

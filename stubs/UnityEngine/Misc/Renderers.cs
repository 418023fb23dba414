// Stand-in for UnityEngine.Renderer, MeshRenderer, SpriteRenderer, MeshFilter
// and RenderSettings: they keep what is set on them; nothing is drawn. As in Unity, reading
// Renderer.material (or MeshFilter.mesh) first gives the object its own copy of the shared asset.
// Their settings live in [SerializeField] fields named as in Unity's files (m_Materials…),
// so prefab data can fill them and Instantiate copies them.
namespace UnityEngine
{
    public class Renderer : Component
    {
        [SerializeField] private Material[] m_Materials = new Material[0];
        private bool instanced;

        public Material sharedMaterial
        {
            get => m_Materials != null && m_Materials.Length > 0 ? m_Materials[0] : null;
            set
            {
                m_Materials = new[] { value };
                instanced = false;
            }
        }

        public Material material
        {
            get
            {
                Instance();
                return sharedMaterial;
            }
            set
            {
                m_Materials = new[] { value };
                instanced = true;
            }
        }

        private void Instance()
        {
            if (instanced || m_Materials == null)
            {
                return;
            }
            for (int i = 0; i < m_Materials.Length; i++)
            {
                if (m_Materials[i] != null)
                {
                    m_Materials[i] = new Material(m_Materials[i]) { name = m_Materials[i].name + " (Instance)" };
                }
            }
            instanced = true;
        }
    }

    public class MeshRenderer : Renderer
    {
    }

    public class SpriteRenderer : Renderer
    {
        [SerializeField] private Color m_Color = Color.white;

        public Color color
        {
            get => m_Color;
            set => m_Color = value;
        }
    }

    public class MeshFilter : Component
    {
        [SerializeField] private Mesh m_Mesh;
        private bool instanced;

        public Mesh sharedMesh
        {
            get => m_Mesh;
            set
            {
                m_Mesh = value;
                instanced = false;
            }
        }

        public Mesh mesh
        {
            get
            {
                if (!instanced)
                {
                    Mesh source = m_Mesh;
                    m_Mesh = new Mesh { name = source != null ? source.name + " Instance" : "" };
                    if (source != null)
                    {
                        m_Mesh.vertices = (Vector3[])source.vertices.Clone();
                        m_Mesh.triangles = (int[])source.triangles.Clone();
                    }
                    instanced = true;
                }
                return m_Mesh;
            }
            set
            {
                m_Mesh = value;
                instanced = true;
            }
        }
    }

    public static class RenderSettings
    {
        public static Color fogColor { get; set; } = Color.gray;
    }
}

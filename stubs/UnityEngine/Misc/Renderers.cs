// Stand-in for UnityEngine.Renderer, MeshRenderer, SkinnedMeshRenderer, SpriteRenderer, MeshFilter,
// Light and RenderSettings: they keep what is set on them; nothing is drawn. As in Unity, reading
// Renderer.material (or MeshFilter.mesh) first gives the object its own copy of the shared asset.
// Their settings live in [SerializeField] fields named as in Unity's files (m_Materials, m_Sprite…),
// so prefab data can fill them and Instantiate copies them.
namespace UnityEngine
{
    public class Renderer : Component
    {
        [SerializeField] private bool m_Enabled = true;
        [SerializeField] private Material[] m_Materials = new Material[0];
        private bool instanced;

        public bool enabled
        {
            get => m_Enabled;
            set => m_Enabled = value;
        }

        public bool isVisible => true;
        public Bounds bounds { get; set; }

        public Material sharedMaterial
        {
            get => m_Materials != null && m_Materials.Length > 0 ? m_Materials[0] : null;
            set
            {
                m_Materials = new[] { value };
                instanced = false;
            }
        }

        public Material[] sharedMaterials
        {
            get => m_Materials != null ? (Material[])m_Materials.Clone() : new Material[0];
            set
            {
                m_Materials = value != null ? (Material[])value.Clone() : new Material[0];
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

        public Material[] materials
        {
            get
            {
                Instance();
                return sharedMaterials;
            }
            set
            {
                sharedMaterials = value;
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

    public class SkinnedMeshRenderer : Renderer
    {
        [SerializeField] private Mesh m_Mesh;

        public Mesh sharedMesh
        {
            get => m_Mesh;
            set => m_Mesh = value;
        }
    }

    public class SpriteRenderer : Renderer
    {
        [SerializeField] private Sprite m_Sprite;
        [SerializeField] private Color m_Color = Color.white;
        [SerializeField] private bool m_FlipX;
        [SerializeField] private bool m_FlipY;

        public Sprite sprite
        {
            get => m_Sprite;
            set => m_Sprite = value;
        }

        public Color color
        {
            get => m_Color;
            set => m_Color = value;
        }

        public bool flipX
        {
            get => m_FlipX;
            set => m_FlipX = value;
        }

        public bool flipY
        {
            get => m_FlipY;
            set => m_FlipY = value;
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

    public class Light : Behaviour
    {
        [SerializeField] private Color m_Color = Color.white;
        [SerializeField] private float m_Intensity = 1f;
        [SerializeField] private float m_Range = 10f;

        public Color color
        {
            get => m_Color;
            set => m_Color = value;
        }

        public float intensity
        {
            get => m_Intensity;
            set => m_Intensity = value;
        }

        public float range
        {
            get => m_Range;
            set => m_Range = value;
        }
    }

    public static class RenderSettings
    {
        public static bool fog { get; set; }
        public static Color fogColor { get; set; } = Color.gray;
        public static float fogDensity { get; set; } = 0.01f;
        public static float fogStartDistance { get; set; }
        public static float fogEndDistance { get; set; } = 300f;
        public static Color ambientLight { get; set; } = Color.gray;
        public static Material skybox { get; set; }
    }
}

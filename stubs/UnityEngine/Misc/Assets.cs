// Stand-in for UnityEngine's art assets (Sprite, Texture, Texture2D, AudioClip,
// Material, Shader, Mesh, CombineInstance): blank placeholders that only keep the values set on them. Nothing is
// drawn or played; the data loader makes one per "@Path" art reference and names it after the path.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Texture : Object
    {
        public Texture()
        {
        }

        public virtual int width { get; set; }
        public virtual int height { get; set; }
    }

    public class Texture2D : Texture
    {
        private byte[] imageData;

        public Texture2D()
        {
        }

        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }

        // Keeps the encoded bytes; the size stays as it was (nothing is decoded).
        public bool LoadImage(byte[] data)
        {
            imageData = data;
            return true;
        }
    }

    public class Sprite : Object
    {
        public Sprite()
        {
        }

        public Texture2D texture { get; private set; }
        public Rect rect { get; private set; }
        public Vector2 pivot { get; private set; }
        public float pixelsPerUnit { get; private set; } = 100f;

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit = 100f)
        {
            // pivot is given relative to the rect (0..1); Sprite.pivot is in pixels, as in Unity.
            return new Sprite
            {
                texture = texture,
                rect = rect,
                pivot = new Vector2(pivot.x * rect.width, pivot.y * rect.height),
                pixelsPerUnit = pixelsPerUnit,
                name = texture != null ? texture.name : ""
            };
        }
    }

    public class AudioClip : Object
    {
        public AudioClip()
        {
        }
    }

    public class Shader : Object
    {
        public Shader()
        {
        }
    }

    public class Material : Object
    {
        private readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
        private readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        private readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();

        public Material()
        {
        }

        public Material(Material source)
        {
            name = source.name;
            shader = source.shader;
            colors = new Dictionary<string, Color>(source.colors);
            floats = new Dictionary<string, float>(source.floats);
            textures = new Dictionary<string, Texture>(source.textures);
        }

        public Shader shader { get; set; }

        public Color color
        {
            get => GetColor("_Color");
            set => SetColor("_Color", value);
        }

        public void SetColor(string name, Color value) => colors[name] = value;
        public Color GetColor(string name) => colors.TryGetValue(name, out Color c) ? c : Color.white;
    }

    public class Mesh : Object
    {
        public Mesh()
        {
        }

        public Vector3[] vertices { get; set; } = new Vector3[0];
        public int[] triangles { get; set; } = new int[0];

        // Appends every part's vertices (moved by its matrix) and triangles into this mesh.
        public void CombineMeshes(CombineInstance[] combine, bool mergeSubMeshes = true, bool useMatrices = true)
        {
            var allVertices = new List<Vector3>();
            var allTriangles = new List<int>();
            foreach (CombineInstance part in combine)
            {
                if (part.mesh == null)
                {
                    continue;
                }
                int offset = allVertices.Count;
                foreach (Vector3 v in part.mesh.vertices)
                {
                    allVertices.Add(useMatrices ? part.transform.MultiplyPoint3x4(v) : v);
                }
                foreach (int index in part.mesh.triangles)
                {
                    allTriangles.Add(index + offset);
                }
            }
            vertices = allVertices.ToArray();
            triangles = allTriangles.ToArray();
        }
    }

    public struct CombineInstance
    {
        public Mesh mesh { get; set; }
        public Matrix4x4 transform { get; set; }
    }
}

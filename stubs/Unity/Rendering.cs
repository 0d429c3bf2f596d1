// Stand-in for Unity's rendering (UnityEngine): meshes, renderers, materials, shaders, cameras and Graphics.Blit; nothing is drawn.
using System;

namespace UnityEngine
{
    [Flags]
    public enum HideFlags
    {
        None = 0, HideInHierarchy = 1, HideInInspector = 2, DontSaveInEditor = 4, NotEditable = 8,
        DontSaveInBuild = 16, DontUnloadUnusedAsset = 32, DontSave = 52, HideAndDontSave = 61
    }

    public class Mesh : Object
    {
        Vector3[] vertexArray = new Vector3[0], normalArray = new Vector3[0];
        int[] triangleArray = new int[0];
        Vector2[] uvArray = new Vector2[0], uv2Array = new Vector2[0];

        // Every array is copied on the way in and out, as Unity's are.
        public Vector3[] vertices
        {
            get { return (Vector3[])vertexArray.Clone(); }
            set
            {
                foreach (int i in triangleArray)
                    if (i >= value.Length)
                    {
                        Debug.LogError("Mesh.vertices is too small. The supplied vertex array has less vertices than are referenced by the triangles array.");
                        return;
                    }
                vertexArray = (Vector3[])value.Clone();
            }
        }
        public Vector2[] uv { get { return (Vector2[])uvArray.Clone(); } set { uvArray = (Vector2[])value.Clone(); } }
        public Vector2[] uv2 { get { return (Vector2[])uv2Array.Clone(); } set { uv2Array = (Vector2[])value.Clone(); } }
        public Bounds bounds { get; set; }

        // Indices must name existing vertices, else the triangles are refused with an error.
        public int[] triangles
        {
            get { return (int[])triangleArray.Clone(); }
            set
            {
                foreach (int i in value)
                    if (i < 0 || i >= vertexArray.Length)
                    {
                        Debug.LogError("Failed setting triangles. Some indices are referencing out of bounds vertices. IndexCount: " + value.Length + ", VertexCount: " + vertexArray.Length);
                        return;
                    }
                triangleArray = (int[])value.Clone();
            }
        }

        public void RecalculateBounds()
        {
            if (vertexArray.Length == 0) { bounds = new Bounds(Vector3.zero, Vector3.zero); return; }
            Vector3 min = vertexArray[0], max = vertexArray[0];
            foreach (Vector3 v in vertexArray)
            {
                min = new Vector3(Mathf.Min(min.x, v.x), Mathf.Min(min.y, v.y), Mathf.Min(min.z, v.z));
                max = new Vector3(Mathf.Max(max.x, v.x), Mathf.Max(max.y, v.y), Mathf.Max(max.z, v.z));
            }
            bounds = new Bounds((min + max) * 0.5f, max - min);
        }

        // Each vertex's normal is the normalized sum of the normals of the triangles that use it.
        public void RecalculateNormals()
        {
            Vector3[] sum = new Vector3[vertexArray.Length];
            for (int t = 0; t + 2 < triangleArray.Length; t += 3)
            {
                int a = triangleArray[t], b = triangleArray[t + 1], c = triangleArray[t + 2];
                if (a >= sum.Length || b >= sum.Length || c >= sum.Length) continue;
                Vector3 n = Vector3.Cross(vertexArray[b] - vertexArray[a], vertexArray[c] - vertexArray[a]);
                sum[a] += n; sum[b] += n; sum[c] += n;
            }
            for (int i = 0; i < sum.Length; i++) sum[i] = sum[i].normalized;
            normalArray = sum;
        }

        internal Mesh Copy()
        {
            Mesh m = (Mesh)MemberwiseCopy();
            m.destroyed = false;
            return m;
        }
    }

    public class MeshFilter : Component
    {
        Mesh meshField;
        MeshFilter owner; // the filter meshField was made for

        // As in Unity, a filter's mesh is its own: one shared with another filter (as after Instantiate) is copied on first use, and a missing one is a new empty mesh.
        public Mesh mesh
        {
            get
            {
                if (meshField == null) meshField = new Mesh();
                else if (!ReferenceEquals(owner, this)) meshField = meshField.Copy();
                owner = this;
                return meshField;
            }
            set { meshField = value; owner = this; }
        }
    }

    public class Renderer : Component
    {
        Material[] materialArray = new Material[0];

        public bool enabled { get; set; } = true;
        public Material[] materials { get { return (Material[])materialArray.Clone(); } set { materialArray = (Material[])value.Clone(); } }
        public Material material
        {
            // Returns the shared first material itself; Unity's getter makes a copy of the
            // material for this renderer and returns that copy instead.
            get { return materialArray.Length > 0 ? materialArray[0] : null; }
            set
            {
                Material[] m = materialArray.Length > 0 ? materials : new Material[1];
                m[0] = value;
                materialArray = m;
            }
        }
    }

    public class MeshRenderer : Renderer { }

    public class Shader : Object { }

    public class Material : Object
    {
        public Material() { }
        public Material(Shader shader) { this.shader = shader; }
        /// <summary>
        /// Copies only the shader and the name; Unity's copy constructor also copies every property
        /// value and keyword of the source.
        /// </summary>
        public Material(Material source) { shader = source.shader; name = source.name; }

        public Shader shader { get; set; }
    }

    public class RenderTexture : Texture { }

    public class Camera : Behaviour { }

    public static class Graphics
    {
        /// <summary>
        /// Does nothing, so dest keeps what it held; Unity draws source into dest through the
        /// material.
        /// </summary>
        public static void Blit(RenderTexture source, RenderTexture dest, Material mat) { }
    }
}

using UnityEngine;

[System.Serializable]
public class Quads : MonoBehaviour 
{
    /// <summary>
    /// Each entry holds at most 10833 quads. The array is rebuilt when the total quad count changes
    /// or any entry was destroyed.
    /// </summary>
    [System.NonSerialized] public static Mesh[] meshes; // fast lookup for the meshes used
    [System.NonSerialized] public static int currentQuads = 0; // fast comparison to see if anything changed
    public static bool HasMeshes() {
        if (meshes == null) return false;
        foreach (Mesh mesh in meshes) if (null == mesh) return false;
        return true;
    }
    /// <summary>
    /// Destroys every mesh immediately and drops the array, so the next GetMeshes call builds a
    /// fresh set.
    /// </summary>
    public static void Cleanup () {
        if (meshes!=null) {
            for (int i=0; i<meshes.Length; i++) {
                if (null != meshes [i]) {
                    DestroyImmediate (meshes [i]);
                    meshes [i] = null;
                }
            }
            meshes = null;
        }
    }
    public static Mesh[] GetMeshes (int totalWidth, int totalHeight) {
    #region setup
        // Do we already have a compatible mesh?
        if (HasMeshes() && currentQuads==(totalWidth*totalHeight)) {
            return meshes;
        } 

        // 10833 quads * 6 indices = 64998 indices, which keeps each mesh under 65000.
        int maxQuads = 10833; // 65000 / 6
        int quadCount = totalWidth*totalHeight;
        currentQuads = quadCount;

        // For example, a 200x100 grid is 20000 quads, which needs ceil(20000/10833) = 2 meshes, of
        // 10833 and 9167 quads.
        int totalMeshCount = Mathf.CeilToInt ((1f * quadCount) / (1f * maxQuads));
        // The old meshes are DontSave, so they are destroyed here or never released.
        Cleanup();
        meshes = new Mesh[totalMeshCount];

        int offset = 0; // track where in the grid we are
        int meshIndex = 0; // track which mesh we are setting in our meshes array
        while (offset < quadCount) {
            int numQuads = Mathf.FloorToInt (Mathf.Clamp (quadCount - offset, 0, maxQuads));
            meshes [meshIndex] = GetMesh (numQuads, offset, totalWidth, totalHeight);
            meshIndex += 1;
            offset += maxQuads;
        }       

        return meshes;
    }
    #endregion

    /// <summary>
    /// Builds triCount quads of four vertices and six indices each, starting at grid cell
    /// triOffset.
    /// </summary>
    public static Mesh GetMesh (int triCount, int triOffset, int totalWidth, int totalHeight) {
        Mesh m = new Mesh();
        m.hideFlags = HideFlags.DontSave;

        //take triCount and create a quad mesh that big
        Vector3[] vertices = new Vector3[triCount*4];
        Vector2[] uvs = new Vector2[triCount*4];
        Vector2[] uv2s = new Vector2[triCount*4];
        int[] indices = new int[triCount*6];
        for (int i = 0; i < triCount; i++) {
            // Base vertex
            int bvi = i*4;
            // Indices (2 triangles per quad, 3 indices each)
            int bii = i*6;
            
            // 10833 offset defines where this mesh will draw from across the large grid on screen
            int offsetXY = triOffset + i;
            // For example, with width 200, height 100 and offsetXY 10833: x = 33/200 = 0.165 and y
            // = 54/100 = 0.54.
            float iXp = Mathf.Floor (offsetXY % totalWidth) / (totalWidth); // normalized x position
            float iYp = Mathf.Floor (offsetXY / totalWidth) / (totalHeight);
            // Maps 0..1 to -1..1 on both axes, with z fixed at 1.
            Vector3 pos = new Vector3 (iXp * 2f - 1f, iYp * 2f - 1f, 1.0f); // Keeps the quad on screen
            
            // Set Vertices
            vertices[bvi]=pos;    vertices[bvi+1]=pos;    vertices[bvi+2]=pos;    vertices[bvi+3]=pos;
            // Quad UVs relative to the size of the mesh we attach the shader too (we just use 0,1 in the shader)
            uvs[bvi]=new Vector2(0,0);        uvs[bvi+1]=new Vector2(1,0);        uvs[bvi+2]=new Vector2(0,1);        uvs[bvi+3]=new Vector2(1,1);
            // UV2 allows us to pass it into the properties of the shader (called texcoord1 in the shader)
            uv2s[bvi]=new Vector2(iXp,iYp);    uv2s[bvi+1]=new Vector2(iXp,iYp);    uv2s[bvi+2]=new Vector2(iXp,iYp);    uv2s[bvi+3]=new Vector2(iXp,iYp);
            // Set Indices to tell GPU how to draw the quads from vertices
            indices[bii]=bvi;   indices[bii+1]=bvi+1;    indices[bii+2]=bvi+2;   indices[bii+3]=bvi+1;    indices[bii+4]=bvi+2;    indices[bii+5]=bvi+3;
        }
        // pass values into our shiny mesh
        m.vertices = vertices;
        // Vertices must be assigned before triangles, because Unity rejects indices past the
        // current vertex count.
        m.triangles = indices;
        m.uv = uvs;
        m.uv2 = uv2s;
        
        return m;
    }

    public virtual void Main() {
    }
}

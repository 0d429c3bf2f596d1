/*
 * Dents meshes where this object collides with anything not tagged Player. Start calls DamageInit,
 * which collects the mesh filters and records each mesh's starting vertices. These records must
 * exist before any collision. Each collision turns the relative velocity into a local push vector.
 * DeformMesh then moves nearby vertices by that vector and limits how far each one can move from
 * its recorded original.
 */
using System.Collections.Generic;
using UnityEngine;

public class DamaeController : MonoBehaviour
{
    public bool useDamage = true;
    public MeshFilter[] deformableMeshFilters;
    private Vector3[] colliderVerts;

    public float randomizeVertices = 1.0f;
    public float damageRadius = 0.5f;

    private float minimumVertDistanceForDamagedMesh = 0.002f;

    [HideInInspector]
    public bool sleep = true;
    public float maximumDamage = 0.5f;
    private float minimumCollisionForce = 1.0f;

    public float damageMultiplier = 1;
    private Vector3 localVector;

    private originalMeshVerts[] originalMeshData;

    public bool repairNow;

    Quaternion rot = Quaternion.identity;

    void Start()
    {
        DamageInit();
    }

    void OnCollisionEnter(Collision col)
    {
        if (useDamage && col.gameObject.tag != "Player")
        {
            Vector3 colRelVel = col.relativeVelocity;
            // The velocity is scaled by 1 - |dot(up, normal)|. A contact whose normal lies along
            // the object's up axis, such as resting on the ground, gives a factor near 0. A side
            // impact keeps nearly all of its velocity.
            colRelVel *= 1 - Mathf.Abs(Vector3.Dot(transform.up, col.contacts[0].normal));
            // This is near 1 for a head-on hit and near 0 for a glancing one.
            float cos = Mathf.Abs(Vector3.Dot(col.contacts[0].normal, colRelVel.normalized));

            // Example: a head-on side impact at 10 m/s with damageMultiplier 1 gives a push of
            // length 10 / 50 = 0.2 in local units.
            localVector = transform.InverseTransformDirection(colRelVel) * damageMultiplier / 50;

            for (int i = 0; i < deformableMeshFilters.Length; i++)
            {
                // Filter i is paired with originalMeshData[i], so the filter array must not be
                // reordered after DamageInit.
                DeformMesh(deformableMeshFilters[i].mesh, originalMeshData[i].meshVerts, col, cos / deformableMeshFilters[i].transform.lossyScale.x, deformableMeshFilters[i].transform, rot, deformableMeshFilters[i].transform.lossyScale.x);
            }
        }
    }

    void DeformMesh(Mesh mesh, Vector3[] originalMesh, Collision collision, float cos, Transform meshTransform, Quaternion rot, float MeshScale)
    {
        Vector3[] vertices = mesh.vertices;
        foreach (ContactPoint contact in collision.contacts)
        {
            Vector3 localPoint = meshTransform.InverseTransformPoint(contact.point);
            for (int i = 0; i < vertices.Length; i++)
            {
                // The distance is measured in the mesh's local space, so damageRadius is in mesh
                // units rather than world units.
                if ((localPoint - vertices[i]).magnitude < damageRadius)
                {
                    // The push falls off linearly with distance. With radius 0.5, a vertex 0.25
                    // away moves by half of localVector times cos. A random offset of up to
                    // randomizeVertices / 500 is added to roughen the dent.
                    vertices[i] += rot * ((localVector * (damageRadius - (localPoint - vertices[i]).magnitude) / damageRadius) * cos + Random.onUnitSphere * (randomizeVertices / 500f));
                    if (maximumDamage > 0)
                    {
                        // For example, with maximumDamage 0.5, an offset of 0.8 is pulled back to
                        // 0.5 in the same direction. A value of 0 or less turns this clamp off.
                        if ((vertices[i] - originalMesh[i]).magnitude > maximumDamage)
                        {
                            vertices[i] = originalMesh[i] + ((vertices[i] - originalMesh[i]).normalized * maximumDamage);
                        }
                    }
                }
            }
        }

        mesh.vertices = vertices;
        // Normals and bounds are recalculated so lighting and culling match the dented shape.
        mesh.RecalculateNormals();
        mesh.RecalculateBounds();
    }

    public void DamageInit()
    {
        // With no filters assigned, every MeshFilter on this object and its children is used.
        if (deformableMeshFilters.Length == 0)
        {
            MeshFilter[] meshF = GetComponentsInChildren<MeshFilter>();
            List<MeshFilter> meshL = new List<MeshFilter>();
            foreach (MeshFilter i in meshF)
            { meshL.Add(i); }
            deformableMeshFilters = meshL.ToArray();
        }
        // The vertices are read from the current meshes. Calling DamageInit after a collision
        // makes the dented shape the new baseline for the clamp.
        LoadOriginalMeshData();

    }

    void LoadOriginalMeshData()
    {
        originalMeshData = new originalMeshVerts[deformableMeshFilters.Length];
        for (int i = 0; i < deformableMeshFilters.Length; i++)
        {
            originalMeshData[i].meshVerts = deformableMeshFilters[i].mesh.vertices;
        }
    }

    private struct originalMeshVerts
    {
        public Vector3[] meshVerts;
    }
}

// Stand-in for the effects pack's scripts: EffectSettings (collision and deactivation events), CollisionInfo, AddMaterialOnHit.
using System;
using UnityEngine;

public class CollisionInfo : EventArgs
{
}

public class EffectSettings : MonoBehaviour
{
    public float EffectRadius;
    public LayerMask LayerMask;

    public event EventHandler<CollisionInfo> CollisionEnter;
    public event EventHandler EffectDeactivated;

    void OnCollisionEnter(Collision collision)
    {
        CollisionEnter?.Invoke(this, new CollisionInfo());
    }

    void OnDisable()
    {
        EffectDeactivated?.Invoke(this, EventArgs.Empty);
    }
}

public class AddMaterialOnHit : MonoBehaviour
{
    public Material Material;

    // Adds Material to the materials of the first Renderer at or under the hit object.
    public void UpdateMaterial(Transform hit)
    {
        Renderer renderer = hit.GetComponentInChildren<Renderer>();
        if (renderer == null || Material == null)
            return;
        Material[] old = renderer.materials;
        Material[] materials = new Material[old.Length + 1];
        old.CopyTo(materials, 0);
        materials[old.Length] = Material;
        renderer.materials = materials;
    }
}

/*
 * Subscribes to an EffectSettings collision event. On each collision it puts a copy of Effect on
 * every collider in range that has a renderer, then calls AddMaterialOnHit for that collider.
 */
using UnityEngine;

public class DebuffOnEnemyFromCollision : MonoBehaviour
{
    public EffectSettings EffectSettings;
    public GameObject Effect;

    void Start()
    {
        // EffectSettings must be assigned before Start, or this subscription fails.
        EffectSettings.CollisionEnter += EffectSettings_CollisionEnter;
    }

    private void EffectSettings_CollisionEnter(object sender, CollisionInfo e)
    {
        if (Effect == null)
        {
            return;
        }

        // The sphere is centred on this object's position, not on the collision point.
        Collider[] cols = Physics.OverlapSphere(transform.position, EffectSettings.EffectRadius, EffectSettings.LayerMask);

        foreach (Collider col in cols)
        {
            Transform colTransform = col.transform;
            Renderer renderer = colTransform.GetComponentInChildren<Renderer>();
            // A collider with no Renderer under it, such as an invisible trigger, gets no effect.
            if (renderer == null)
            {
                continue;
            }
            GameObject fx = Instantiate(Effect);
            fx.transform.parent = renderer.transform;
            // The effect is placed at the renderer's origin and follows it. The Effect prefab must
            // carry AddMaterialOnHit, which the next call needs.
            fx.transform.localPosition = Vector3.zero;
            fx.GetComponent<AddMaterialOnHit>().UpdateMaterial(col.transform);


        }
    }
    // Update is called once per frame
    void Update()
    {

    }
}

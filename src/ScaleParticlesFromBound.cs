using UnityEngine;

public class ScaleParticlesFromBound : MonoBehaviour {

	private Collider targetCollider;

    // Recursively search for a collider up through a gameobject's hierarchy
    private void GetColliderParent (Transform t) {
        if (t.parent == null) {
            return;
        }
        Collider col = t.parent.GetComponent<Collider>();
        // Must be an easier way to do this - but we want to scale from the nearest collider parent
        if (col == null) {
            GetColliderParent(t.parent);
        } else {
			targetCollider = col;
		}
	}

	
	private void Start () {
		// Store targetCollider (default: parent collider) in targetCollider
		GetColliderParent(transform);
  
        // Catch cases where we have not collider to attach to, return.
        if (targetCollider == null) {
            return;
		}

		// World-space bounds size is applied as local scale. For example, a 2x1x4 box gives a
		// scale of (2,1,4), or a compounded result under a scaled parent.
		Vector3 newParticlesSize = targetCollider.bounds.size;

		transform.localScale = newParticlesSize;
	}
	
	// Update is called once per frame
	private void Update () {
		
	}
}

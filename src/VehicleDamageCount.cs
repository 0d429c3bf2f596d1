using UnityEngine;

public class VehicleDamageCount : MonoBehaviour {

	// The damage left to do to this car or prop in a destruction level.
	public int DamageCount;
}

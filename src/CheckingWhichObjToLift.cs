using UnityEngine;

public class CheckingWhichObjToLift : MonoBehaviour {

	public GameObject LiftableObj;

	void OnTriggerEnter (Collider other) {
		if (other.gameObject.tag == "LiftableObj" || other.gameObject.tag == "CarObj") {
			LiftableObj = other.gameObject;
			PlayerPrefs.SetInt ("CanLift", 1);
		}
	}

	void OnTriggerExit (Collider other) {
		// An object that leaves the zone without being lifted can no longer be lifted.
		if (other.gameObject == LiftableObj && PlayerPrefs.GetInt ("LiftedTheObject") == 0)
			PlayerPrefs.SetInt ("CanLift", 0);
	}
}

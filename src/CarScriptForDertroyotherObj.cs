using UnityEngine;

public class CarScriptForDertroyotherObj : MonoBehaviour {

	void OnCollisionEnter (Collision c) {
		// PlayerController keeps "HaveTheExplosion" at 1 for a moment after a throw or a strike.
		if (PlayerPrefs.GetInt ("HaveTheExplosion") == 1)
			Instantiate (Resources.Load ("Explosion"), c.contacts [0].point, Quaternion.identity);
	}
}

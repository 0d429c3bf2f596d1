using UnityEngine;

public class EnemyController : MonoBehaviour {

	public float HealthOfTheEnemy;
	// The damage each of this enemy's hits does to the player.
	public float StaminaOfTheEnemy;
	public bool PlayerWithInRange, TempForStorePlayerInRange;

	void OnTriggerEnter (Collider other) {
		// Only the player's attack hurts: a touch from the player's hierarchy while "PlayerAttacking" is 1.
		PlayerController player = other.transform.root.GetComponent<PlayerController> ();
		if (player != null && PlayerPrefs.GetInt ("PlayerAttacking") == 1) {
			HealthOfTheEnemy -= player.StaminaOfThePlayer;
			// The component goes at the end of the frame, so this frame still sees the health.
			if (HealthOfTheEnemy <= 0)
				Destroy (this);
		}
	}
}

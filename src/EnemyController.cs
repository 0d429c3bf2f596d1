using UnityEngine;

public class EnemyController : MonoBehaviour {

	public float HealthOfTheEnemy;
	// The damage each of this enemy's hits does to the player.
	public float StaminaOfTheEnemy;
	public bool PlayerWithInRange, TempForStorePlayerInRange;

	// Seconds the enemy stands idle between two attacks.
	private const float PauseBetweenAttacks = 0.5f;
	// The attack states PlayerController takes hits from, played in turn.
	private static readonly string[] Attacks = { "Punch1", "Punch2", "Punch3", "Punch4", "Punch5", "Kick1", "Kick2", "Kick3" };

	private Animator EnemyAnimator;
	private int IdleState, NextAttack;
	private float IdleTime;

	void Start () {
		EnemyAnimator = GetComponent<Animator> ();
		// The state the enemy starts in is its idle state, to which each attack returns.
		IdleState = EnemyAnimator.GetCurrentAnimatorStateInfo (0).shortNameHash;
	}

	void Update () {
		if (EnemyAnimator.GetCurrentAnimatorStateInfo (0).shortNameHash != IdleState) {
			IdleTime = 0;
			return;
		}
		IdleTime += Time.deltaTime;
		// Only with the player in range does the enemy attack, after a short pause in its idle state.
		if (PlayerWithInRange && IdleTime >= PauseBetweenAttacks) {
			EnemyAnimator.Play (Attacks [NextAttack]);
			NextAttack = (NextAttack + 1) % Attacks.Length;
		}
	}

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

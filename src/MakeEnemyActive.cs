using UnityEngine;

public class MakeEnemyActive : MonoBehaviour {

	// The enemies this trigger wakes when the player enters it.
	public GameObject[] EnemyObjs;
}

using UnityEngine;

public class GameManagerScript : MonoBehaviour {

	// The level's task markers: a goal script hides the lock and shows the unlock when its task is done.
	public GameObject LockObj, UnLockObj;
	public GameObject LockObj2, UnLockObj2;
	public int NoOfTasksCompleted;
}

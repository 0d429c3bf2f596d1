/*
 * Keeps the most recently awakened instance in a static field, along with its MainButtonsObj
 * reference.
 */
using UnityEngine;

public class StartingCamMove : MonoBehaviour {

	public static StartingCamMove instance;
	public GameObject MainButtonsObj;

	void Awake () {
		instance = this;
	}
}

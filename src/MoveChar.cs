/*
 * Moves the object along its forward axis at Speed units per second, every frame.
 */
using UnityEngine;

public class MoveChar : MonoBehaviour {

	public float Speed;

	void Update () {
		transform.position += transform.forward * Speed * Time.deltaTime;
	}
}

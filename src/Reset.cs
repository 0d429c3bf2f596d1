/*
 * Saves the starting position and rotation in Start, then restores both on any frame the R key is
 * released.
 */
using UnityEngine;

public class Reset : MonoBehaviour 
{
	private Vector3 startPos;
	private Quaternion startRot;

	private void Start() 
	{
		startPos = transform.position;
		startRot = transform.rotation;
	}

	private void Update() 
	{
		if (Input.GetKeyUp(KeyCode.R))
		{
			transform.position = startPos;
			transform.rotation = startRot;
		}
	}
}

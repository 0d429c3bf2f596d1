/*
 * Spins the object about its local x axis by Speed degrees each frame.
 */
using UnityEngine;

public class RotateTyre : MonoBehaviour 
{
    public float Speed;

	private void Start () 
	{
	}
	
	private void Update () 
	{
		transform.Rotate(Speed, 0f, 0f);
	}
}

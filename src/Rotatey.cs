using UnityEngine;

public class Rotatey : MonoBehaviour 
{
    public int Speed;
	
	private void Start () 
	{
	}
	
	// Update is called once per frame
	private void Update () 
	{
		// Speed is in degrees per second about local y, scaled by frame time.
		transform.Rotate(0f, Speed * Time.deltaTime, 0f);
	}
}

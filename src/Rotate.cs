using UnityEngine;

public class Rotate : MonoBehaviour 
{
    public int Speed;
	
	private void Start () 
	{
	}
	
	// Update is called once per frame
	private void Update () 
	{
		// Speed is in degrees per second about local x, independent of frame rate.
		transform.Rotate(Speed * Time.deltaTime, 0f, 0f);
	}
}

using UnityEngine;

public class Kidnap1Sound : MonoBehaviour {

	// Use this for initialization
	void Start () {
        // Plays the sound one second after the object starts.
        Invoke("CallSound", 1.0f);
	}
    void CallSound()
    {
        SoundController.Static.Kidnap1Sound();
    }
	// Update is called once per frame
	void Update () {
	
	}
}

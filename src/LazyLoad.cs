/*
 * Hides GO on Awake and shows it TimeDelay seconds after each enable; disabling cancels a pending
 * show and hides GO again.
 */
using UnityEngine;

public class LazyLoad : MonoBehaviour {
    public float TimeDelay=0.3f;
    public GameObject GO;
	// Use this for initialization
	void Awake () {
        GO.SetActive(false);
	}
	
	void LazyEnable() {
        GO.SetActive(true);
    }
    void OnEnable() {
        Invoke("LazyEnable",TimeDelay);
    }
    void OnDisable()
    {
        CancelInvoke("LazyEnable");
        GO.SetActive(false);
    }
}

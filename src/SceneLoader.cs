/*
 * Provides one public parameterless method per build index, 0 through 4, each loading the scene at
 * that index in Build Settings.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SceneLoader : MonoBehaviour {

	private void Start () {
		
	}
	
	private void Update () {
		
	}

	public void LoadScene0() {
		SceneManager.LoadScene (0);
	}
	public void LoadScene1() {
		SceneManager.LoadScene (1);
	}
	public void LoadScene2() {
		SceneManager.LoadScene (2);
	}
	public void LoadScene3() {
		SceneManager.LoadScene (3);
	}
	public void LoadScene4() {
		SceneManager.LoadScene (4);
	}

}

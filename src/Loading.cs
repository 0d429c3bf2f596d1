using UnityEngine;
using UnityEngine.SceneManagement;

public class Loading : MonoBehaviour {

	// Set by the level select screen before it loads the Loading scene.
	public static string LevelToLoad;

	void Start () {
		SceneManager.LoadScene (LevelToLoad);
	}
}

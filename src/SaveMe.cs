/*
 * Routes button clicks by string: "VideoBtn" requests a rewarded video of type fullhealthresume,
 * "Close" loads LevelFail, and any other string does nothing.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SaveMe : MonoBehaviour {

	private void Start () {
		
	}

	private void Update () {
		
	}

	public void ButtonActions(string ClickedBtn) {
		
		if(ClickedBtn == "VideoBtn") {
			Debug.Log("WatchVideo");
			GirlGameConfigs.mee.showAnyRewardedVideo(GTARewardType.fullhealthresume);

		}

		if(ClickedBtn == "Close") {
			Debug.Log("Close");
			SceneManager.LoadScene("LevelFail");
		}
	}
}

/*
 * A fifteen-level select screen split across two pages. Awake makes sure UnLockedLevels and
 * ClickedLevel exist with a value of at least 1, and opens the first UnLockedLevels buttons by
 * hiding the matching locked placeholders. It shows page 2 once more than ten levels are unlocked.
 * A level button stores its choice in Loading.LevelToLoad and ClickedLevel, then loads the Loading
 * scene after 0.5 s. Next and Prev switch pages through CurrentCount and CheckLocks.
 */
using UnityEngine;
using UnityEngine.UI; 
using System;  
using UnityEngine.SceneManagement; 

public class NewLevelSelection : MonoBehaviour {
 
	/// <summary>
	/// The two arrays are paired by index. The loop in Awake is bounded only by AllLevels.Length,
	/// so LockedLevels must be at least as long.
	/// </summary>
	public GameObject[] AllLevels, LockedLevels;  
	public GameObject UnLockPart1, UnLockPart2,LockPart1, LockPart2;  
	public int CurrentCount = 1; 
	public GameObject NextBtn, PreBtn; 

	void Awake(){ 
		if (PlayerPrefs.GetInt ("MusicBool") == 0) {
			SoundController.Static.gameObject.GetComponent<AudioSource> ().Play ();
		}
		// GetInt returns 0 for a missing key, so this check also seeds a fresh install; any value
		// below 1 is raised to 1, so level 1 is always open.
		if (PlayerPrefs.GetInt ("UnLockedLevels") < 1) {
			PlayerPrefs.SetInt ("UnLockedLevels", 1); 
		}

		if (!PlayerPrefs.HasKey ("UnLockedLevels")) {
			PlayerPrefs.SetInt ("UnLockedLevels", 1); 
		} 

		if (!PlayerPrefs.HasKey ("ClickedLevel")) {
			PlayerPrefs.SetInt ("ClickedLevel", 1); 
		} 

 
		
		// Shows the first UnLockedLevels buttons as open, at most all of them: 16 means all fifteen
		// cleared.
		for (var i = 0; i < PlayerPrefs.GetInt ("UnLockedLevels") && i < AllLevels.Length; i++) {
			AllLevels [i].gameObject.SetActive (true); 
			LockedLevels [i].gameObject.SetActive (false); 
		}

		// Page choice: 10 or fewer unlocked opens page 1, 11 or more opens page 2. For example, 12
		// unlocked opens page 2.
		if (PlayerPrefs.GetInt ("UnLockedLevels") <= 10) {
			CurrentCount = 1; 
		}
		if (PlayerPrefs.GetInt ("UnLockedLevels") > 10) {
			CurrentCount = 2;
		}
		CheckLocks ();
	} 

	void Start () {
	}

	void Update () {
	}

      public void ButtonActions(String ClickedBtn )
	{
		if (ClickedBtn == "Back") {
			SoundController.Static.PlayClickSound();
			Invoke ("BackBtnAction", 0.5f);
		}

		// LevelToLoad and ClickedLevel are set in the same click, so both are in place before
		// LoadnextLevel runs 0.5 s later. Every level button from 1 to 15 follows this pattern.
		if (ClickedBtn == "1") {
			SoundController.Static.LevelSelBtn();
			Invoke ("LoadnextLevel", 0.5f); 
			Loading.LevelToLoad = "Level1";
			PlayerPrefs.SetInt ("ClickedLevel", 1);
			Debug.Log ("1");
		}

		if (ClickedBtn == "2") {
			SoundController.Static.LevelSelBtn();
			Invoke ("LoadnextLevel", 0.5f);
			Loading.LevelToLoad = "Level2"; 
			PlayerPrefs.SetInt ("ClickedLevel", 2);
			Debug.Log ("2");
		}

		if (ClickedBtn == "3") {
			SoundController.Static.LevelSelBtn();
			Invoke ("LoadnextLevel", 0.5f); 
			Loading.LevelToLoad = "Level3"; 
			PlayerPrefs.SetInt ("ClickedLevel", 3);
			Debug.Log ("3");
		}

		if (ClickedBtn == "4") {
			SoundController.Static.LevelSelBtn();
			Invoke ("LoadnextLevel", 0.5f); 
			Loading.LevelToLoad = "Level4"; 
			PlayerPrefs.SetInt ("ClickedLevel", 4);
			Debug.Log ("4");
		}

		if (ClickedBtn == "5") {
			SoundController.Static.LevelSelBtn();
			Invoke ("LoadnextLevel", 0.5f); 
			Loading.LevelToLoad = "Level5"; 
			PlayerPrefs.SetInt ("ClickedLevel", 5);
			Debug.Log ("5");
		}

		if (ClickedBtn == "6") {
			SoundController.Static.LevelSelBtn();
			Invoke ("LoadnextLevel", 0.5f);
			Loading.LevelToLoad = "Level6"; 
			PlayerPrefs.SetInt ("ClickedLevel", 6);
			Debug.Log ("6");
		}

		if (ClickedBtn == "7") {
			SoundController.Static.LevelSelBtn();
			Invoke ("LoadnextLevel", 0.5f); 
			Loading.LevelToLoad = "Level7"; 
			PlayerPrefs.SetInt ("ClickedLevel", 7);
			Debug.Log ("7");
		}

		if (ClickedBtn == "8") {
			SoundController.Static.LevelSelBtn();
			Invoke ("LoadnextLevel", 0.5f); 
			Loading.LevelToLoad = "Level8"; 
			PlayerPrefs.SetInt ("ClickedLevel", 8);
			Debug.Log ("8");
		}

		if (ClickedBtn == "9") {
			SoundController.Static.LevelSelBtn();
			Invoke ("LoadnextLevel", 0.5f); 
			Loading.LevelToLoad = "Level9"; 
			PlayerPrefs.SetInt ("ClickedLevel", 9);
			Debug.Log ("9");
		}

		if (ClickedBtn == "10") {
			SoundController.Static.LevelSelBtn();
			Invoke ("LoadnextLevel", 0.5f); 
			Loading.LevelToLoad = "Level10"; 
			PlayerPrefs.SetInt ("ClickedLevel", 10);
			Debug.Log ("10");
		}

		if (ClickedBtn == "11") {
			SoundController.Static.LevelSelBtn();
			Invoke ("LoadnextLevel", 0.5f); 
			Loading.LevelToLoad = "Level11"; 
			PlayerPrefs.SetInt ("ClickedLevel", 11);
			Debug.Log ("11");
		}

		if (ClickedBtn == "12") {
			SoundController.Static.LevelSelBtn();
			Invoke ("LoadnextLevel", 0.5f); 
			Loading.LevelToLoad = "Level12"; 
			PlayerPrefs.SetInt ("ClickedLevel", 12);
			Debug.Log ("12");
		}

		if (ClickedBtn == "13") {
			SoundController.Static.LevelSelBtn(); 
			Invoke ("LoadnextLevel", 0.5f); 
			Loading.LevelToLoad = "Level13"; 
			PlayerPrefs.SetInt ("ClickedLevel", 13);
			Debug.Log ("13");
		}

		if (ClickedBtn == "14") {
			SoundController.Static.LevelSelBtn();
			Invoke ("LoadnextLevel", 0.5f); 
			Loading.LevelToLoad = "Level14"; 
			PlayerPrefs.SetInt ("ClickedLevel", 14);
			Debug.Log ("14");
		}

		if (ClickedBtn == "15") {
			SoundController.Static.LevelSelBtn();
			Invoke ("LoadnextLevel", 0.5f); 
			Loading.LevelToLoad = "Level15"; 
			PlayerPrefs.SetInt ("ClickedLevel", 15);
			Debug.Log ("15");
		}

		// There are only two pages, so Next and Prev set the page directly rather than stepping
		// it.
		if (ClickedBtn == "Next") {
			SoundController.Static.PlayClickSound();
			CurrentCount = 2;
			CheckLocks ();
		}
		if (ClickedBtn == "Prev") {
			SoundController.Static.PlayClickSound();
			CurrentCount = 1;
			CheckLocks ();
		}
		// Only requests a rewarded video from GirlGameConfigs.mee when that object exists; no
		// coins are added here.
		if (ClickedBtn == "Free500") {
            //步骤2：当需要展示广告时，直接调用
            if (GirlGameConfigs.mee)
            {
                GirlGameConfigs.mee.showAnyRewardedVideo(GTARewardType.videoRewardCoins);
            }
            SoundController.Static.PlayClickSound();
		}
		if (ClickedBtn == "UAL") {
			SoundController.Static.PlayClickSound();
		}

	}

	/// <summary>
	/// Shows the current page's unlocked and locked groups together and hides the other page's
	/// groups. Prev is hidden on page 1 and Next on page 2. A CurrentCount other than 1 or 2
	/// changes nothing.
	/// </summary>
	void CheckLocks(){
		if (CurrentCount == 1) {
			UnLockPart1.gameObject.SetActive (true); 
			UnLockPart2.gameObject.SetActive (false); 
			LockPart1.gameObject.SetActive (true); 
			LockPart2.gameObject.SetActive (false); 
			PreBtn.SetActive (false);
			NextBtn.SetActive (true);
		}
		if (CurrentCount == 2) {
			UnLockPart1.gameObject.SetActive (false); 
			UnLockPart2.gameObject.SetActive (true); 
			LockPart1.gameObject.SetActive (false); 
			LockPart2.gameObject.SetActive (true);
			PreBtn.SetActive (true);
			NextBtn.SetActive (false);
		}
	}

	/// <summary>
	/// Back returns to the character-select scene.
	/// </summary>
	void BackBtnAction(){
		SceneManager.LoadScene ("CharSel");
	}

	void LoadnextLevel(){
		SceneManager.LoadScene ("Loading"); 
	} 
}

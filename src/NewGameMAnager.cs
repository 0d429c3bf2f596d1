/*
 * Runs a level's enemies one at a time. When an enemy's EnemyController health reaches 0 or below,
 * its health bar is hidden and the next enemy and bar are turned on; after the last enemy, the
 * level-complete scene is scheduled 2.5 s later. The IsLevel1 to IsLevel3 flags choose a chain of
 * one, two or three enemies. TotalEnemiesDead counts kills and also selects which bar Update
 * redraws, and TempHealth holds the starting health of the current enemy. The pause and resume
 * buttons freeze and restart play through Time.timeScale.
 */
using UnityEngine;
using UnityEngine.SceneManagement;  
using UnityEngine.UI; 

public class NewGameMAnager : MonoBehaviour {

	public bool IsLevel1, IsLevel2, IsLevel3, IsLevel4, IsLevel5, IsLevel6, IsLevel7, IsLevel8, IsLevel9,
	IsLevel10, IsLevel11, IsLevel12, IsLevel13, IsLevel14, IsLevel15;
	public GameObject[] AllEnemies;
	public GameObject[] AllEnemyHealths;
	public int TotalEnemiesDead;
	public int TotalTarget; 
	/// <summary>
	/// One-shot latches, one per enemy slot. Update sees the zero health on every later frame, and
	/// each latch makes that enemy's death count only once.
	/// </summary>
	public bool TempBool1, TempBool2, TempBool3, TempBool4;
	
	public float TempHealth; 
	public Text NoofPeopleDeadText;

	public GameObject PauseOBj; 
	// Use this for initialization
	void Start () {

		TotalEnemiesDead = 0; 

		TempBool1 = true; TempBool2 = true; TempBool3 = true; TempBool4 = true; 

		// The current enemy's starting health, used as the bar's full value. AllEnemies must hold
		// at least one enemy here.
		TempHealth = AllEnemies[0].gameObject.GetComponent<EnemyController> ().HealthOfTheEnemy; 

	}
	
	// Update is called once per frame
	void Update () {
		NoofPeopleDeadText.text = TotalEnemiesDead.ToString (); 

		if(IsLevel1){

			// A missing EnemyController compares as false in Unity, so that enemy's death check is
			// skipped.
			if (AllEnemies [0].gameObject.GetComponent<EnemyController> ()) {
				if (AllEnemies [0].gameObject.GetComponent<EnemyController> ().HealthOfTheEnemy <= 0 && TempBool1) {
					TotalEnemiesDead ++;
 
					AllEnemyHealths [0].gameObject.SetActive (false); 
					Invoke ("CallLevelComplete", 2.5f); 
					TempBool1 = false; 
				}
			}

			if (TotalEnemiesDead == 0 && AllEnemyHealths [0].gameObject) {
				// Fill = health ÷ TempHealth × (100 − JianBan) × 0.01. At 60 of 100 health the bar
				// reads 0.6 when JianBan is 0 and 0.3 when JianBan is 50, so with JianBan at 50 a
				// full-health enemy shows a half bar.
				float TempMulpFact = AllEnemies [0].gameObject.GetComponent<EnemyController> ().HealthOfTheEnemy / TempHealth * (100-PlayerPrefs.GetInt("JianBan"));
				AllEnemyHealths [0].gameObject.GetComponent<Image> ().fillAmount = TempMulpFact * 0.01f;
			}
		}

		if(IsLevel2){
			if (AllEnemies [0].gameObject.GetComponent<EnemyController> ()) {
				if (AllEnemies [0].gameObject.GetComponent<EnemyController> ().HealthOfTheEnemy <= 0  && TempBool1) {
					TotalEnemiesDead ++;

					AllEnemyHealths [0].gameObject.SetActive (false); 
					AllEnemies [1].gameObject.SetActive (true); 
					AllEnemyHealths [1].gameObject.SetActive (true);
					// TempHealth is read again from the enemy just turned on, so that enemy's bar
					// starts from its own full health.
					TempHealth =  AllEnemies [1].gameObject.GetComponent<EnemyController> ().HealthOfTheEnemy; 
					TempBool1 = false; 
				}
			}

			if (AllEnemies [1].gameObject.GetComponent<EnemyController> ()) {
				if (AllEnemies [1].gameObject.GetComponent<EnemyController> ().HealthOfTheEnemy <= 0 && TempBool2) {
					TotalEnemiesDead ++;

					AllEnemyHealths [1].gameObject.SetActive (false); 
					Invoke ("CallLevelComplete", 2.5f); 
					TempBool2 = false; 
				}
			}

			if (TotalEnemiesDead == 0 && AllEnemyHealths [0].gameObject) {
				float TempMulpFact = AllEnemies [0].gameObject.GetComponent<EnemyController> ().HealthOfTheEnemy / TempHealth* (100-PlayerPrefs.GetInt("JianBan"));
				AllEnemyHealths [0].gameObject.GetComponent<Image> ().fillAmount = TempMulpFact * 0.01f;
			}
			// TotalEnemiesDead chooses the bar: after one kill, only the second enemy's bar is
			// redrawn.
			if (TotalEnemiesDead == 1 && AllEnemyHealths [1].gameObject) {
				float TempMulpFact = AllEnemies [1].gameObject.GetComponent<EnemyController> ().HealthOfTheEnemy / TempHealth* (100-PlayerPrefs.GetInt("JianBan"));
				AllEnemyHealths [1].gameObject.GetComponent<Image> ().fillAmount = TempMulpFact * 0.01f;
			}
		}


		if(IsLevel3){
			//1
			if (AllEnemies [0].gameObject.GetComponent<EnemyController> ()) {
				if (AllEnemies [0].gameObject.GetComponent<EnemyController> ().HealthOfTheEnemy <= 0  && TempBool1) {
					TotalEnemiesDead ++;

					AllEnemyHealths [0].gameObject.SetActive (false); 
					AllEnemies [1].gameObject.SetActive (true); 
					AllEnemyHealths [1].gameObject.SetActive (true);
					TempHealth =  AllEnemies [1].gameObject.GetComponent<EnemyController> ().HealthOfTheEnemy; 
					TempBool1 = false; 
				}
			}
			//2
			if (AllEnemies [1].gameObject.GetComponent<EnemyController> ()) {
				if (AllEnemies [1].gameObject.GetComponent<EnemyController> ().HealthOfTheEnemy <= 0 && TempBool2) {
					TotalEnemiesDead ++;

					AllEnemyHealths [1].gameObject.SetActive (false); 
					AllEnemies [2].gameObject.SetActive (true); 
					AllEnemyHealths [2].gameObject.SetActive (true);
					TempHealth =  AllEnemies [2].gameObject.GetComponent<EnemyController> ().HealthOfTheEnemy; 
					TempBool2 = false; 
				}
			}
			//3
			if (AllEnemies [2].gameObject.GetComponent<EnemyController> ()) {
				if (AllEnemies [2].gameObject.GetComponent<EnemyController> ().HealthOfTheEnemy <= 0 && TempBool3) {
					TotalEnemiesDead ++;

					AllEnemyHealths [2].gameObject.SetActive (false); 
					Invoke ("CallLevelComplete", 2.5f); 
					TempBool3 = false; 
				}
			}

			if (TotalEnemiesDead == 0 && AllEnemyHealths [0].gameObject) {
				float TempMulpFact = AllEnemies [0].gameObject.GetComponent<EnemyController> ().HealthOfTheEnemy / TempHealth* (100-PlayerPrefs.GetInt("JianBan"));
				AllEnemyHealths [0].gameObject.GetComponent<Image> ().fillAmount = TempMulpFact * 0.01f;
			}
			if (TotalEnemiesDead == 1 && AllEnemyHealths [1].gameObject) {
				float TempMulpFact = AllEnemies [1].gameObject.GetComponent<EnemyController> ().HealthOfTheEnemy / TempHealth* (100-PlayerPrefs.GetInt("JianBan"));
				AllEnemyHealths [1].gameObject.GetComponent<Image> ().fillAmount = TempMulpFact * 0.01f;
			}
			if (TotalEnemiesDead == 2 && AllEnemyHealths [2].gameObject) {
				float TempMulpFact = AllEnemies [2].gameObject.GetComponent<EnemyController> ().HealthOfTheEnemy / TempHealth* (100-PlayerPrefs.GetInt("JianBan"));
				AllEnemyHealths [2].gameObject.GetComponent<Image> ().fillAmount = TempMulpFact * 0.01f;
			}
		}
		
	}




	/// <summary>
	/// Calls the Android bridge with "chaping", loads LevelComplete and resets SkipBool to 0; the
	/// character-select screen sets it to 1.
	/// </summary>
	void CallLevelComplete(){
        Debug.Log ("��Ϸ����222!!!!!!!!!!");
        CallAndroidUtil.GetInstance.CallAndroid("chaping" ); 
        SceneManager.LoadScene ("LevelComplete");
		PlayerPrefs.SetInt ("SkipBool", 0);
	}


	/// <summary>
	/// Adds 1,000 to TotalScore, the same coin key the character-select screen spends.
	/// </summary>
	public void AddCoinLS(){
		PlayerPrefs.SetInt ("TotalScore", PlayerPrefs.GetInt ("TotalScore") + 1000);
	}

    public void ButtonActions(string ClickedBtn)
    {
        if (ClickedBtn == "Pause")
        {
            PauseOBj.gameObject.SetActive(true);
            // timeScale 0 freezes Update-driven motion and pending Invoke timers until Resume
            // sets it back.
            Time.timeScale = 0;
            CallAndroidUtil.GetInstance.CallAndroid("chaping" );
        }
        // The pause panel's Resume button, and the OK of PlayerController's pop-ups.
        if (ClickedBtn == "Resume")
        {
            PauseOBj.gameObject.SetActive(false);
            Time.timeScale = 1;
        }
    }

}

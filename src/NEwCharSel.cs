/*
 * A five-character select screen: Next and Prev step through the characters, a carousel turns to
 * the current one, and characters are bought with coins kept in PlayerPrefs. CountForCharsel (1 to
 * 5) is the shared state. ButtonActions changes it, and every frame Update calls RotateChar and
 * rebuilds the Select/Purchase buttons and price label from the "PlayerNBuyed" flags. Start seeds
 * any missing PlayerPrefs keys, with character 1 owned and 2 to 5 not. Select saves the chosen
 * index and a "JianBan" value, then returns to the menu scene after a short delay.
 */
using UnityEngine;
using UnityEngine.UI; 
using System; 
using UnityEngine.SceneManagement; 

public class NEwCharSel : MonoBehaviour {

	  
	/// <summary>
	/// Update shows this button whenever the current character (2 to 5) is unbought. Start hides
	/// it, and so do a purchase and allunlock once characters 2 to 5 are all owned.
	/// </summary>
	public GameObject jiesuobtn;
	public GameObject RotaingObj; 
	/// <summary>
	/// Index of the shown character, kept between 1 and 5 by the Next/Prev handling in
	/// ButtonActions; Update, RotateChar and the Select and Purchase handling all read it.
	/// </summary>
	public int CountForCharsel; 
	public GameObject Player1Obj,Player2Obj,Player3Obj,Player4Obj,Player5Obj; 
	public Text TotalCoins; 
	public GameObject NextBtn, PrevBtn;
	public GameObject SelectBtn,Backbtn,PurchaseBtn; 
	public Text PlayerAvaiText,jiesuoText; 
       void Awake()
       {
           // A MusicBool of 0 means music is on, so the shared SoundController's AudioSource
           // starts playing.
           if (PlayerPrefs.GetInt("MusicBool") == 0)//音乐开关
           {
               SoundController.Static.gameObject.GetComponent<AudioSource>().Play();
           }

           if (PlayerPrefs.GetInt("Player5Buyed") == 1 && PlayerPrefs.GetInt("Player4Buyed") == 1 &&
               PlayerPrefs.GetInt("Player3Buyed") ==1 && PlayerPrefs.GetInt("Player2Buyed") == 1 ){
                   jiesuobtn.gameObject.SetActive(false);
               }
       }
	// Use this for initialization
	void Start () {
 
        // Every visit starts at character 1, and RotateChar sets the Next/Prev buttons right away.
        jiesuobtn.gameObject.SetActive(false); CountForCharsel = 1; RotateChar();

		// Keys are written only when absent, so saved coins and purchases survive later visits;
		// only character 1 is owned by default.
		if (!PlayerPrefs.HasKey ("TotalScore")) {
			PlayerPrefs.SetInt ("TotalScore", 0);
		}
		if (!PlayerPrefs.HasKey ("Player1Buyed")) {
			PlayerPrefs.SetInt ("Player1Buyed", 1);
		}
		if (!PlayerPrefs.HasKey ("Player2Buyed")) {
			PlayerPrefs.SetInt ("Player2Buyed", 0);
		}
		if (!PlayerPrefs.HasKey ("Player3Buyed")) {
			PlayerPrefs.SetInt ("Player3Buyed", 0);
		}
		if (!PlayerPrefs.HasKey ("Player4Buyed")) {
			PlayerPrefs.SetInt ("Player4Buyed", 0);
		}
		if (!PlayerPrefs.HasKey ("Player5Buyed")) {
			PlayerPrefs.SetInt ("Player5Buyed", 0);
		}
	}
	
	// Update is called once per frame
	void Update () {

        
     
		// The coin count is redrawn every frame, so purchases and rewards show up without any
		// extra call.
		TotalCoins.text = PlayerPrefs.GetInt ("TotalScore").ToString ();
		RotateChar (); 

		// Character 1 has only an owned branch because Start seeds its flag to 1, so it never
		// shows a price.
		if (CountForCharsel == 1 && PlayerPrefs.GetInt ("Player1Buyed") == 1) { //1
			SelectBtn.gameObject.SetActive (true); 
			PurchaseBtn.gameObject.SetActive (false); 
			PlayerAvaiText.text = "已购买"; 
		}

		if (CountForCharsel == 2) {//2
			if (PlayerPrefs.GetInt ("Player2Buyed") == 1) {
				SelectBtn.gameObject.SetActive (true); 
				PurchaseBtn.gameObject.SetActive (false); 
				PlayerAvaiText.text = "已购买"; 
			}
			// An unbought character swaps Select for Purchase and shows the 10,000 price, which
			// matches the amount ButtonActions subtracts. A flag value other than 0 or 1 matches
			// neither branch, so the buttons keep their previous state.
			if (PlayerPrefs.GetInt ("Player2Buyed") == 0) {
                jiesuobtn.gameObject.SetActive (true); 

				SelectBtn.gameObject.SetActive (false); 
				PurchaseBtn.gameObject.SetActive (true); 
				PlayerAvaiText.text = "10,000"; 
			}
		}
		if (CountForCharsel == 3) {//3
			if (PlayerPrefs.GetInt ("Player3Buyed") == 1) {
				SelectBtn.gameObject.SetActive (true); 
				PurchaseBtn.gameObject.SetActive (false); 
				PlayerAvaiText.text = "已购买"; 
			}
			if (PlayerPrefs.GetInt ("Player3Buyed") == 0) {
                jiesuobtn.gameObject.SetActive (true); 

				SelectBtn.gameObject.SetActive (false); 
				PurchaseBtn.gameObject.SetActive (true); 
				PlayerAvaiText.text = "10,000"; 
			}
		}
		if (CountForCharsel == 4) {//4
			if (PlayerPrefs.GetInt ("Player4Buyed") == 1) {
				SelectBtn.gameObject.SetActive (true); 
				PurchaseBtn.gameObject.SetActive (false); 
				PlayerAvaiText.text = "已购买"; 
			}
			if (PlayerPrefs.GetInt ("Player4Buyed") == 0) {
                jiesuobtn.gameObject.SetActive (true); 

				SelectBtn.gameObject.SetActive (false); 
				PurchaseBtn.gameObject.SetActive (true); 
				PlayerAvaiText.text = "10,000"; 
			}
		}
		if (CountForCharsel == 5) {//5
			if (PlayerPrefs.GetInt ("Player5Buyed") == 1) {
				SelectBtn.gameObject.SetActive (true); 
				PurchaseBtn.gameObject.SetActive (false); 
				PlayerAvaiText.text = "已购买"; 
			}
			if (PlayerPrefs.GetInt ("Player5Buyed") == 0) {
                jiesuobtn.gameObject.SetActive (true); 

				SelectBtn.gameObject.SetActive (false); 
				PurchaseBtn.gameObject.SetActive (true); 
				PlayerAvaiText.text = "10,000"; 
			}
		}
	}



	/// <summary>
	/// The first half shows or hides the arrows: Prev is hidden only at index 1 and Next only at
	/// index 5. The second half turns RotaingObj toward a Y angle of (index − 1) × 72, giving five
	/// stops spaced evenly round a full circle. RotateTowards moves at most 100 degrees per second,
	/// so going from index 1 to 2 (72°) takes about 0.72 s. At 60 fps that is about 1.7° per frame,
	/// and Update calls this every frame until the angle is reached.
	/// </summary>
	void RotateChar (){

		if (CountForCharsel == 1) {
			NextBtn.gameObject.SetActive (true);
			PrevBtn.gameObject.SetActive (false);
		}
		if (CountForCharsel > 1) {
			PrevBtn.gameObject.SetActive (true);

		}

		if (CountForCharsel == 5) {
			NextBtn.gameObject.SetActive (false);
			PrevBtn.gameObject.SetActive (true);
		}

		if (CountForCharsel < 5) {
			NextBtn.gameObject.SetActive (true);

		}
		 

		if (CountForCharsel == 1) {
			Quaternion Target = Quaternion.Euler (0, 0, 0);
			RotaingObj.transform.rotation = Quaternion.RotateTowards (RotaingObj.transform.rotation, Target, Time.deltaTime * 100); 
		}
		if (CountForCharsel == 2) {
			Quaternion Target = Quaternion.Euler (0, 72, 0);
			RotaingObj.transform.rotation = Quaternion.RotateTowards (RotaingObj.transform.rotation, Target, Time.deltaTime * 100); 
		}
		if (CountForCharsel == 3) {
			Quaternion Target = Quaternion.Euler (0, 144, 0);
			RotaingObj.transform.rotation = Quaternion.RotateTowards (RotaingObj.transform.rotation, Target, Time.deltaTime * 100); 
		}
		if (CountForCharsel == 4) {
			Quaternion Target = Quaternion.Euler (0, 216, 0);
			RotaingObj.transform.rotation = Quaternion.RotateTowards (RotaingObj.transform.rotation, Target, Time.deltaTime * 100); 
		}
		if (CountForCharsel == 5) {
			Quaternion Target = Quaternion.Euler (0, 288, 0);
			RotaingObj.transform.rotation = Quaternion.RotateTowards (RotaingObj.transform.rotation, Target, Time.deltaTime * 100); 
		}
	}




	/// <summary>
	/// Loads the menu scene, then calls the Android bridge with "chaping". Both Back and Select
	/// invoke this method.
	/// </summary>
	void BackBtnAction(){
		SceneManager.LoadScene ("MenuNew"); CallAndroidUtil.GetInstance.CallAndroid("chaping" );
	}



	void SelectBtnAction(){
		SceneManager.LoadScene ("LevelSelection");
        CallAndroidUtil.GetInstance.CallAndroid("chaping" );
	}

    public void jiesuo()
    {
    }

	/// <summary>
	/// Called from UI buttons with a command string. The checks are separate ifs, but the strings
	/// differ, so at most one branch runs per click.
	/// </summary>
	public void ButtonActions(String ClickedBtn )
	{
		if (ClickedBtn == "Next") {
           
			SoundController.Static.CharAppear();
            CallAndroidUtil.GetInstance.CallAndroid("chaping" );
			// The upper limit of 5 matches the five carousel stops in RotateChar, and the lower
			// limit below keeps the index at 1 or above.
			if (CountForCharsel < 5) {
				CountForCharsel = CountForCharsel + 1;

			}
		}
		if (ClickedBtn == "Prev") {
			SoundController.Static.CharDisppear();
            CallAndroidUtil.GetInstance.CallAndroid("chaping" );
			if (CountForCharsel > 1) {
				CountForCharsel = CountForCharsel- 1; 
			}
		}

		// Only requests a rewarded video from GirlGameConfigs.mee when that object exists;
		// TotalScore is not changed here.
		if (ClickedBtn == "Free500") {
            //步骤2：当需要展示广告时，直接调用
            if (GirlGameConfigs.mee)
            {
                GirlGameConfigs.mee.showAnyRewardedVideo(GTARewardType.videoRewardCoins);
            }
			SoundController.Static.CharAppear();
		}
		if (ClickedBtn == "UAC") {
			SoundController.Static.CharAppear();
		}
		if (ClickedBtn == "Back") {
            // The scene load is delayed by 0.5 s, so the click sound starts before the menu
            // replaces this scene.
            Invoke("BackBtnAction", 0.5f);
			SoundController.Static.PlayClickSound();
		}
		// Saves the choice: SkipBool becomes 1 and SelectedChar becomes the index. JianBan is 50
		// for any character after the first and 0 for character 1. NewGameMAnager subtracts
		// JianBan from 100 when it scales enemy health bars.
		if (ClickedBtn == "Select") {
			 
            Invoke("BackBtnAction", 0.2f);   

			PlayerPrefs.SetInt ("SkipBool", 1);

			PlayerPrefs.SetInt ("SelectedChar", CountForCharsel);

			if (CountForCharsel > 1) {
				PlayerPrefs.SetInt ("JianBan",50);
			} else {
				PlayerPrefs.SetInt ("JianBan",0);
			}

			SoundController.Static.PlayClickSound();
		}
		if (ClickedBtn == "Purchase") {
			SoundController.Static.PlayClickSound();

			Debug.Log ("Buyy");
			// Each character has two checks, and their order matters. The success branch sets the
			// flag to 1 before the shortfall check re-reads it, so a purchase never also triggers
			// "NobuyGame". For example, with 12,000 coins character 2 becomes owned with 2,000
			// left, and the second check fails on the flag even though the coins are now below
			// 10,000.
			if (CountForCharsel == 2 &&
			    PlayerPrefs.GetInt ("Player2Buyed") == 0 &&
			    PlayerPrefs.GetInt ("TotalScore") >= 10000) {
                PlayerPrefs.SetInt ("Player2Buyed", 1);
				PlayerPrefs.SetInt ("TotalScore", PlayerPrefs.GetInt ("TotalScore") - 10000);
                CallAndroidUtil.GetInstance.CallAndroid("chaping" );
			}
			if (CountForCharsel == 2 &&
			    PlayerPrefs.GetInt ("Player2Buyed") == 0 &&
			    PlayerPrefs.GetInt ("TotalScore") < 10000) {
				Debug.Log ("金币不够解锁2人物");
				CallAndroidUtil.GetInstance.CallAndroid("NobuyGame" );
			}


			if (CountForCharsel == 3 &&
			    PlayerPrefs.GetInt ("Player3Buyed") == 0 &&
			    PlayerPrefs.GetInt ("TotalScore") >= 10000) { 
                PlayerPrefs.SetInt ("Player3Buyed", 1);
				PlayerPrefs.SetInt ("TotalScore", PlayerPrefs.GetInt ("TotalScore") - 10000);
                CallAndroidUtil.GetInstance.CallAndroid("chaping" );
			}
			if (CountForCharsel == 3 &&
			    PlayerPrefs.GetInt ("Player3Buyed") == 0 &&
			    PlayerPrefs.GetInt ("TotalScore") < 10000) {
				Debug.Log ("金币不够解锁3人物");
				CallAndroidUtil.GetInstance.CallAndroid("NobuyGame" );
			}


			if (CountForCharsel == 4 &&
			    PlayerPrefs.GetInt ("Player4Buyed") == 0 &&
			    PlayerPrefs.GetInt ("TotalScore") >= 10000) {
                PlayerPrefs.SetInt ("Player4Buyed", 1);
				PlayerPrefs.SetInt ("TotalScore", PlayerPrefs.GetInt ("TotalScore") - 10000);
                CallAndroidUtil.GetInstance.CallAndroid("chaping" );
			}
			if (CountForCharsel == 4 &&
			    PlayerPrefs.GetInt ("Player4Buyed") == 0 &&
			    PlayerPrefs.GetInt ("TotalScore") < 10000) {
				Debug.Log ("金币不够解锁4人物");
				CallAndroidUtil.GetInstance.CallAndroid("NobuyGame" );
			}


			if (CountForCharsel == 5 &&
			    PlayerPrefs.GetInt ("Player5Buyed") == 0 &&
			    PlayerPrefs.GetInt ("TotalScore") >= 10000) {
                PlayerPrefs.SetInt ("Player5Buyed", 1);
				PlayerPrefs.SetInt ("TotalScore", PlayerPrefs.GetInt ("TotalScore") - 10000);
                CallAndroidUtil.GetInstance.CallAndroid("chaping" );
			}
			if (CountForCharsel == 5 &&
			    PlayerPrefs.GetInt ("Player5Buyed") == 0 &&
			    PlayerPrefs.GetInt ("TotalScore") < 10000) {
				Debug.Log ("金币不够解锁5人物");
				CallAndroidUtil.GetInstance.CallAndroid("NobuyGame");
			}



			// This runs after any purchase attempt and hides the all-unlock button once characters
			// 2 to 5 are owned; Update only re-shows it for an unbought character, so it stays
			// hidden.
			if (PlayerPrefs.GetInt ("Player2Buyed") == 1 && PlayerPrefs.GetInt ("Player5Buyed") == 1 &&
				PlayerPrefs.GetInt ("Player4Buyed") == 1 &&
				PlayerPrefs.GetInt ("Player3Buyed") == 1 
				) {
				jiesuobtn.gameObject.SetActive(false);
			}

		}
	}


    /// <summary>
    /// When any of characters 2 to 5 is unowned, marks all four as owned without charging coins and
    /// hides the all-unlock button.
    /// </summary>
    public void allunlock()
    {
        if (PlayerPrefs.GetInt("Player2Buyed") == 0 || PlayerPrefs.GetInt("Player3Buyed") == 0   || 
            PlayerPrefs.GetInt("Player4Buyed") == 0  || PlayerPrefs.GetInt("Player5Buyed") == 0  )
        {
            PlayerPrefs.SetInt("Player2Buyed", 1);
            PlayerPrefs.SetInt("Player3Buyed", 1);
            PlayerPrefs.SetInt("Player4Buyed", 1);
            PlayerPrefs.SetInt("Player5Buyed", 1);
            jiesuobtn.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Each of these three methods marks one character as owned without touching coins or the
    /// all-unlock button; Update shows the change on the next frame.
    /// </summary>
    public void unlockgreen() { if (PlayerPrefs.GetInt("Player3Buyed") == 0) { PlayerPrefs.SetInt("Player3Buyed", 1); } }
    public void unlockblack() { if (PlayerPrefs.GetInt("Player4Buyed") == 0) { PlayerPrefs.SetInt("Player4Buyed", 1); }
     
    }
    public void unlockpurple() { if (PlayerPrefs.GetInt("Player5Buyed") == 0) { PlayerPrefs.SetInt("Player5Buyed", 1); }
     
    }

}

/*
 * Runs the level-complete screen once, on Start. If the played level was the newest one, it
 * advances the saved unlock count and picks a cash award by tier; otherwise it pays a fixed replay
 * award. A random breakdown fills the enemies, damage and swag texts, and the award is added to
 * the saved TotalScore and shown. Timed Invoke calls and the PlayAnim coroutine then reveal three
 * stars with sounds, slide the buttons in and may show a level-up badge. The Next button and the
 * Escape key make the same scene choice from the unlock count saved in Start.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

public class LevelCompleteScript : MonoBehaviour 
{

    public Text TotalCash;
    public Text LevelCash;
    public Text EnemiesText;
    public Text PropertyDamageText;
    public Text SwagText;

    public GameObject LevelComBg;
    public GameObject Star1;
    public GameObject Star2;
    public GameObject Star3;
    public GameObject NextBtn;
    public GameObject HomeBtn;
    public GameObject MoreGamesBtn;
    public GameObject ShareBtn;

    public GameObject particle1;
    public GameObject particle2;
    public GameObject particle3;

    public GameObject WellDoneObj;
    public GameObject LevelCompleteObj;

    public int RandomNum;
    public GameObject LevelUpObj;
    // Use this for initialization

    void Start()
    {
        // Integer Random.Range excludes its upper bound, giving 0, 1 or 2. The value only picks
        // which breakdown texts are shown; the level cash is fixed per tier.
        RandomNum = UnityEngine.Random.Range(0, 3);
        Debug.Log(RandomNum);
        PlayerPrefs.SetInt("CanShowPause", 1);
        StartCoroutine("PlayAnim");
        // The > 0 check must run before the == 0 block. That block sets IsIntroDone to 1, so in
        // the reverse order a first completion would pass both checks and show the normal panel
        // instead of the well-done one.
        if (PlayerPrefs.GetInt("IsIntroDone") > 0)
        {
            WellDoneObj.gameObject.SetActive(false);
            LevelCompleteObj.gameObject.SetActive(true);
        }
        if (PlayerPrefs.GetInt("IsIntroDone") == 0)
        {
            PlayerPrefs.SetInt("IsIntroDone", 1);
            LevelCompleteObj.gameObject.SetActive(false);
            WellDoneObj.gameObject.SetActive(true);

        }
        // The star sounds at 0.2, 0.5 and 0.8 s and the final sound at 1.22 s run alongside
        // PlayAnim, which shows the stars at 0.2, 0.4 and 0.6 s.
        Invoke("CallStar1", 0.2f);
        Invoke("CallStar2", 0.5f);
        Invoke("CallStar3", 0.8f);
        Invoke("CallFinalLC", 1.22f);
        //Mid Score Holder
        // 26, one past the last level, stands for all 25 cleared, so a replay of level 25 no longer
        // matches below.
        if (PlayerPrefs.GetInt("UnLockedLevels") >= 26)
        {
            PlayerPrefs.SetInt("UnLockedLevels", 26);
        }

        // Only a first clear of the newest level pays the tier award and unlocks the next one; any
        // replay takes the else branch and pays 1500. Example: UnLockedLevels 5 with ClickedLevel
        // 5 becomes 6, so tier one pays 7000.
        if (PlayerPrefs.GetInt("ClickedLevel") == PlayerPrefs.GetInt("UnLockedLevels"))
        {
            PlayerPrefs.SetInt("UnLockedLevels", PlayerPrefs.GetInt("UnLockedLevels") + 1);
            // Cap again after the increment so progress never passes 26.
            if (PlayerPrefs.GetInt("UnLockedLevels") >= 26)
            {
                PlayerPrefs.SetInt("UnLockedLevels", 26);
            }
            
            // The tiers read the count after the increment. Clearing level 9 stores 10 and pays
            // 7000, clearing level 10 stores 11 and pays 14000, and clearing level 19 stores 20
            // and pays 21000.
            if (PlayerPrefs.GetInt("UnLockedLevels") <= 10)
            {
                Debug.Log("First");
                if(RandomNum==0)
                {
                    EnemiesText.text = "2000";
                    PropertyDamageText.text = "3000";
                    SwagText.text = "2000";
                }
                if (RandomNum == 1)
                {
                    EnemiesText.text = "1500";
                    PropertyDamageText.text = "2500";
                    SwagText.text = "3000";
                }
                if (RandomNum == 2)
                {
                    EnemiesText.text = "4000";
                    PropertyDamageText.text = "1000";
                    SwagText.text = "2000";
                }
                if (RandomNum == 3)
                {
                    EnemiesText.text = "2000";
                    PropertyDamageText.text = "3000";
                    SwagText.text = "2000";
                }
                LevelCash.text = "7000";
                PlayerPrefs.SetInt("TotalScore", PlayerPrefs.GetInt("TotalScore") + 7000);

            }
            // The upper bound of 20 is excluded, so a count of exactly 20 falls to the third tier.
            if (PlayerPrefs.GetInt("UnLockedLevels") > 10 && PlayerPrefs.GetInt("UnLockedLevels") < 20)
            {
                Debug.Log("second");
                if (RandomNum == 0)
                {
                    EnemiesText.text = "5000";
                    PropertyDamageText.text = "4000";
                    SwagText.text = "5000";
                }
                if (RandomNum == 1)
                {
                    EnemiesText.text = "4000";
                    PropertyDamageText.text = "4000";
                    SwagText.text = "6000";
                }
                if (RandomNum == 2)
                {
                    EnemiesText.text = "3000";
                    PropertyDamageText.text = "5000";
                    SwagText.text = "6000";
                }
                if (RandomNum == 3)
                {
                    EnemiesText.text = "3000";
                    PropertyDamageText.text = "5000";
                    SwagText.text = "6000";
                }
                LevelCash.text = "14000";
                PlayerPrefs.SetInt("TotalScore", PlayerPrefs.GetInt("TotalScore") + 14000);
            }
           
            if (PlayerPrefs.GetInt("UnLockedLevels") >= 20)
            {
                Debug.Log("Third");
                if (RandomNum == 0)
                {
                    EnemiesText.text = "10000";
                    PropertyDamageText.text = "5000";
                    SwagText.text = "6000";
                }
                if (RandomNum == 1)
                {
                    EnemiesText.text = "8000";
                    PropertyDamageText.text = "7000";
                    SwagText.text = "6000";
                }
                if (RandomNum == 2)
                {
                    EnemiesText.text = "7000";
                    PropertyDamageText.text = "7000";
                    SwagText.text = "7000";
                }
                if (RandomNum == 3)
                {
                    EnemiesText.text = "7000";
                    PropertyDamageText.text = "7000";
                    SwagText.text = "7000";
                }

                LevelCash.text = "21000";
                PlayerPrefs.SetInt("TotalScore", PlayerPrefs.GetInt("TotalScore") + 21000);
            }
        }
        else
        {
            // Replay award: a fixed breakdown and 1500 cash, whatever the tier.
            EnemiesText.text = "400";
            PropertyDamageText.text = "600";
            SwagText.text = "500";
			LevelCash.text = "1500";
			PlayerPrefs.SetInt("TotalScore", PlayerPrefs.GetInt("TotalScore") + 1500);           
        }

            // MoveFrom starts each button at y = -1000 and animates it to where it is placed. Next
            // arrives first, after 1.5 s, and the others after 1.8 s.
            NextBtn.gameObject.SetActive(true);
            iTween.MoveFrom(NextBtn.gameObject, iTween.Hash("y", -1000f, "time", 1.5f));
            iTween.MoveFrom(HomeBtn.gameObject, iTween.Hash("y", -1000f, "time", 1.8f));
            iTween.MoveFrom(MoreGamesBtn.gameObject, iTween.Hash("y", -1000f, "time", 1.8f));
            iTween.MoveFrom(ShareBtn.gameObject, iTween.Hash("y", -1000f, "time", 1.8f));
			
			//Money Holder
        TotalCash.text = PlayerPrefs.GetInt("TotalScore").ToString();
        Invoke("CheckAch", 1.0f);
        Invoke("ShowAd", 1.4f);
        // ShowLevelUp runs at 1.6 s and reads the count already raised above.
        Invoke("ShowLevelUp", 1.6f);
    }
    void CallStar1()
    {
        SoundController.Static.PlayStar1();
    }
    void CallStar2()
    {
        SoundController.Static.PlayStar2();
    }
    void CallStar3()
    {
        SoundController.Static.PlayStar3();
    }
    void CallFinalLC()
    {
        SoundController.Static.PlayFinalLc();
    }
    void CheckAch()
    {
    }
    void ShowAd()
    {
    }
    /// <summary>
    /// Shows the level-up badge when the saved count is 3, 6, 10, 13, 17, 20 or 24. It reads the
    /// stored value, not whether this visit raised it, so a replay while the count sits at 3 also
    /// shows the badge.
    /// </summary>
    void ShowLevelUp()  
    {
        if(PlayerPrefs.GetInt("UnLockedLevels")==3)
        {
            Debug.Log("three");
            LevelUpObj.gameObject.SetActive(true);
        }
        if (PlayerPrefs.GetInt("UnLockedLevels") == 6)
        {
            LevelUpObj.gameObject.SetActive(true);
        }
        if (PlayerPrefs.GetInt("UnLockedLevels") == 10)
        {
            LevelUpObj.gameObject.SetActive(true);
        }
        if (PlayerPrefs.GetInt("UnLockedLevels") == 13)
        {
            LevelUpObj.gameObject.SetActive(true);
        }
        if (PlayerPrefs.GetInt("UnLockedLevels") == 17)
        {
            LevelUpObj.gameObject.SetActive(true);
        }
        if (PlayerPrefs.GetInt("UnLockedLevels") == 20)
        {
            LevelUpObj.gameObject.SetActive(true);
        }
        if (PlayerPrefs.GetInt("UnLockedLevels") == 24)
        {
            LevelUpObj.gameObject.SetActive(true);
        }
    }
    // Update is called once per frame
    void Update() {
        // Escape does what the Next button does, using the same unlock checks.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            
            SoundController.Static.PlayClickSound();
            Debug.Log("Next");
			 
             // A count of 6, reached by first clearing level 5, sends the player to the Kidnap1
             // scene instead of character select.
             if(PlayerPrefs.GetInt("UnLockedLevels") != 6)
              {
                 SceneManager.LoadScene("CharSel");
               }
               
               if(PlayerPrefs.GetInt("UnLockedLevels") == 6)
               {
                   SceneManager.LoadScene("Kidnap1");
               }
               if(PlayerPrefs.GetInt("UnLockedLevels") == 16)
               {
                   SceneManager.LoadScene("Kidnap2");
               }
        }
    }
    /// <summary>
    /// Started by name from Start. Each step enables a star, uses ScaleFrom to shrink it from three
    /// times its scale to its own over 0.3 s, and turns on its particle effect, with 0.2 s between
    /// stars.
    /// </summary>
    IEnumerator PlayAnim()
    {
        yield return new WaitForSeconds(0.2f);
        Star1.gameObject.SetActive(true);
        iTween.ScaleFrom(Star1.gameObject, iTween.Hash("x", 3f, "y", 3f,  "time", 0.3));
        particle1.gameObject.SetActive(true);
        yield return new WaitForSeconds(0.2f);

        Star2.gameObject.SetActive(true);
        iTween.ScaleFrom(Star2.gameObject, iTween.Hash("x", 3f, "y", 3f,  "time", 0.3));
        particle2.gameObject.SetActive(true);
        yield return new WaitForSeconds(0.2f);

        Star3.gameObject.SetActive(true);
        iTween.ScaleFrom(Star3.gameObject, iTween.Hash("x", 3f, "y", 3f, "time", 0.3));
        particle3.gameObject.SetActive(true);
		yield break;
        
    }
    /// <summary>
    /// Called with a string from the UI buttons. The string is matched exactly, and an unknown
    /// string does nothing.
    /// </summary>
    public void LevelCompleteButtonAction(string ButtonClick)
    {
        if (ButtonClick == "Next")
        {
            
            SoundController.Static.PlayClickSound();
            Debug.Log("Next");
			
            if(PlayerPrefs.GetInt("UnLockedLevels") != 6)
               {
                   SceneManager.LoadScene("CharSel");
               }
               
               if(PlayerPrefs.GetInt("UnLockedLevels") == 6)
               {
                   SceneManager.LoadScene("Kidnap1");
               }
               if(PlayerPrefs.GetInt("UnLockedLevels") == 16)
               {
                   SceneManager.LoadScene("Kidnap2");
               }
        }
        if (ButtonClick == "Home")
        {
   
            SoundController.Static.PlayClickSound();
            
            // Home goes to the Menu scene, not MenuNew as on the other result screens.
            SceneManager.LoadScene("Menu");
            Debug.Log("Home");
        }
        if (ButtonClick == "MoreGames")
        {
  
            SoundController.Static.PlayClickSound();
            Application.OpenURL("market://search?q=pub:Example Studio");
            Debug.Log("MoreGames");
        }
        if (ButtonClick == "Share")
        {
            Debug.Log("FbShare");
        }
       
        if (ButtonClick == "FeaturedGame")
        {
            Debug.Log("Featured");
            Application.OpenURL("market://details?id=com.example.featured");
        }
    }

}

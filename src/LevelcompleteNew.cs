/*
 * Level-complete screen for a fifteen-level run. On a first clear of the newest level, Start
 * unlocks the next level and pays 4000; on a replay it pays 2000. It then caps the saved count and
 * shows the totals. Update keeps the total text in sync with PlayerPrefs, so grants from AddCoinLS
 * or DoubleCoins appear on the next frame. The buttons change scenes after a short delay, share a
 * text message through Android intents or request rewarded videos.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LevelcompleteNew : MonoBehaviour {

	public Text LevelScore;
	public Text TotalScore;
	public GameObject   HomeBtn;
	public GameObject   NextBtn;
	public GameObject   ShareBtn;
    /// <summary>
    /// Set in Start, so it points at the most recently started screen and is unset before any has
    /// started.
    /// </summary>
    public static LevelcompleteNew Inst;

  static string subject ="Super Hero Games";
  static string body="https://play.google.com/store/apps/details?id=com.example.game";
     
	void Start () 
	{ 
        Inst = this;

		// This cap runs before the compare, so a stored value above 25 becomes 25, and a
		// ClickedLevel of 25 then counts as a first clear.
		if(PlayerPrefs.GetInt("UnLockedLevels") >= 25)
		{
			PlayerPrefs.SetInt("UnLockedLevels",25);
		}

		if(PlayerPrefs.GetInt("ClickedLevel")==PlayerPrefs.GetInt("UnLockedLevels"))
		{
			PlayerPrefs.SetInt("UnLockedLevels",PlayerPrefs.GetInt("UnLockedLevels")+1);
			PlayerPrefs.SetInt("TotalScore",PlayerPrefs.GetInt("TotalScore")+4000);
			LevelScore.text="4000";

		}
		else
		{

			PlayerPrefs.SetInt("TotalScore",PlayerPrefs.GetInt("TotalScore")+2000);
			LevelScore.text="2000";
		}

		// Runs after the unlock, so it lowers the stored value to 16 whenever it reaches 16 or
		// more: 16, one past the last of the fifteen levels, stands for all cleared, so a replay
		// of level 15 pays 2000.
		if(PlayerPrefs.GetInt("UnLockedLevels") >= 16)
		{
			PlayerPrefs.SetInt("UnLockedLevels",16);
		}


        TotalScore.text = PlayerPrefs.GetInt("TotalScore").ToString();
        SoundController.Static.LevelComplete();
	}
	
	public void AddCoinLS()
	{
				PlayerPrefs.SetInt("TotalScore",PlayerPrefs.GetInt("TotalScore")+1000);
	}

	void Update () 
	{
		TotalScore.text= PlayerPrefs.GetInt("TotalScore").ToString();
	}
    void nextBtnAction()
    {
        SceneManager.LoadScene("CharSel");
    }
    void HomeBtnAction()
    {
        SceneManager.LoadScene("MenuNew");
    }
    /// <summary>
    /// Next and Home load their scene 0.5 s after the click sound. 2X and WatchVideo only request a
    /// video of the matching reward type, and skip the request when GirlGameConfigs.mee is missing.
    /// </summary>
    public void ButtonActions(string ClickedBtn)
	{
        if (ClickedBtn == "Next")
		{
            Invoke("nextBtnAction", 0.5f);
            SoundController.Static.PlayClickSound();
		}
		if(ClickedBtn =="Share")
		{
			// Builds an Android ACTION_SEND plain-text intent with the static subject and body and
			// starts it from Unity's current activity through JNI. This works only on an Android
			// player.
			AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
			AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
			intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));
			intentObject.Call<AndroidJavaObject>("setType", "text/plain");
			intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_SUBJECT"), subject);
			intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), body);
			AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
			currentActivity.Call("startActivity", intentObject);
		}
        if (ClickedBtn == "FBShare")
        {
            AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
            AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
            intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));
            intentObject.Call<AndroidJavaObject>("setType", "text/plain");
            // Same as Share, but setPackage limits the intent to one app package.
            intentObject.Call<AndroidJavaObject>("setPackage", "com.facebook.katana");
            intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_SUBJECT"), subject);
            intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), body);
            AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
            currentActivity.Call("startActivity", intentObject);
        }
        if (ClickedBtn == "2X")
        {
            if(GirlGameConfigs.mee)
            {
                GirlGameConfigs.mee.showAnyRewardedVideo(GTARewardType.x2coins);
            }
		}
        if (ClickedBtn == "WatchVideo")
        {
            if(GirlGameConfigs.mee)
            {
                GirlGameConfigs.mee.showAnyRewardedVideo(GTARewardType.videoRewardCoins);
            }
        }
        if (ClickedBtn == "Home")
		{
            Invoke("HomeBtnAction",0.5f);
            SoundController.Static.PlayClickSound();
        }
	}

    /// <summary>
    /// Reads the award back from LevelScore. After a first clear, 4000 is added again and 8000 is
    /// shown; a second call would then add 8000 and show 16000.
    /// </summary>
    public void DoubleCoins()
    {
        // Pays this screen's award once more and shows twice it as the level total.
        int award = int.Parse(LevelScore.text);
        PlayerPrefs.SetInt("TotalScore", PlayerPrefs.GetInt("TotalScore") + award);
        LevelScore.text = (award * 2).ToString();
    
        TotalScore.text = PlayerPrefs.GetInt("TotalScore").ToString();
    }
}

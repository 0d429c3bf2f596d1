/*
 * Level-failed screen: Start adds a fixed 100 to the saved TotalScore and shows both values.
 * Update rereads the total every frame, so coins granted while the screen is open show at once.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LevelFailNew : MonoBehaviour
{
    public Text LevelScore;
    public Text TotalScore;
    public GameObject HomeBtn;
    public GameObject NextBtn;
    public GameObject ShareBtn;

    // Use this for initialization  
    void Start()
    {
        LevelScore.text = "100";
        PlayerPrefs.SetInt("TotalScore", PlayerPrefs.GetInt("TotalScore") + 100);
        TotalScore.text = PlayerPrefs.GetInt("TotalScore").ToString();
    }

    void Update()
    {
        TotalScore.text = PlayerPrefs.GetInt("TotalScore").ToString();
    }
    void RetryBtnAction()
    {
        SceneManager.LoadScene("CharSel");
    }
    void HomeBtnAction()
    {
        SceneManager.LoadScene("MenuNew");
    }
    /// <summary>
    /// Retry and Home play the click sound now and load their scene 0.5 s later through Invoke, so
    /// the sound starts before the scene changes. WatchVideo does nothing when GirlGameConfigs.mee
    /// is missing or destroyed.
    /// </summary>
    public void ButtonActions(string ClickedBtn)
    {
        if (ClickedBtn == "Retry")
        {
            Invoke("RetryBtnAction", 0.5f);
            SoundController.Static.PlayClickSound();
        }
        if (ClickedBtn == "WatchVideo")
        {
            if(GirlGameConfigs.mee)
            {
                GirlGameConfigs.mee.showAnyRewardedVideo(GTARewardType.videoRewardCoins);
            }
        }
        if (ClickedBtn == "MG")
        {
            NewUI.Instance.MoreGames();
        }
        if (ClickedBtn == "Home")
        {
            Invoke("HomeBtnAction", 0.5f);
            SoundController.Static.PlayClickSound();
        }
    }
}

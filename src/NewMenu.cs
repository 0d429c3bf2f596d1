/*
 * Routes main-menu buttons to click sounds and scene loads, and starts background music when the
 * menu starts. ButtonActions compares its string against fixed names. Several paths call
 * CallAndroidUtil.GetInstance.CallAndroid with a string after loading a scene. LeveBtnAction reads
 * the SkipBool preference to choose between loading LevelSelection and showing TiShiPlane, which
 * CloseTiShiPlane hides again.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class NewMenu : MonoBehaviour
{
    public GameObject TiShiPlane;
    public static NewMenu _instance;
    public GameObject PlayBtn;
    public GameObject AchBtn;
    public GameObject LdbBtn;
    public GameObject SettingsBtn;
    public GameObject Storebtn;
    public GameObject MGBtn;

    void Start()
    {
        _instance = this;

        SoundController.Static.PlayBg();
    }

    void Update()
    {
    }

    /// <summary>
    /// The names differ, so one string runs at most one branch. An unknown string does nothing.
    /// Ach, Ldb and NoAds only play the click sound.
    /// </summary>
    public void ButtonActions(string ClickedBtn)
    {
        if (ClickedBtn == "Play")
        {
            SoundController.Static.PlayClickSound();


            // Invoke finds PlayBtnAction by name at run time, so renaming that method stops Play
            // from loading CharSel without a compile error.
            Invoke("PlayBtnAction", 0.5f);
        }
        if (ClickedBtn == "Ach")
        {
            SoundController.Static.PlayClickSound();
        }

        if (ClickedBtn == "Ldb")
        {
            SoundController.Static.PlayClickSound();
        }
        if (ClickedBtn == "MoreGames")
        {
            // Needs NewUI.Instance, which NewUI sets in its Awake.
            NewUI.Instance.MoreGames();
            SoundController.Static.PlayClickSound();
        }
        if (ClickedBtn == "Settings")
        {
            SoundController.Static.PlayClickSound();
            SceneManager.LoadScene("Settings");
            CallAndroidUtil.GetInstance.CallAndroid("chaping");

        }
        if (ClickedBtn == "Store")
        {
            SoundController.Static.PlayClickSound();
            SceneManager.LoadScene("Store");

        }
        if (ClickedBtn == "NoAds")
        {
            SoundController.Static.PlayClickSound();

        }
    }



    public void moreGame()
    {

    }

    public void yinsi()
    {
        CallAndroidUtil.GetInstance.CallAndroid("yinsi");
    }
    public void SkipBtnAction()
    {


        SceneManager.LoadScene("CharSel");
        CallAndroidUtil.GetInstance.CallAndroid("chaping");

    }

    public void LeveBtnAction()
    {

        // GetInt returns 0 when SkipBool was never saved, so a fresh install shows TiShiPlane
        // instead of loading LevelSelection.
        if (PlayerPrefs.GetInt("SkipBool") == 1)
        {
            SceneManager.LoadScene("LevelSelection");
            CallAndroidUtil.GetInstance.CallAndroid("chaping");
        }
        else
        {
            TiShiPlane.SetActive(true);

        }
        CallAndroidUtil.GetInstance.CallAndroid("chaping");



    }

    public void CloseTiShiPlane()
    {
        TiShiPlane.SetActive(false);
        CallAndroidUtil.GetInstance.CallAndroid("chaping");
    }

    void PlayBtnAction()
    {

        SceneManager.LoadScene("CharSel");
        CallAndroidUtil.GetInstance.CallAndroid("chaping");

    }

    void SettingsBtnAction()
    {
        SceneManager.LoadScene("Settings");
        Debug.Log("会调吗");
        CallAndroidUtil.GetInstance.CallAndroid("chaping");

    }

    void StoreBtnAction()
    {

        SceneManager.LoadScene("Store");
    }


    public void quitGame()
    {

    }
}

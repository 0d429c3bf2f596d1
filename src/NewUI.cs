/*
 * Drives an overlay of promo panels. It shows, hides and highlights them, runs social buttons that
 * pay bonus coins, makes a PlayFab cloud-script call that may reset an ad counter, and loads popup
 * images from URLs. Each scene load runs HideNewAllUI through the sceneLoaded handler added in
 * OnEnable. SetBtnEnableStatus is the shared refresher: it rewrites the social labels from
 * needSocial and socialAmountsLocal and hides footer buttons whose PlayerPrefsX flag is set. Coin
 * rewards go to GirlGameConfigs.mee through SendMessage after a delay.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections;
using System.Collections.Generic;
using PlayFab;
using PlayFab.ClientModels;
using System;
using PlayFab.Json;
using PlayFab.Internal;

public class NewUI : MonoBehaviour
{
    public static int totalMgCount = 4;
    public static NewUI Instance;

    /// <summary>
    /// These are PlayerPrefsX keys; rated reads and writes the key ratedNew.
    /// </summary>
    public static string rated = "ratedNew";
    public static string liked = "liked";
    public static string unlocked = "unlocked";
    public static string followed = "followed";
    public static string subscribed = "subscribed";
    public Text[] allTxts;
    public Text titleLeft;
    public Text titleRight;
    public static bool needSocial;
    /// <summary>
    /// Indexed in step with allTxts and by the social actions: 0 for subscribe, 1 for like and 2
    /// for follow. When needSocial is true it needs at least as many entries as allTxts.
    /// </summary>
    public List<int> socialAmountsLocal;


    /// <summary>
    /// Four rows of four slots. load1after1popups and LoadImageForPopup fill [row][set], so a row
    /// holds at most four sets.
    /// </summary>
    public Sprite[][] mgTextures = new Sprite[][] { new Sprite[4], new Sprite[4], new Sprite[4], new Sprite[4] };
    public string[][] mgLinks = new string[][] { new string[4], new string[4], new string[4], new string[4] };
    public Image[] mgImages;
    public static Texture2D bannerTexture;

    public static string popups4Heading = "Top GTA Games";

    public GameObject[] panels;
    public GameObject[] buttons;
    private Button[] allButtons;

    [SerializeField] private Color tweenColor;

    public GameObject mGamesLabel;



    void Awake()
    {
        Instance = this;
        HideNewAllUI();

        // Only warns by toast, without stopping, when the list is null, empty or contains the
        // amount 10.
        if (socialAmountsLocal == null || socialAmountsLocal.Count == 0 || socialAmountsLocal.Contains(10))
        {
            GirlGameConfigs.jarToast("Pls change socialAmountsLocal in NewUI");
        }
    }

    void OnEnable()
    {
        Debug.Log("OnEnable");
        // OnDisable removes this handler again, so a disabled instance stops hiding panels on
        // scene loads.
        SceneManager.sceneLoaded += SceneChanged;
    }

    void OnDisable()
    {
        SetBtnEnableStatus();
        SceneManager.sceneLoaded -= SceneChanged;
    }

    #region Ui Controls
    /// <summary>
    /// val picks which entry of buttons gets the looping colour tween, so it must be a valid index
    /// into buttons.
    /// </summary>
    public void ShowAllNewUI(int val = 0)
    {
        Debug.Log("ShowAllNewUI-----------------------------");

        SetMgImages();
        foreach (GameObject panl in panels)
        {
            panl.SetActive(true);
        }
        AddTween(val);
        SetBtnEnableStatus();
        setMgCount();
    }



    private void AddTween(int val)
    {
        foreach (GameObject btn in buttons)
        {
            // iTween is stopped only on buttons that carry a TweenLoop.
            if (btn.GetComponent<TweenLoop>())
            {
                Destroy(btn.GetComponent<TweenLoop>());
                if (btn.GetComponent<iTween>())
                {
                    iTween.Stop(btn);
                }
            }


        }
        // The new component itself: a TweenLoop destroyed above stays until the end of the frame.
        TweenLoop tween = buttons[val].AddComponent<TweenLoop>();
        tween.colr = tweenColor;
        tween.needColor = true;

    }

    public void ShowBanner()
    {


    }


    public void HideBanner()
    {

    }

    public void HideNewAllUI()
    {
        foreach (GameObject panl in panels)
        {
            panl.SetActive(false);
        }
        HideBanner();
        SetBtnEnableStatus();
        Debug.Log("--HideNewAllUI");
    }

    /// <summary>
    /// ShowHeader, ShowKMiddle and ShowFooter each leave just one of panels 0, 1 or 2 active, so
    /// panels needs at least three entries.
    /// </summary>
    public void ShowHeader()
    {
        foreach (GameObject panl in panels)
        {
            panl.SetActive(false);
        }
        panels[0].SetActive(true);
    }

    public void ShowKMiddle()
    {
        foreach (GameObject panl in panels)
        {
            panl.SetActive(false);
        }
        panels[1].SetActive(true);
    }



    public void ShowFooter()
    {
        foreach (GameObject panl in panels)
        {
            panl.SetActive(false);
        }
        panels[2].SetActive(true);
    }





    #endregion Ui Controls

    #region Monetizations

    public void RateGame()
    {
        RatePopup.Instance.Open(GirlGameConfigs.mee.gameName, GirlGameConfigs.rateMessage);
    }



    /// <summary>
    /// The flag is saved first. The coins follow three seconds later through BonusCash, and only if
    /// this object stays active so the coroutine keeps running.
    /// </summary>
    public void Subscribe()
    {
        Application.OpenURL("https://www.youtube.com/user/samplestudio/feed");
        SetStatus(subscribed, true);
        StartCoroutine(BonusCash(socialAmountsLocal[0]));

    }

    public void Follow()
    {

        Application.OpenURL("https://twitter.com/samplestudio");
        SetStatus(followed, true);
        StartCoroutine(BonusCash(socialAmountsLocal[2]));

    }

    public void LikeGame()
    {
        Application.OpenURL("https://www.facebook.com/samplestudio/");
        SetStatus(liked, true);
        StartCoroutine(BonusCash(socialAmountsLocal[1]));

    }

    public void UnlockAll()
    {

    }

    void setMgCount()
    {
        mGamesLabel.SetActive(true);
        // Random.Range with ints excludes the upper bound, so the label shows a number from 1 to
        // 4.
        mGamesLabel.GetComponentInChildren<Text>().text = UnityEngine.Random.Range(1, 5) + string.Empty;
    }

    public void MoreGames()
    {
        BribeviaMoreGames.mee.ShowMoreGames();
        mGamesLabel.SetActive(false);
    }

    public void SetStatus(String str, bool status)
    {
        // SetBtnEnableStatus then hides the matching footer button at once.
        PlayerPrefsX.SetBool(str, status);
        SetBtnEnableStatus();
    }

    IEnumerator BonusCash(int amount)
    {
        // Waits in scaled time, so a timeScale of 0 holds back the payout.
        yield return new WaitForSeconds(3);

        AddCoins(amount);

    }

    void SetBtnEnableStatus()
    {
        Debug.Log("-->> Need Social" + needSocial);
        // For example, with needSocial true and socialAmountsLocal[1] = 500, allTxts[1] reads "Get
        // 500\n Coins" and its parent is shown. With needSocial false, every parent is hidden.
        for (int i = 0; i < allTxts.Length; i++)
        {
            if (needSocial)
            {
                allTxts[i].text = "Get " + socialAmountsLocal[i] + "\n Coins";
                allTxts[i].transform.parent.gameObject.SetActive(true);
            }
            else
            {
                allTxts[i].text = " For \nupdates";
                allTxts[i].transform.parent.gameObject.SetActive(false);
            }

        }

        // Each check looks up a child of panels[2] by name, so the footer needs children named
        // RateBtn, SubScribe, FBLike and Follow. These flags only ever hide buttons here and never
        // show them again.
        if (PlayerPrefsX.GetBool(rated) && panels[2].transform.Find("RateBtn").GetComponent<Button>())
        {
            panels[2].transform.Find("RateBtn").gameObject.SetActive(false);
        }
        if (PlayerPrefsX.GetBool(subscribed) && panels[2].transform.Find("SubScribe").GetComponent<Button>())
        {
            panels[2].transform.Find("SubScribe").gameObject.SetActive(false);
        }
        if (PlayerPrefsX.GetBool(liked) && panels[2].transform.Find("FBLike").GetComponent<Button>())
        {
            panels[2].transform.Find("FBLike").gameObject.SetActive(false);
        }
        if (PlayerPrefsX.GetBool(followed) && panels[2].transform.Find("Follow").GetComponent<Button>())
        {
            panels[2].transform.Find("Follow").gameObject.SetActive(false);
        }
    }



    public static bool showInMenu;
    public static bool showInLevelSelectionOrUpgrade;
    public static bool showInIngame;
    public static bool showInLC;
    public static bool showInLF;
    public static bool showInPreLF;

    #endregion Monetizations

    #region Add Extra functionality
    public Texture dummyAdmobImgInEditor;
    public static bool showdummyEditorAdmob;


    private void SetMgImages()
    {

    }
    #endregion

    public void SetBanner()
    {
    }

    private static ErrorCallback iu;

    public void get16popupAdsOnetime()
    {
        // Sends the local adCounter to the get16popupAds cloud function, with PlayStream events
        // turned off for this call.
        ExecuteCloudScriptRequest request = new ExecuteCloudScriptRequest()
        {
            FunctionName = "get16popupAds",
            FunctionParameter = new { adCounter = GirlGameConfigs.adCounter },
            GeneratePlayStreamEvent = false,
        };



        Debug.Log("calling getInternalAds");
        PlayFabClientAPI.ExecuteCloudScript(request,
            (result) =>
            {


                Debug.Log(SimpleJson.SerializeObject(result));

                // A null FunctionResult takes the error-toast branch.
                JsonObject jsonResult = (JsonObject)result.FunctionResult;
                if (jsonResult != null)
                {
                    object messageValue;
                    jsonResult.TryGetValue("FinalObj", out messageValue);
                    Debug.Log("got menu AddInUnity=" + messageValue.ToString());

                    // FinalObj holds a JSON object of string values. The whole dictionary is kept
                    // in finalDataDictionary for load1after1popups to read later.
                    finalDataDictionary = SimpleJson.DeserializeObject<Dictionary<string, string>>(messageValue.ToString(), PlayFabUtil.ApiSerializerStrategy);
                    // An adCounter value other than "0" resets the local counter to 0. A missing
                    // key or "0" leaves it unchanged.
                    if (finalDataDictionary.ContainsKey("adCounter") && finalDataDictionary["adCounter"] != "0" && finalDataDictionary["adCounter"] != null)
                    {
                        Debug.Log("finalDataDictionary[adCounter]=" + finalDataDictionary["adCounter"]);
                        if (GirlGameConfigs.isTester)
                        {
                            GirlGameConfigs.jarToast("internal 4popups reset at=" + GirlGameConfigs.adCounter);
                        }
                        GirlGameConfigs.adCounter = 0;
                    }
                }
                else
                {
                    GirlGameConfigs.jarToast("4Popups Error..!");
                }

            }, (error2) =>
            {
                Debug.Log("NetWork error");
                GirlGameConfigs.jarToast("Network Connection Error..!");
            });

    }

    Dictionary<string, string> finalDataDictionary;

    int loadedImagesCount;

    /// <summary>
    /// Loads nothing when the value is "false". Otherwise it splits sets by SetsSeps and each set's
    /// parts by Seps: part 1 is an image URL, part 2 is the link, and part 0 is not read here. The
    /// set index is the column in mgLinks and mgTextures, so a value may hold at most four sets.
    /// </summary>
    void load1after1popups(string keyy, int idd)
    {
        if (finalDataDictionary[keyy] != "false")
        {
            var multipleSets = finalDataDictionary[keyy].Split(GirlGameConfigs.SetsSeps, StringSplitOptions.RemoveEmptyEntries);//split popup sets
            for (int i = 0; i < multipleSets.Length; i++)
            {
                var setsList = multipleSets[i].Split(GirlGameConfigs.Seps, StringSplitOptions.RemoveEmptyEntries);
                if (setsList.Length > 2)
                {
                    mgLinks[idd][i] = setsList[2];
                    StartCoroutine(LoadImageForPopup(setsList[1], idd, i));

                }
                else
                {
                    Debug.LogError("*****Popup Not ready=" + i + " setof=" + mgLinks[idd][0]);
                    // A set with fewer than three parts reuses the link from column 0 and loads no
                    // image.
                    mgLinks[idd][i] = mgLinks[idd][0];


                }
            }
        }

    }
    /// <summary>
    /// Runs once per set started by load1after1popups. Each success stores a sprite at
    /// [indexx][sett] and raises loadedImagesCount, which nothing in this class resets.
    /// </summary>
    IEnumerator LoadImageForPopup(string imgg, int indexx, int sett)
    {

        WWW www2 = new WWW(imgg);

        yield return www2;
        if (www2.error == null)
        {
            // Each read of www2.texture makes a new texture, so it is read once.
            Texture2D texture = www2.texture;
            // The sprite covers the whole texture, with its pivot at the bottom-left corner.
            mgTextures[indexx][sett] = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0, 0));

            loadedImagesCount++;
            SetMgImages();
        }
        else
        {
            Debug.Log("Not Loaded.." + imgg + " reson=" + www2.error);
        }
        // This check also runs after failures, so once more than ten images have loaded, every
        // later completion refreshes the images again.
        if (loadedImagesCount > 10)
        {
            SetMgImages();
        }
    }

    public void SetTitle()
    {
        titleLeft.text = popups4Heading;
        titleRight.text = popups4Heading;
    }
    /// <summary>
    /// Hides every panel on each scene load, additive ones too, since mode is not checked.
    /// </summary>
    void SceneChanged(Scene myScene, LoadSceneMode mode)
    {
        HideNewAllUI();



    }



    /// <summary>
    /// add1000 and add10000 act alike: a watched video hides this object and any other result shows
    /// it. Neither adds coins itself.
    /// </summary>
    void add1000()
    {
        Debug.Log("showing video");
        GirlGameConfigs.mee.showAnyRewardedVideoHere((result) =>
        {

            if (result == true)
            {
                Debug.Log("watched Video reward here..." + 1000);
                gameObject.SetActive(false);
            }
            else
            {
                gameObject.SetActive(true);
                Debug.Log("Not Watched Video No Reward....." + 1000);
            }
        });
    }


    void add10000()
    {
        Debug.Log("showing video");
        GirlGameConfigs.mee.showAnyRewardedVideoHere((result) =>
        {

            if (result == true)
            {
                Debug.Log("watched Video reward here..." + 1000);
                gameObject.SetActive(false);
            }
            else
            {
                gameObject.SetActive(true);

                Debug.Log("Not Watched Video No Reward....." + 1000);
            }
        });
    }
    /// <summary>
    /// Only logs the outcome; coinsToAd is not paid out here.
    /// </summary>
    void showvideotest(int coinsToAd)
    {
        Debug.Log("showing video");
        GirlGameConfigs.mee.showAnyRewardedVideoHere((result) =>
        {

            if (result == true)
            {
                Debug.Log("watched Video reward here..." + coinsToAd);

            }
            else
            {
                Debug.Log("Not Watched Video No Reward....." + coinsToAd);

            }
        });
    }


    /// <summary>
    /// SendMessage calls AddCoinsCallBack by name on the object of GirlGameConfigs.mee. Renaming
    /// that method breaks rewards without a compile error, and SendMessage logs an error when no
    /// receiver exists.
    /// </summary>
    public void AddCoins(int addedcoins = 0)
    {
        GirlGameConfigs.mee.SendMessage("AddCoinsCallBack", addedcoins);
    }

}

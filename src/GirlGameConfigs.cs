/*
 * Acts as a singleton that outlives scene loads and boots the game. It logs the device into
 * PlayFab with a custom ID, runs the getWelcomeData cloud script, and applies the returned string
 * dictionary to ad timings, rate, share and discount prompts, web view links and menu ad images.
 * While this runs, the start scene (build index 0) stays open; login or cloud failure, no menu ad,
 * a loaded or failed image, or a 15-second timer each send it to MenuNew. Native Android features
 * go through static calls on a Java bridge class, and iOS sharing goes through an imported native
 * function. Rewarded video results reach either a one-shot delegate or, via SendMessage,
 * VideoWatchedCallBacks with the stored reward type.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Runtime.InteropServices;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using PlayFab;
using PlayFab.ClientModels;
using PlayFab.Json;
using System.Linq;

public class GirlGameConfigs : MonoBehaviour
{
	/// <summary>
	/// Singleton reference assigned in Awake; LoadImage calls setSeen through it, so code running
	/// before Awake sees null.
	/// </summary>
	public static GirlGameConfigs mee;
	public bool isLevelBased = false;
	public bool isLandScapeGame = false;

	public string PlayFabTitleId = "YOUR_PLAYFAB_TITLE_ID";
	public static bool isTester = false;
	public static bool no4Popups = true;
	public string adMobID = string.Empty;
	public string UnityadsID = string.Empty;
	public string LeaderBoardID = "YOUR_LEADERBOARD_ID";
	public string ACH_1 = "YOUR_ACHIEVEMENT_ID_1";
	public string ACH_2 = "YOUR_ACHIEVEMENT_ID_2";
	public string ACH_3 = "YOUR_ACHIEVEMENT_ID_3";
	public string ACH_4 = "YOUR_ACHIEVEMENT_ID_4";
	public string ACH_5 = "YOUR_ACHIEVEMENT_ID_5";
	public string ACH_6 = "YOUR_ACHIEVEMENT_ID_6";
	public string Reward_Video_Id = "YOUR_ADMOB_REWARDED_VIDEO_ID";

	public string vungleID = string.Empty;
	public string publickey = string.Empty;

	/// <summary>
	/// Separator for cloud values that pack several fields into one string, as in
	/// "id==imageUrl==clickUrl"; the splits that use it drop empty pieces.
	/// </summary>
	public static string[] Seps = new string[] { "==" };
	public static string[] SetsSeps = new string[] { "||" };
	/// <summary>
	/// Whole dictionary from the last getWelcomeData result; it stays null until that call
	/// succeeds, which showWebViewAt checks before reading it.
	/// </summary>
	public static Dictionary<string, string> FinalData;
	public static string moreGamePubId = "Example Publisher";
	public int nextRotAdIs = 0;

	private int currentLevel = 1;
	public string uponsharelink = "http://share.example/trainsim2016/fb/";
	public List<int> ratingTimeInLevels = new List<int>();
	public List<int> shareInLevels = new List<int>();
	public List<int> discountInLevels = new List<int>();

	private static float LFDelay = 1f;
	private static float LFDelayPre = 1f;
	private static float LCDelay = 1f;
	public static float LCDelayPre = 1f;
	private static float popups4Delay = 1f;
	private static int currentLoop = 0;
	public static string menuAdClickLink = string.Empty;
	public static string popupAdClickLink = string.Empty;
	private float popUpTiming = 1f;
	private bool needPreFailAd = false;
	public static Texture2D popupAdImg;
	public int ratingTimeInSec;
	public static int ratingCoins = 0;
	public static int shareCoins = 0;
	public static string discountID;
	public static string discountMessage = "Flat 50% off..Hurry Up.!";
	public static string rateMessage = "Do you love playing? Please rate";
	public static string shareMessage = "If you enjoy playing, please take a moment to share it.!";
	public static string NoAdsDone = "noadsdata";
	/// <summary>
	/// Seconds between ads, replaced by the cloud key addelay; setValuesFromCloud derives requestAt
	/// and adshowenAt from it.
	/// </summary>
	public int AdtoAdDealy = 90;
	/// <summary>
	/// Kept equal to minus AdtoAdDealy: the default -90 matches the default 90, and
	/// setValuesFromCloud keeps the pair in step.
	/// </summary>
	private float adshowenAt = -90;
	/// <summary>
	/// Fifteen seconds less than AdtoAdDealy (90 - 15 = 75 by default), or 1 when the delay is
	/// below 15.
	/// </summary>
	private int requestAt = 75;
	private string totalAds = "12";
	private bool needAdRotation = false;

	public static string packageID = "com.example.grandmapizzashop";
	private static bool firstTimeAdmob = true;
	public string gameName;
	public string supportEmail = string.Empty;
	public string promoCode = "TestPromoCode";
	/// <summary>
	/// Picks the rewarded video path: only "1" plays a Vungle ad in showAnyRewardedVideo and
	/// showAnyRewardedVideoHere, and the cloud key topRewardVideo can replace it.
	/// </summary>
	private string RewardVideoTop = "1";
	private bool canrequestAdInIngameNow = false;

	private static string subject = "Super Hero Games";
	private static string body = "https://play.google.com/store/apps/details?id=com.example.superherogames.spider";
	public static string MoreGamesHtmlLink = string.Empty;

	private static int JPG = 0;
	private static int PNG = 1;
	public static string currentAdId = string.Empty;
	public static int adCounter = 0;

	/// <summary>
	/// Set just before a Vungle rewarded ad starts, so onAdFinishedEvent grants a reward only for
	/// ads this class launched, then clears it.
	/// </summary>
	private bool isVunglerewardednow = false;
	private bool isUnityrewardednow = false;

	/// <summary>
	/// One-shot callback for the current video; onVideoRewarded calls it once and sets it to null,
	/// and while it is null results go to VideoWatchedCallBacks instead.
	/// </summary>
	protected ONVideoCallBack myCurrentCallBAck;

	/// <summary>
	/// Reward type chosen in showAnyRewardedVideo and read by VideoWatchedCallBacks once the video
	/// ends.
	/// </summary>
	public static GTARewardType currentRewardDetrails;
	public int videoRewardCoinsToAdd;
	/// <summary>
	/// Product IDs; setValuesFromCloud loops over this array to append the discount ID, so it must
	/// be set, even to an empty array, in the inspector.
	/// </summary>
	public string[] skus;

	private WWW www2;
	private bool isShowingMenuAd;
	private Texture2D currentImageforInternalAd;
	private bool currentProductIsONlyOneTime = true;

	public string PlayFabTitleIdIOS;
	public string adMobIDIOS;
	public string UnityadsIDIOS;
	public string Reward_Video_IdIOS;

	public string vungleIDIOS;
	public string publickeyIOS;

	public string[] skusIOS;

	public delegate void ONVideoCallBack(bool done);

	/// <summary>
	/// Resolved from the native iOS plugin linked into the app; the struct goes by reference so its
	/// four strings reach the native side as one record.
	/// </summary>
	[DllImport("__Internal")] private static extern void showSocialSharing(ref SocialSharingStruct conf);
	public struct SocialSharingStruct
	{
		public string text;
		public string url;
		public string image;
		public string subject;
	}

	/// <summary>
	/// Notification texts built in Start from NewUI amounts; btmLocalNotifications appends the game
	/// name to one of them.
	/// </summary>
	private string[] localNotifList;

	void Awake()
	{
		// Kept across scene loads so the singleton and its static state survive the move from the
		// start scene to MenuNew.
		UnityEngine.Object.DontDestroyOnLoad(gameObject);
		mee = this;
		// The package ID comes from the Android bridge, so the value of packageID written in code
		// is replaced at startup; every later call to the bridge assumes this class exists.
		packageID = new AndroidJavaClass("com.example.passmsg.MainActivity").CallStatic<string>("getPackageID");
		// The title ID must be on PlayFabSettings before Login sends its request.
		PlayFabSettings.TitleId = PlayFabTitleId;
		Login();
		print("Awake GirlGames............#####");
		// These toasts warn about inspector values left at their defaults.
		if (videoRewardCoinsToAdd == 0)
		{
			jarToast("Add VideoAdrewardCoins in gameConfigs");
		}
		if (promoCode == "TestPromoCode")
		{
			jarToast("Pls change Promo Code.");
		}
	}
	private void OnEnable()
	{
		// Subscribed while enabled and removed in OnDisable, so a disabled or destroyed object
		// gets no Vungle finish events.
		Vungle.onAdFinishedEvent += onAdFinishedEvent;
	}

	private void OnDisable()
	{
		Vungle.onAdFinishedEvent -= onAdFinishedEvent;
	}
	// Use this for initialization
	void Start()
	{
		// Hands the ad ID and game name to the Java side once at start.
		new AndroidJavaClass("com.example.passmsg.MainActivity").CallStatic("SetIDsToJar", adMobID, gameName);

		try
		{
		}
		catch (Exception e)
		{
			Debug.LogError("Button plus one error");
		}

		// Fallback: after 15 seconds the start scene moves to MenuNew even if login or the menu ad
		// never answers; LoadImage cancels this timer once a menu ad image loads.
		Invoke("goforcefullyToMenu", 15f);
		// NewUI.Instance must exist by Start, since its socialAmountsLocal values are read here;
		// entries 0 and 2 use the first amount and entry 1 the second.
		localNotifList = new string[]{NewUI.Instance.socialAmountsLocal[0]+" Free Coins, Come back to ",
			NewUI.Instance.socialAmountsLocal[1] + " Free Coins, We are waiting ",
			NewUI.Instance.socialAmountsLocal[0] + " Free Coins, Come & Have Fun ",
			"Watch Video Now "};
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
	}
	void goforcefullyToMenu()
	{
		if (isTester)
		{
			jarToast("forcefully Menu");
		}
		// Acts only while the start scene (build index 0) is still open, so a player already in
		// the menu or a level stays put.
		if (SceneManager.GetActiveScene().buildIndex == 0)
		{
			Application.LoadLevelAsync("MenuNew");
		}
	}
	public void Login()
	{
		// CreateAccount lets the first login on a device create the account; the fixed suffix on
		// the device ID means the same device always maps to the same account.
		var request = new LoginWithCustomIDRequest
		{
			TitleId = PlayFabTitleId,
			CreateAccount = true,
			CustomId = SystemInfo.deviceUniqueIdentifier+ "girl1"
		};
		Debug.Log("CustomId=<hidden>:::titleID=  ");
		// Cloud settings are fetched only after a successful login; on failure the start scene
		// goes straight to the menu and the fields keep their defaults.
		PlayFabClientAPI.LoginWithCustomID(request, result => {
			Debug.Log("LoggedIn=" + result.PlayFabId);
			GetPubData(null);
			if (result.NewlyCreated)
			{
				Debug.Log("(new account)");
			}
		}, error => {
			Debug.Log("Error logging in player with custom ID:");
			Debug.Log(error.ErrorMessage);
			if (SceneManager.GetActiveScene().buildIndex == 0)
			{
				Application.LoadLevelAsync("MenuNew");
			}
			jarToast("Network Connection Error!");
		});
	}
	void GetPubData(List<string> keys = null)
	{
		// Mobtype is "1" for portrait builds and "2" when isLandScapeGame is set, and is sent with
		// packageID to getWelcomeData.
		string Mobtype = "1";
		if(isLandScapeGame){
			Mobtype = "2";
		}
		Debug.Log("calling getWelcomeData");
		var request = new ExecuteCloudScriptRequest()
		{
			FunctionName = "getWelcomeData",
			FunctionParameter = new { Mobtype = Mobtype,packageID = packageID},
			GeneratePlayStreamEvent = false,
		};
		PlayFabClientAPI.ExecuteCloudScript(request, result => {
			Debug.Log(PlayFab.SimpleJson.SerializeObject(result));
			// FunctionResult is cast to a JSON object whose FinalObj entry holds a JSON string of
			// string pairs; that string is parsed a second time into a dictionary.
			JsonObject jsonResult = (JsonObject)result.FunctionResult;
			if (jsonResult != null)
			{
				object finalMessage;
				jsonResult.TryGetValue("FinalObj", out finalMessage);
				print("got menu AddInUnity=" + finalMessage.ToString());
				Dictionary<string, string> dataa = PlayFab.SimpleJson.DeserializeObject<Dictionary<string, string>>(finalMessage.ToString(), PlayFab.Internal.PlayFabUtil.ApiSerializerStrategy);
				setValuesFromCloud(dataa);
				// Called only after the cloud values have been applied.
				NewUI.Instance.get16popupAdsOnetime();
			}
			else
			{
				jarToast("Cloud Games Error..!");
			}
		}, error2 => {
			Debug.Log("NetWork error");
			if (SceneManager.GetActiveScene().buildIndex == 0)
			{
				Application.LoadLevelAsync("MenuNew");
			}
			jarToast("Network Connection Error..!");
		});
	}
	/// <summary>
	/// Applies one cloud dictionary to this class's fields, to NewUI, to BribeviaMoreGames and to
	/// the start-scene flow. Most keys are optional, but mimg is read directly and must be present.
	/// Numbers go through int.Parse or float.Parse, so a non-numeric value throws and the keys
	/// handled after it are not applied.
	/// </summary>
	void setValuesFromCloud(Dictionary<string, string> dataa)
	{
		FinalData = dataa;
		if (dataa.ContainsKey("addelay") && dataa["addelay"] != null && dataa["addelay"] != string.Empty)
		{
			AdtoAdDealy = int.Parse(dataa["addelay"]);
			print("Cloud AdmobTimer=" + AdtoAdDealy);
		}
		// Example: addelay "90" gives requestAt 75 and adshowenAt -90; addelay "10" is under 15
		// and gives requestAt 1 and adshowenAt -1. Without the key, the current AdtoAdDealy is
		// reused.
		if (AdtoAdDealy < 15)
		{
			requestAt = 1;
			adshowenAt = -1;
		}
		else
		{
			requestAt = AdtoAdDealy - 15;
			adshowenAt = -AdtoAdDealy;
		}
		// Any value other than the exact string "true" turns rotation off.
		if (dataa.ContainsKey("needRotation") && dataa["needRotation"] == "true")
		{
			needAdRotation = true;
		}else{
			needAdRotation = false;
		}
		print("Cloud needRotation=" + needAdRotation);
		// A player whose NoAdsDone pref is "true" gets no menu ad, and the start scene loads
		// MenuNew at once.
		if (dataa["mimg"] != "false" && PlayerPrefs.GetString(NoAdsDone) != "true")
		{
			print("dataa [mimg]=" + dataa["mimg"]);
			// mimg is "id==imageUrl==clickUrl"; with fewer than three pieces no ad loads and the
			// menu opens.
			string[] properties = dataa["mimg"].Split(Seps, System.StringSplitOptions.RemoveEmptyEntries);
			if (properties.Length > 2)
			{
				menuAdClickLink = properties[2];
				print("Cloud ImgDetails=" + properties[0] + "," + properties[1]);
				loadImageForMenuAd(properties[1], properties[0]);
			}
			else
			{
				print("we don't require menu Ad..");
				if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex == 0)
				{
					UnityEngine.Application.LoadLevelAsync("MenuNew");
				}
			}
		}
		else
		{
			print("we don't require menu Ad..");
			if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex == 0)
			{
				UnityEngine.Application.LoadLevelAsync("MenuNew");
			}
		}
		if (FinalData.ContainsKey("exit"))
		{

			BribeviaMoreGames.ExitPageURL = FinalData["exit"];
		}
		if (FinalData.ContainsKey("exit"))
		{
			BribeviaMoreGames.ExitPageURL = FinalData["exit"];
			BribeviaMoreGames.mee.justLoadWebview(FinalData["exit"]);
		}
		if (FinalData.ContainsKey("rate"))
		{
			print("got rate text..=" + FinalData["rate"]);
			// rate is "when_coins_message", where when is a comma list of levels for level-based
			// games or seconds otherwise. Example: "3,7_50_Rate us" with isLevelBased gives levels
			// 3 and 7, 50 coins and the message "Rate us". Only parts[2] is kept, so a message
			// containing '_' is cut at its first underscore.
			string[] parts = FinalData["rate"].Split('_');
			if (parts.Length > 2)
			{
				if (isLevelBased)
				{
					// A level-based game needs a comma even for a single level, such as "5,",
					// otherwise the list is left unchanged. Empty pieces, such as the one after
					// that comma, are skipped.
					if (parts[0].Contains(","))
					{
						ratingTimeInLevels = new List<int>();
						for (int i = 0; i < parts[0].Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Length; i++)
						{
							ratingTimeInLevels.Add(int.Parse((parts[0].Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))[i]));
						}

					}
					else
					{
						jarToast("R should be Levels Based.");
					}
					print("rating in this levels=" + ratingTimeInLevels.ToString());
				}
				else
				{
					// A time-based game takes a single number of seconds, such as "120"; a comma
					// list leaves ratingTimeInSec unchanged and shows a warning.
					if (!parts[0].Contains(","))
					{
						ratingTimeInSec = int.Parse(parts[0]);

					}
					else
					{
						jarToast("R should be time based..!");
					}
					print("rating in time=" + ratingTimeInSec);
				}
				ratingCoins = int.Parse(parts[1]);
				rateMessage = parts[2];
			}
		}
		if (FinalData.ContainsKey("share"))
		{
			print("got share text..=" + FinalData["share"]);
			// share uses the same "when_coins_message" form, but only level lists are read; in a
			// time-based game parts[0] is not used.
			string[] parts = FinalData["share"].Split('_');
			if (parts.Length > 2)
			{
				if (isLevelBased)
				{
					if (parts[0].Contains(","))
					{
						shareInLevels = new List<int>();
						for (int i = 0; i < parts[0].Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Length; i++)
						{
							shareInLevels.Add(int.Parse((parts[0].Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))[i]));
						}

					}
					else
					{
						jarToast("R should be Levels Based.");
					}
					print("share in this levels=" + shareInLevels.ToString());
				}
				shareCoins = int.Parse(parts[1]);
				shareMessage = parts[2];
			}
		}
		if (FinalData.ContainsKey("discounthalf"))
		{
			print("got discounthalf text................................=" + FinalData["discounthalf"]);
			// discounthalf is "levels_productId_message"; the product ID is appended to skus and
			// the inventory query runs again.
			string[] parts = FinalData["discounthalf"].Split('_');
			if (parts.Length > 2)
			{
				if (isLevelBased)
				{
					if (parts[0].Contains(","))
					{
						
						discountInLevels = new List<int>();
						for (int i = 0; i < parts[0].Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Length; i++)
						{
							discountInLevels.Add(int.Parse((parts[0].Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))[i]));
						}
					}
					else
					{
						jarToast("R should be Levels Based.");
					}
					print("Discount in this levels=" + discountInLevels.ToString());
				}

				discountID = parts[1];
				discountMessage = parts[2];
				print("Discount ID = " + discountID);
				List<string> discountData = new List<string>();
				print("--------------" + skus);
				foreach (string s in skus)
				{
					discountData.Add(s);
				}
				discountData.Add(discountID);
				skus = discountData.ToArray();
				print("-------2-------" + skus);
				queryInventory();
			}
		}
		if (FinalData.ContainsKey("uponlink"))
		{
			uponsharelink = FinalData["uponlink"];
		}
		if (FinalData.ContainsKey("moregamepubid"))
		{
			// A value containing ".html" or "http" is taken as a page URL and preloaded in the web
			// view; anything else is kept as a publisher ID.
			if (FinalData["moregamepubid"].Contains(".html") || FinalData["moregamepubid"].Contains("http"))
			{
				MoreGamesHtmlLink = FinalData["moregamepubid"];
				BribeviaMoreGames.mee.justLoadWebview(MoreGamesHtmlLink);
			}
			else
			{
				moreGamePubId = FinalData["moregamepubid"];
			}
		}
		if (FinalData.ContainsKey("lclfrotads"))
		{
			totalAds = FinalData["lclfrotads"];
		}
		if (FinalData.ContainsKey("popupad"))
		{
			string[] properties = FinalData["popupad"].Split(Seps, System.StringSplitOptions.RemoveEmptyEntries);
			if (properties.Length > 2)
			{
				popupAdClickLink = properties[2];
				print("Cloud popup ImgDetails=" + properties[0] + "," + properties[1]);
				StartCoroutine(LoadImageForPopup(properties[1]));
			}
		}
		// A value of "0" keeps the current delay, 1 second by default, instead of setting zero.
		if (dataa.ContainsKey("lfdelay") && dataa["lfdelay"] != "0")
		{
			LFDelay = float.Parse(dataa["lfdelay"]);
		}
		if (dataa.ContainsKey("lfdelaypre") && dataa["lfdelaypre"] != "0")
		{
			LFDelayPre = float.Parse(dataa["lfdelaypre"]);
		}
		if (dataa.ContainsKey("lcdelay") && dataa["lcdelay"] != "0")
		{
			LCDelay = float.Parse(dataa["lcdelay"]);
		}
		if (dataa.ContainsKey("lcdelaypre") && dataa["lcdelaypre"] != "0")
		{
			LCDelayPre = float.Parse(dataa["lcdelaypre"]);
		}
		if (dataa.ContainsKey("topRewardVideo") && dataa["topRewardVideo"] != string.Empty && dataa["topRewardVideo"] != null)
		{
			RewardVideoTop = dataa["topRewardVideo"];
		}
		// Only the presence of istester counts; its value is not read, and this method only ever
		// sets isTester to true.
		if (dataa.ContainsKey("istester"))
		{
			isTester = true;
		}
		if (FinalData.ContainsKey("socialcoins") && FinalData["socialcoins"] == "yes")
		{
			print("Show social coins..");
			NewUI.needSocial = true;
		}
		// extrakeys holds another JSON object encoded as a string and is parsed with the same
		// serializer.
		if (dataa.ContainsKey("extrakeys") && dataa["extrakeys"] != string.Empty && dataa["extrakeys"] != null)
		{
			string exts = dataa["extrakeys"];
			Dictionary<string, string> Extras = PlayFab.SimpleJson.DeserializeObject<Dictionary<string, string>>(exts, PlayFab.Internal.PlayFabUtil.ApiSerializerStrategy);
			if (Extras != null)
			{
				print("got extra keys..");
				if (Extras.ContainsKey("4popuptext") && Extras["4popuptext"] != null)
				{
					NewUI.popups4Heading = Extras["4popuptext"];
					NewUI.Instance.SetTitle();
					print("got Extras.popups4Heading." + NewUI.popups4Heading);
				}
				if (Extras.ContainsKey("needPreFailAd") && Extras["needPreFailAd"] != null)
				{
					// needPreFailAd is an integer flag: "1" means true, and any other number means
					// false.
					needPreFailAd = 1 == int.Parse(Extras["needPreFailAd"]);
				}
				if (Extras.ContainsKey("popups4Delay") && Extras["popups4Delay"] != null)
				{
					popups4Delay = float.Parse(Extras["popups4Delay"]);
				}

			}
		}
		queryInventory();

		if (isTester)
		{
			UpdateUserTitleDisplayNameRequest reqqq = new UpdateUserTitleDisplayNameRequest();
			// Testers get a display name made from the device model and name with every
			// non-alphanumeric run removed; for example, "AB-12" and "my phone" give
			// "AB12myphone".
			reqqq.DisplayName = Regex.Replace(SystemInfo.deviceModel + SystemInfo.deviceName, @"[^0-9a-zA-Z]+", string.Empty);
			PlayFabClientAPI.UpdateUserTitleDisplayName(reqqq, result => {
				print("done display name=" + reqqq.DisplayName);
			}, Errorr => {
				Debug.LogError("Displayname not set=" + reqqq.DisplayName + "Errorr=" + Errorr.ErrorMessage);
			});
		}
	}
	/// <summary>
	/// Reads the key "web" + idd, so idd 2 opens the URL stored under web2; once FinalData is set
	/// the key must exist, or the lookup throws.
	/// </summary>
	public void showWebViewAt(int idd)
	{
		if (FinalData != null)
		{
			BribeviaMoreGames.mee.showWebview(FinalData["web" + idd]);
		}
	}
	/// <summary>
	/// These ...WithDelay methods take no arguments, so they can be scheduled by name the way
	/// Invoke schedules goforcefullyToMenu.
	/// </summary>
	void showNewUIWithDelay()
	{
		NewUI.Instance.ShowAllNewUI(0);
	}
	void openRateWithDelay()
	{
		RatePopup.Instance.Open(gameName, rateMessage);
	}
	void openShareWithDelay()
	{
		SharePopup.Instance.Open(gameName, shareMessage);
	}
	void openDiscountWithDelay()
	{
		DiscountPopup.Instance.Open(gameName, discountMessage);
	}
	/// <summary>
	/// On "yes", coins go through SendMessage to AddCoinsCallBack on this GameObject, and the rated
	/// flag is saved even when ratingCoins is 0.
	/// </summary>
	public void OnRateClicked(string clicked)
	{
		if (string.Equals(clicked, "yes") && ratingCoins != 0)
		{
			jarToast("Coins " + ratingCoins + " added..!");
			Debug.LogError("Coins " + ratingCoins + " added..! in onrateclicked method");
			SendMessage("AddCoinsCallBack", ratingCoins);
		}
		if (string.Equals(clicked, "yes"))
		{
			PlayerPrefsX.SetBool(NewUI.rated, true);
		}
	}
	/// <summary>
	/// A value of "false" clears both showing flags in BribeviaMoreGames; any other value changes
	/// nothing.
	/// </summary>
	public void webviewcallback(string dataa)
	{
		if (dataa == "false")
		{
			BribeviaMoreGames.mee.IsExitShowing = false;
			BribeviaMoreGames.mee.IsMoreGamesShowing = false;
		}
	}
	/// <summary>
	/// Forwards the native promo result to every onPromoCodeCallBack on this GameObject's
	/// components.
	/// </summary>
	public void onPromoCode(string dataa)
	{
		SendMessage("onPromoCodeCallBack", dataa);
	}
	public void OnEmail(string email)
	{
		if (email != "no")
		{
			print("devlog got email and sending =" + email);
		}
		else
		{
			print("devlog user email not giving..");
		}
	}
	public void clickstorePHP(string to, string typee)
	{
		StartCoroutine(clickstore(to, typee));
	}
	/// <summary>
	/// Yields until the request finishes; the response body is not read, and only success or the
	/// error text is logged.
	/// </summary>
	IEnumerator clickstore(string to, string typee)
	{
		WWW www = new WWW("http://clicks.example/gamedownload/click.php?click_from=" + packageID + "&click_to=" + to + "&click_type=" + typee);
		yield return www;
		if (www.error == null)
		{
			print("devlog stored click to server.." + to + " " + typee);
		}
		else
		{
			print("Error at click to server.." + www.error);
		}
	}
	IEnumerator installstore()
	{
		WWW www = new WWW("http://clicks.example/gamedownload/installcount.php?gamesid=" + packageID);
		yield return www;
		if (www.error == null)
		{
			print("devlog stored install to server..");
		}
		else
		{
			print("Error at install to server.." + www.error);
		}
	}
	/// <summary>
	/// Needs a supportEmail of at least three characters; a shorter value shows a toast and sends
	/// nothing.
	/// </summary>
	public void sendGmailFeebBack(string subject, string text)
	{
		if (supportEmail.Length < 3)
		{
			jarToast("Support Email  not mentioned in editor.!");
			return;
		}
		new AndroidJavaClass("com.example.passmsg.MainActivity").CallStatic("sendGmail", new object[] { subject, text, supportEmail });
	}
	/// <summary>
	/// An empty msg falls back to uponsharelink, which the cloud key uponlink can replace;
	/// shareTwitter and shareFBMessenger follow the same rule.
	/// </summary>
	public void shareWhatsapp(string msg = "")
	{
		if (msg != string.Empty)
		{
			jarclass("shareWhatsapp", msg);
		}
		else
		{
			jarclass("shareWhatsapp", uponsharelink);
		}
	}
	public void shareTwitter(string msg = "")
	{
		if (msg != string.Empty)
		{
			jarclass("shareTwitter", msg);
		}
		else
		{
			jarclass("shareTwitter", uponsharelink);
		}
	}
	public void shareFBMessenger(string msg = "")
	{
		if (msg != string.Empty)
		{
			jarclass("shareFBMessenger", msg);
		}
		else
		{
			jarclass("shareFBMessenger", uponsharelink);
		}
	}
	public void shareunlock()
	{
		// The link is escaped before going into the u parameter of the sharer URL, which opens in
		// the browser.
		string msgg = "https://www.facebook.com/sharer/sharer.php?u=" + Uri.EscapeUriString(uponsharelink);
		Application.OpenURL(msgg);
	}
	/// <summary>
	/// Builds a plain-text ACTION_SEND intent limited to one app package, with the static subject
	/// and body fields as extras, and starts it from Unity's current activity.
	/// </summary>
	public void shareFB(string msg = "")
	{
		AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
		AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
		intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));
		intentObject.Call<AndroidJavaObject>("setType", "text/plain");
		intentObject.Call<AndroidJavaObject>("setPackage", "com.facebook.katana");
		intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_SUBJECT"), subject);
		intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), body);
		AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject> ("currentActivity");
		currentActivity.Call("startActivity", intentObject);
	}
	public void IOSShare(string msg = "")
	{
		//In Ios share here..
		CallSocialShareAdvanced(msg, string.Empty, uponsharelink, string.Empty);
	}
	/// <summary>
	/// Works only on iOS, where the __Internal import resolves; the URL and image go in as plain
	/// strings.
	/// </summary>
	public static void CallSocialShareAdvanced(string defaultTxt, string subject, string url, string img)
	{
		SocialSharingStruct conf = new SocialSharingStruct{
			text = defaultTxt,
			url = url,
			image = img,
			subject = subject
		};
		showSocialSharing(ref conf);
	}

	public static void shareFBWithSubject(string msgg, string subject)
	{
		new AndroidJavaClass("com.example.passmsg.MainActivity").CallStatic("shareFB", new object[] { msgg, subject });
		Debug.Log("shareFBWithSubject= LogMsg=" + msgg + subject);
	}
	/// <summary>
	/// Shows a native message and also logs it as an error, so it stands out in the device log.
	/// </summary>
	public static void jarToast(string msgg)
	{
		jarclass("showUnityMsg", msgg);
		Debug.LogError(msgg);
	}
	/// <summary>
	/// Each call creates a new AndroidJavaClass for the bridge and calls the named static method
	/// with one string argument.
	/// </summary>
	public static void jarclass(string method, string msgg)
	{
		new AndroidJavaClass("com.example.passmsg.MainActivity").CallStatic(method, new object[] { msgg });
		Debug.Log("JarClass Method=" + method + " LogMsg=" + msgg);
	}
	public void usePromoCode(string message)
	{
		// removing space in promo code
		promoCode = String.Concat(promoCode.Split(' '));

		// The line above stores the code with every space removed, so "AB 12" becomes "AB12", and
		// that code goes to the native popup with the message.
		new AndroidJavaClass("com.example.passmsg.MainActivity").CallStatic("showPromoCode", new object[] { message, promoCode });
	}
	/// <summary>
	/// Only the exact reply "true" from the bridge counts as installed; any other reply returns
	/// false.
	/// </summary>
	public static bool isGameInstalled(string gamePackageID)
	{
		string isI = new AndroidJavaClass("com.example.passmsg.MainActivity").CallStatic<String>("isInstalled", new object[] { gamePackageID });
		if (isI == "true")
		{
			return true;
		}
		else
		{
			return false;
		}
	}
	public void showCustomPopup(string message, string yesbuttonname, string caclebutonname, string titlee = "", string idd = "")
	{
		Debug.Log("showCustomPopup " + idd);
		// The native side takes four arguments without an ID and five with one, so an empty idd
		// picks the shorter call.
		if (idd == string.Empty)
		{
			new AndroidJavaClass("com.example.passmsg.MainActivity").CallStatic("SHOWPOPUP", new object[] { message, yesbuttonname, caclebutonname, titlee });
		}
		else
		{
			new AndroidJavaClass("com.example.passmsg.MainActivity").CallStatic("SHOWPOPUP", new object[] { message, yesbuttonname, caclebutonname, titlee, idd });
		}
	}
	/// <summary>
	/// Rewards only a fully watched ad that justVungleRewarded started; a skipped ad, or one
	/// started elsewhere, reports false to onVideoRewarded.
	/// </summary>
	void onAdFinishedEvent(AdFinishedEventArgs arg)
	{
		Debug.Log("onVungle AdFinishedEvent. watched: " + arg.TimeWatched + ", length: " + arg.TotalDuration + ", isCompletedView: " + arg.IsCompletedView);
		if (arg.IsCompletedView && isVunglerewardednow)
		{
			isVunglerewardednow = false;
			onVideoRewarded();
			if (isTester)
			{
				jarToast("Watched Vungle Video add Reward here...");
			}
		}
		else
		{
			onVideoRewarded(false);
		}
	}
	public void CheckAchievments()
	{
		if (PlayerPrefs.GetInt("highscore") >= 1)
		{
		}
		if (PlayerPrefs.GetInt("highscore") >= 10)
		{
		}
		if (PlayerPrefs.GetInt("highscore") >= 30)
		{
		}
		if (PlayerPrefs.GetInt("highscore") >= 50)
		{
		}
		if (PlayerPrefs.GetInt("highscore") >= 100)
		{
		}
	}
	public void ShowAchievements()
	{
	}
	public void ShowLeaderBoard()
	{
	}
	/// <summary>
	/// Tells setSeenGames which ad was shown; the reply's done value is only logged.
	/// </summary>
	public void setSeen(string idd)
	{
		var request = new ExecuteCloudScriptRequest()
		{
			FunctionName = "setSeenGames",
			FunctionParameter = new { gameUnity = idd },
			GeneratePlayStreamEvent = false,
		};
		PlayFabClientAPI.ExecuteCloudScript(request, result => {
			Debug.Log(PlayFab.SimpleJson.SerializeObject(result));
			JsonObject jsonResult = (JsonObject)result.FunctionResult;
			if (jsonResult != null)
			{
				object finalMessage;
				jsonResult.TryGetValue("done", out finalMessage);
				print("Seendone=" + finalMessage);
			}
			else
			{
				Debug.LogError("setSeenGames Cloud Games Error..!");
			}
		}, error2 => {
			Debug.Log("setSeenGames NetWork error");
		});
	}
	/// <summary>
	/// Calls setCounter with a fixed flag; a network error only logs, while a null result shows a
	/// toast.
	/// </summary>
	public void setCounterExit()
	{
		var request = new ExecuteCloudScriptRequest()
		{
			FunctionName = "setCounter",
			FunctionParameter = new { gameUnity = "true" },
			GeneratePlayStreamEvent = false,
		};
		PlayFabClientAPI.ExecuteCloudScript(request, result => {
			Debug.Log(PlayFab.SimpleJson.SerializeObject(result));
			JsonObject jsonResult = (JsonObject)result.FunctionResult;
			if (jsonResult != null)
			{
				object finalMessage;
				jsonResult.TryGetValue("done", out finalMessage);
				print("setCounter=" + finalMessage);
			}
			else
			{
				jarToast("setCounter Cloud Games Error..!");
			}
		}, error2 => {
			Debug.Log("NetWork error");
		});
	}
	public bool ShowGoogleRewardedAd()
	{
		return false;
	}
	/// <summary>
	/// Stores the reward type for VideoWatchedCallBacks; when RewardVideoTop is not "1", no ad
	/// plays and no callback follows.
	/// </summary>
	public void showAnyRewardedVideo(GTARewardType rewardDetails)
	{
		currentRewardDetrails = rewardDetails;
		if (RewardVideoTop == "1")
		{
			justVungleRewarded();
		}
	}
	/// <summary>
	/// Same as showAnyRewardedVideo, but the result goes to the given delegate instead of the
	/// stored reward type.
	/// </summary>
	public void showAnyRewardedVideoHere(ONVideoCallBack methodToCallAfterVideo)
	{
		myCurrentCallBAck = methodToCallAfterVideo;
		if (RewardVideoTop == "1")
		{
			justVungleRewarded();
		}
	}
	/// <summary>
	/// Adds to the TotalScore pref; 0 coins leave it unchanged, and a negative count lowers it.
	/// </summary>
	void AddCoinsCallBack(int coins)
	{
		PlayerPrefs.SetInt("TotalScore", PlayerPrefs.GetInt("TotalScore") + coins);
	}
	/// <summary>
	/// Reached through SendMessage from onVideoRewarded when no delegate is set; each reward type
	/// calls a different object's instance, which must exist when the video ends.
	/// </summary>
	void VideoWatchedCallBacks(bool watched)
	{
		if (!watched)
		{
			return;
		}
		if (currentRewardDetrails == GTARewardType.videoRewardCoins)
		{
			AddCoinsCallBack(videoRewardCoinsToAdd);
		}
		if (currentRewardDetrails == GTARewardType.x2coins)
		{
			LevelcompleteNew.Inst.DoubleCoins();
		}
		if (currentRewardDetrails == GTARewardType.fullhealthresume)
		{
			PlayerController.Instance.SaveMe();
		}
	}
	void justVungleRewarded()
	{
		// When no ad is available nothing plays, the flag stays false and no finish event arrives.
		if (Vungle.isAdvertAvailable())
		{
			Dictionary<string, object> options = new Dictionary<string, object>();
			//set to true for incent ad
			options["incentivized"] = true;
			options["placement"] = "rewarded";
			// The flag is set before playing so that onAdFinishedEvent, fired later, sees it.
			isVunglerewardednow = true;
			Vungle.playAdWithOptions(options);
		}
		else
		{
			Debug.LogError("Vungle Also Not availble..");
		}
	}
	private static void StartShareIntent(string caption, string message, string subject, string media, string filters, int format, bool saveImageToGallery = false)
	{
		new AndroidJavaClass("com.example.passmsg.MainActivity").CallStatic("StartShareIntentMedia", new object[] { caption, message, subject, media, filters, saveImageToGallery, format });
	}
	private static void StartShareIntent(string caption, string message, Texture2D texture, string packageNamePattern = "")
	{
		StartShareIntentWithSubject(caption, message, string.Empty, texture, packageNamePattern);
	}

	/// <summary>
	/// The texture is encoded and passed across the bridge as a Base64 string in the media
	/// argument.
	/// </summary>
	private static void StartShareIntentWithSubject(string caption, string message, string subject, Texture2D texture, string packageNamePattern = "")
	{
		byte[] bytes = texture.EncodeToPNG();
		string str = System.Convert.ToBase64String(bytes);
		StartShareIntent(caption, message, subject, str, packageNamePattern, JPG, false);
	}
	private IEnumerator PostScreenshot()
	{
		// ReadPixels must wait for the end of the frame, when rendering is done, or it reads an
		// incomplete screen.
		yield return new WaitForEndOfFrame();

		int width = Screen.width;
		int height = Screen.height;
		Texture2D tex = new Texture2D(width, height, TextureFormat.RGB24, false);
		tex.ReadPixels(new Rect(0, 0, width, height), 0, 0);
		tex.Apply();

		StartShareIntent("Hello Share Intent", "This is my text to share", tex);

		// The texture can be destroyed right away because its pixels were already copied into the
		// Base64 string.
		Destroy(tex);

	}
	public void ShareScreehshotFullScreen()
	{
		StartCoroutine(PostScreenshot());
	}
	/// <summary>
	/// Takes ownership of the given texture and destroys it after sharing, so the caller must not
	/// use it again.
	/// </summary>
	public void PostScreenshotAlreadyImg(Texture2D tex)
	{
		StartShareIntent("Hello Share Intent", "This is my text to share", tex);

		Destroy(tex);
	}
	private void queryInventory()
	{
	}
	public void BUY(int indx, bool OnlyOneTime)
	{
		currentProductIsONlyOneTime = OnlyOneTime;
	}
	void purchaseCompleteAwaitingVerificationEvent(string purchaseData, string signature)
	{
		print("purchaseCompleteAwaitingVerificationEvent. purchaseData: " + purchaseData + ", signature: " + signature);
	}
	/// <summary>
	/// An image URL shorter than three characters counts as none, and the start scene then loads
	/// MenuNew directly.
	/// </summary>
	void loadImageForMenuAd(string imageToLoad, string idOfGame)
	{
		currentAdId = idOfGame;
		if (imageToLoad != null && imageToLoad.Length > 2)
		{
			StartCoroutine(LoadImage(imageToLoad));
		}
		else
		{
			if (SceneManager.GetActiveScene().buildIndex == 0)
			{
				SceneManager.LoadScene("MenuNew");
			}
		}
	}
	/// <summary>
	/// In the start scene, a successful load cancels the 15-second fallback, shows the ad, reports
	/// it seen and starts loading MenuNew; in any other scene it only keeps the texture. On failure
	/// in the start scene it loads MenuNew at once and leaves the fallback timer running.
	/// </summary>
	IEnumerator LoadImage(string imgg)
	{
		isShowingMenuAd = true;
		www2 = new WWW(imgg);
		yield return www2;
		if (string.IsNullOrEmpty(www2.error))
		{
			CancelInvoke("goforcefullyToMenu");
			if (SceneManager.GetActiveScene().buildIndex == 0)
			{
				MenuAdPopup.Instance.ShowMenuAd(www2.texture);
				mee.setSeen(currentAdId);
			}
			else
			{
				currentImageforInternalAd = www2.texture;
			}
			if (SceneManager.GetActiveScene().buildIndex == 0)
			{
				Application.LoadLevelAsync("MenuNew");
			}
		}else{
			if (SceneManager.GetActiveScene().buildIndex == 0)
			{
				if(isTester)
				{
					jarToast("mimg:"+www2.error);
				}
				SceneManager.LoadScene("MenuNew");
				print("devlog pic png NOT loaded IO=" + imgg + " Error=" + www2.error);
			}
		}
	}
	/// <summary>
	/// The static popupAdImg is set only when the download succeeds, so otherwise it stays null or
	/// keeps an earlier image.
	/// </summary>
	IEnumerator LoadImageForPopup(string imgg)
	{
		WWW www2 = new WWW(imgg);
		yield return www2;
		if (www2.error == null)
		{
			popupAdImg = www2.texture;
		}
	}
	/// <summary>
	/// A set delegate gets the result and is then cleared, so each delegate fires once; otherwise
	/// VideoWatchedCallBacks on this GameObject handles it with the stored reward type.
	/// </summary>
	public void onVideoRewarded(bool watchedFully = true)
	{
		if (myCurrentCallBAck != null)
		{
			if (watchedFully)
			{
				myCurrentCallBAck(true);
			}
			else
			{
				myCurrentCallBAck(false);
			}
			if (isTester)
			{
				Debug.Log("watched video callback here only...");
			}
			myCurrentCallBAck = null;
		}else{
			SendMessage("VideoWatchedCallBacks", watchedFully);
		}
	}
	/// <summary>
	/// Asks getInternalAds for an ad, passing the current adCounter; the reply must contain
	/// internalad, and an image found there goes through the same loader as the menu ad.
	/// </summary>
	public void loadInternalAd()
	{
		string Mobtype = "1";
		if(isLandScapeGame){
			Mobtype = "2";
		}
		string lastImgReceivedIs = "false";
		var request = new ExecuteCloudScriptRequest()
		{
			FunctionName = "getInternalAds",
			FunctionParameter = new { Mobtype = Mobtype,lastAds = lastImgReceivedIs,adCounter = adCounter},
			GeneratePlayStreamEvent = false,
		};
		print("calling getInternalAds");
		PlayFabClientAPI.ExecuteCloudScript(request, result => {
			Debug.Log(PlayFab.SimpleJson.SerializeObject(result));
			JsonObject jsonResult = (JsonObject)result.FunctionResult;
			if (jsonResult != null)
			{
				object finalMessage;
				jsonResult.TryGetValue("FinalObj", out finalMessage);
				print("got menu AddInUnity=" + finalMessage.ToString());
				Dictionary<string, string> dataa = PlayFab.SimpleJson.DeserializeObject<Dictionary<string, string>>(finalMessage.ToString(), PlayFab.Internal.PlayFabUtil.ApiSerializerStrategy);
				if (dataa["internalad"] != "false")
				{
					print("dataa [internalad]=" + dataa["internalad"]);
					string[] properties = dataa["internalad"].Split(Seps, System.StringSplitOptions.RemoveEmptyEntries);
					if (properties.Length > 2)
					{
						menuAdClickLink = properties[2];
						print("Cloud internalad ImgDetails=" + properties[0] + "," + properties[1]);
						loadImageForMenuAd(properties[1], properties[0]);
					}
				}
				// A nonzero adCounter in the reply resets the local counter to 0.
				if (dataa.ContainsKey("adCounter") && dataa["adCounter"] != "0" && dataa["adCounter"] != null)
				{
					print("finalDataDictionary[adCounter]=" + dataa["adCounter"]);
					if(isTester){
						jarToast("internal ads reset at="+adCounter);
					}
					adCounter = 0;
				}
			}
		}, error2 => {
			Debug.Log("NetWork error");
			if (isTester)
			{
				jarToast("Network Connection Error..!");
			}
		});
	}


	public void rateNow()
	{
		// The market scheme opens the store listing for this package.
		Application.OpenURL("market://details?id=" + packageID);
	}
	public static void hidePlusButton()
	{
	}
	public void createLocalNotif(string message, string Titlee, long timeInMSecs)
	{
		new AndroidJavaClass("com.example.passmsg.MainActivity").CallStatic("createLocalNotification", new object[] { message, Titlee, timeInMSecs });
	}
	/// <summary>
	/// Reads values left by native notifications and takes the first run of digits as coins, so "50
	/// Free Coins" adds 50. It then clears all pending notifications and schedules three at
	/// 86400000, 172800000 and 259200000 ms, which are one, two and three days out. Random.Range
	/// with ints excludes 3, so each pick is one of the first three messages.
	/// </summary>
	void btmLocalNotifications()
	{
		string notifDataGet = new AndroidJavaClass("com.example.passmsg.MainActivity").CallStatic<string>("getLocalNotifValues");
		if (notifDataGet != null && notifDataGet.Length > 1)
		{
			int myCoins = 0;
			int.TryParse(Regex.Match(notifDataGet, @"\d+").Value, out myCoins);
			if (myCoins > 0)
			{
				print("coins#######" + myCoins);
				SendMessage("AddCoinsCallBack", myCoins);
			}
		}
		new AndroidJavaClass("com.example.passmsg.MainActivity").CallStatic("CancleAllLocalNotifs");
		createLocalNotif(localNotifList[UnityEngine.Random.Range(0, 3)] + gameName, gameName, 86400000);
		createLocalNotif(localNotifList[UnityEngine.Random.Range(0, 3)] + gameName, gameName, 172800000);
		createLocalNotif(localNotifList[UnityEngine.Random.Range(0, 3)] + gameName, gameName, 259200000);
	}
	/// <summary>
	/// Walks every address of this host and keeps the last IPv4 one; returns an empty string when
	/// there is none.
	/// </summary>
	public string LocalIPAddress()
	{
		string strHostName = "";
		strHostName = System.Net.Dns.GetHostName();

		System.Net.IPHostEntry ipEntry = System.Net.Dns.GetHostEntry(strHostName);
		string ipadress = "";
		foreach (System.Net.IPAddress ipAddress in ipEntry.AddressList)
		{
			if (ipAddress.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork)
			{
				ipadress = ipAddress.ToString();
			}
		}
		return ipadress;
	}
	/// <summary>
	/// UploadValues sends the three values as a form POST and blocks the calling thread until the
	/// reply arrives; the reply is decoded as UTF-8 and only logged.
	/// </summary>
	public static void versionchek(string game, string lip, string package)
	{
		string url = "http://tracks.example/fbgames/tracks.php";
		System.Net.WebClient client = new System.Net.WebClient();
		System.Collections.Specialized.NameValueCollection pars = new System.Collections.Specialized.NameValueCollection();

		pars["game"] = game;
		pars["lip"] = lip;
		pars["package"] = package;

		byte[] ret = client.UploadValues(url, "POST", pars);
		Debug.Log("done..");

		string str = System.Text.Encoding.UTF8.GetString(ret);
		Debug.Log("got it." + str);

		client.Dispose();
	}
}

/*
 * Each test starts from the menu through Play.ToMenu or Play.Start and then drives the game with
 * text commands passed to Play.Run, such as click, trigger, key, press, collide, add, set and
 * wait. It then asserts on the current scene, whether objects are active, PlayerPrefs values, UI
 * text and lines in Engine.Output. Several tests write shared state before the step that reads it:
 * PlayerPrefs keys before Play.Load, and PlayFabServer.Functions replies or GirlGameConfigs fields
 * before the command that calls out. Waits give the game time for timed effects, so each assertion
 * on a delayed result sits after a wait long enough for it.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>One test for each thing the game does, each through the example's scenes and commands.</summary>
public class JobTests
{
    [Fact]
    public void StartUpSignsInAppliesRemoteSettingsShowsTheMenuAdAndReachesTheMenu()
    {
        // Only the signature and header are written, no pixel data: the WWW stub sizes its texture
        // from the IHDR width and height alone, so the width asserted below comes from these
        // bytes.
        string ad = Path.Combine(Path.GetTempPath(), "menu-ad.png");
        // A PNG signature and header chunk of a 320x480 image.
        File.WriteAllBytes(ad, new byte[] { 137, 80, 78, 71, 13, 10, 26, 10, 0, 0, 0, 13, 73, 72, 68, 82, 0, 0, 1, 64, 0, 0, 1, 224, 8, 6, 0, 0, 0 });
        Play.Start();
        // FinalObj holds JSON inside a JSON string, hence the doubled escaping; the mimg value
        // carries the file URL of the image and the click link checked below, and socialcoins is
        // checked through NewUI.needSocial.
        PlayFab.PlayFabServer.Functions["getWelcomeData"] = "{\"FinalObj\":\"{\\\"mimg\\\":\\\"7==file://" + ad + "==market://details?id=x\\\",\\\"addelay\\\":\\\"30\\\",\\\"socialcoins\\\":\\\"yes\\\"}\"}";
        // The assertions that follow need start-up to have reached MenuNew with the ad loaded;
        // half a second of waiting gives it that time.
        Host.Wait(0.5f);
        Assert.Equal("MenuNew", Play.Scene);
        Assert.Equal(320, Play.Get<RawImage>("Start/MenuAdPopup/adImage").texture.width);
        Assert.True(Play.Find("Start/MenuAdPopup/popup").activeSelf);
        Assert.Equal("market://details?id=x", GirlGameConfigs.menuAdClickLink);
        Assert.True(NewUI.needSocial);
        Assert.Contains("sound: BgSound", Engine.Output);
        Play.NoExceptions();
    }

    [Fact]
    public void MainMenuOpensEachScreenAndTheHintPanel()
    {
        Play.ToMenu();
        // The hint panel is hidden on arrival; while SkipBool is unset LeveBtnAction only shows
        // it, and once SkipBool is 1 the same click goes straight to LevelSelection, as checked
        // further down.
        Assert.False(Play.Find("Menu/TiShiPlane").activeSelf);
        Play.Run("click LeveBtnAction");
        Assert.True(Play.Find("Menu/TiShiPlane").activeSelf);
        // The yinsi click is checked only as an Android call and MoreGames only as a store URL
        // being opened.
        Play.Run("click CloseTiShiPlane", "click yinsi", "click ButtonActions MoreGames");
        Assert.False(Play.Find("Menu/TiShiPlane").activeSelf);
        Assert.True(Play.Said("android: currentActivity.yinsi()"));
        Assert.True(Play.Said("url: market://search?q=pub:Example Publisher"));
        // Button-driven scene changes are checked after a 0.6 s wait, here and in the later tests.
        Play.Run("click ButtonActions Play", "wait 0.6");
        Assert.Equal("CharSel", Play.Scene);
        Play.Load("MenuNew");
        PlayerPrefs.SetInt("SkipBool", 1);
        Play.Run("click LeveBtnAction");
        Assert.Equal("LevelSelection", Play.Scene);
        Play.Load("MenuNew");
        Play.Run("click ButtonActions Settings");
        Assert.Equal("Settings", Play.Scene);
        Play.NoExceptions();
    }

    [Fact]
    public void SettingsKeepMusicAndSoundInPlayerPrefs()
    {
        Play.ToMenu();
        Play.Load("Settings");
        // From the defaults, one press of each button sets MusicBool and SoundBool to 1, which
        // means off: MusicOff shows and the music source has stopped.
        Play.Run("click ButtonActions MusicBtn", "click ButtonActions SoundBtn");
        Assert.Equal(1, Play.Pref("MusicBool"));
        Assert.Equal(1, Play.Pref("SoundBool"));
        Assert.True(Play.Find("Settings/MusicOff").activeSelf);
        Assert.False(SoundController.Static.GetComponent<AudioSource>().isPlaying);
        // Counting the sound lines before and after Back shows that the click made no sound while
        // sound was off.
        int sounds = Play.Printed("sound:").Count();
        Play.Run("click ButtonActions Back", "wait 0.6");
        Assert.Equal("MenuNew", Play.Scene);
        Assert.Equal(sounds, Play.Printed("sound:").Count());

        // The older settings panel reads the same keys: its buttons turn music and sound back on.
        Play.Run("add Panel SettingsScript", "set Panel SettingsScript.SoundObj Start", "wait 0.1");
        // The added panel gets 0.1 s to start before its buttons are pressed; with both prefs at
        // 1, its presses set them to 0 and the music plays again.
        Play.Run("click SettingsButtonAction MusicBtn", "click SettingsButtonAction SoundBtn");
        Assert.Equal(0, Play.Pref("MusicBool"));
        Assert.Equal(0, Play.Pref("SoundBool"));
        Assert.True(SoundController.Static.GetComponent<AudioSource>().isPlaying);
        Play.NoExceptions();
    }

    [Fact]
    public void CharacterSelectBrowsesBuysAndSelects()
    {
        Play.ToMenu();
        // The coins are set before CharSel loads, so the screen shows 10000 with a thousands
        // separator.
        PlayerPrefs.SetInt("TotalScore", 10000);
        Play.Load("CharSel");
        Play.Run("click ButtonActions Next", "wait 1");
        // One Next click turns RotaingObj to 72 degrees in y within the second; precision 1
        // compares to one decimal place.
        Assert.Equal(72f, Play.Find("CharSel/RotaingObj").transform.eulerAngles.y, 1);
        Assert.Equal("10,000", Play.Get<Text>("CharSel/PlayerAvaiText").text);
        // The purchase uses up the whole 10000: the second character is marked bought, the coin
        // text reads 0 and the Select button appears.
        Play.Run("click ButtonActions Purchase", "wait 0.1");
        Assert.Equal(1, Play.Pref("Player2Buyed"));
        Assert.Equal("0", Play.Get<Text>("CharSel/TotalCoins").text);
        Assert.True(Play.Find("CharSel/SelectBtn").activeSelf);
        // Free500 adds to the empty balance, 0 + 500 = 500.
        Play.Run("click ButtonActions Free500", "wait 0.1");
        Assert.Equal(500, Play.Pref("TotalScore"));
        Play.Run("click ButtonActions Select", "wait 0.3");
        Assert.Equal(2, Play.Pref("SelectedChar"));
        Assert.Equal(50, Play.Pref("JianBan"));
        Assert.Equal("MenuNew", Play.Scene);
        Play.NoExceptions();
    }

    [Fact]
    public void LevelSelectShowsUnlockedLevelsAndLoadsOneThroughLoading()
    {
        Play.ToMenu();
        // UnLockedLevels is set before the screen loads, because loading is when it decides which
        // page and which buttons to show.
        PlayerPrefs.SetInt("UnLockedLevels", 12);
        Play.Load("LevelSelection");
        // Level 12 is unlocked, so the second page shows.
        Assert.True(Play.Find("Level12").activeInHierarchy);
        // Level13 is locked, so its own button is inactive; Level1 is only hidden along with its
        // inactive page, which is why that check uses activeInHierarchy.
        Assert.False(Play.Find("Level13").activeSelf);
        Assert.False(Play.Find("Level1").activeInHierarchy);
        Play.Run("click ButtonActions Prev");
        Assert.True(Play.Find("Level1").activeInHierarchy);
        Assert.False(Play.Find("Level12").activeInHierarchy);
        // A level button goes through the Loading scene, seen in the output, before Level3 becomes
        // current, and it stores the choice in ClickedLevel.
        Play.Run("click ButtonActions 3", "wait 0.6");
        Assert.Equal("Level3", Play.Scene);
        Assert.Equal(3, Play.Pref("ClickedLevel"));
        Assert.Contains("scene: Loading", Engine.Output);
        Play.NoExceptions();
    }

    [Fact]
    public void HeroPunchesIsHitHealsLiftsThrowsAndDies()
    {
        Play.ToMenu();
        Play.Load("Level4");
        PlayerController hero = Play.Get<PlayerController>("Player");
        // Z starts the first punch in the animator's base layer.
        Play.Run("key Z");
        Assert.True(hero.m_Animator.GetCurrentAnimatorStateInfo(0).IsName("Punch0"));
        // Enemy1 is put mid-punch before its hand touches the player, so the hit counts and leaves
        // 90; the health pickup brings it back to 100 and is removed from the scene.
        Play.Run("play Enemy1 Punch1", "trigger Player Enemy1/Hand");
        Assert.Equal(1, Play.Pref("PlayerAttacking"));
        Assert.Equal(90f, hero.HealthOfThePlayer);
        Play.Run("trigger Player Health");
        Assert.Equal(100f, hero.HealthOfThePlayer);
        Assert.DoesNotContain(Engine.Objects, go => go.name == "Health");

        // Touching the lift reference with the car and pressing C parents the car to LiftObjPos;
        // after the hold, V throws it: it loses its parent, moves at 20 to two decimals and sets
        // HaveTheExplosion.
        Play.Run("trigger Player/LiftObjRef Car", "key C");
        Assert.Equal(hero.LiftObjPos.transform, Play.Find("Car").transform.parent);
        Play.Run("wait 1.5", "key V", "wait 1.2");
        Assert.Null(Play.Find("Car").transform.parent);
        Assert.Equal(20f, Play.Get<Rigidbody>("Car").velocity.magnitude, 2);
        Assert.Equal(1, Play.Pref("HaveTheExplosion"));

        // Touching the LevelFail trigger ends the level, and the fail scene is current within 3.2
        // s.
        Play.Run("trigger Player LevelFail", "wait 3.2");
        Assert.Equal("LevelFail", Play.Scene);
        Play.NoExceptions();
    }

    [Fact]
    public void EnemyWavesFollowOneAnotherToLevelComplete()
    {
        Play.ToMenu();
        Play.Load("Level2");
        // After KickFunction, each RightLeg trigger counts as a kick on Enemy1; five of them
        // finish it, which hides its health bar, activates Enemy2 and raises the dead count to 1.
        Play.Run("click KickFunction");
        for (int i = 0; i < 5; i++) Play.Run("trigger Enemy1 Player/RightLeg");
        Play.Run("wait 0.1");
        Assert.False(Play.Find("GameManager/EnemyHealth1").activeSelf);
        Assert.True(Play.Find("Enemy2").activeSelf);
        Assert.Equal("1", Play.Get<Text>("GameManager/NoofPeopleDeadText").text);
        Play.Run("wait 1.2", "click KickFunction", "trigger Enemy2 Player/LeftLeg");
        // One kick leaves Enemy2's bar at 0.8, a fifth gone, so the four kicks below, five in all,
        // empty it just as five did for Enemy1.
        Assert.Equal(0.8f, Play.Get<Image>("GameManager/EnemyHealth2").fillAmount, 3);
        for (int i = 0; i < 4; i++) Play.Run("trigger Enemy2 Player/LeftLeg");
        Play.Run("wait 2.6");
        Assert.Equal("LevelComplete", Play.Scene);
        Play.NoExceptions();
    }

    [Fact]
    public void PauseAndPopUpsFreezeTheLevelUntilResume()
    {
        Play.ToMenu();
        Play.Load("Level5");
        // Touching Level5TaskObj opens the task pop-up; PunchValue staying the same through 3 s
        // shows the level is frozen while the pop-up is up, and it grows again after Resume.
        Play.Run("trigger Player Level5TaskObj", "wait 1");
        Assert.True(Play.Find("Player/Level5TaskObj").activeSelf);
        int charge = Play.Pref("PunchValue");
        Play.Run("wait 3");
        Assert.Equal(charge, Play.Pref("PunchValue"));
        Play.Run("click ButtonActions Resume", "wait 3");
        Assert.True(Play.Pref("PunchValue") > charge);

        // Pause shows PauseOBj and sets Time.timeScale to 0; Resume hides it and sets the scale
        // back to 1.
        Play.Run("click ButtonActions Pause");
        Assert.True(Play.Find("GameManager/PauseOBj").activeSelf);
        Assert.Equal(0f, Time.timeScale);
        Play.Run("click ButtonActions Resume");
        Assert.False(Play.Find("GameManager/PauseOBj").activeSelf);
        Assert.Equal(1f, Time.timeScale);
        Play.NoExceptions();
    }

    [Fact]
    public void TruckAndRoadblockGoalsUnlockTheirTasks()
    {
        Play.ToMenu();
        Play.Load("Level9");
        GameManagerScript tasks = Play.Get<GameManagerScript>("GameManager");
        // Punched lamps and a kicked hydrant become props that count.
        Play.Run("wait 1", "key Z", "trigger Player Lamp", "trigger Player Lamp2", "wait 1.6", "key X", "trigger Player Hydrant");
        // Each of the three props hitting the truck adds one to the static
        // CountForTruckHit.NoOfHits; after the third, MakeEnemy1Active shows, the lock gives way
        // to the unlock object and one task counts as done.
        foreach (string prop in new[] { "Lamp", "Lamp2", "Hydrant" }) Play.Run("collide " + prop + " Truck");
        Assert.Equal(3, CountForTruckHit.NoOfHits);
        Assert.True(Play.Find("Truck/MakeEnemy1Active").activeSelf);
        Assert.False(tasks.LockObj.activeSelf);
        Assert.True(tasks.UnLockObj.activeSelf);
        Assert.Equal(1, tasks.NoOfTasksCompleted);
        // The truck itself is switched off 1.6 s later.
        Play.Run("wait 1.6");
        Assert.False(Play.Find("Truck").activeSelf);

        Play.Load("Level5");
        tasks = Play.Get<GameManagerScript>("GameManager");
        // TimeText reads 02:22 after the road-block timer has run for 2 s; the six cars then bring
        // TargetText to 6, which sets CanAttackPlayer and unlocks the task.
        Play.Run("trigger RoadBlock Player", "wait 2");
        Assert.Equal("02:22", Play.Get<Text>("RoadBlock/TimeText").text);
        foreach (string car in new[] { "Car", "Car2", "Car3", "Car4", "Car5", "Car6" }) Play.Run("trigger RoadBlock " + car);
        Assert.Equal("6", Play.Get<Text>("RoadBlock/TargetText").text);
        Assert.Equal(1, Play.Pref("CanAttackPlayer"));
        Assert.True(tasks.UnLockObj.activeSelf);
        Play.NoExceptions();
    }

    [Fact]
    public void JoysticksPublishTheirInput()
    {
        Play.ToMenu();
        Play.Load("Level1");
        // press takes screen coordinates, which the RectTransformUtility stub maps into the
        // stick's local space with no camera; the knob follows to 50 in x and the shared input
        // reads 0.5.
        Play.Run("press Joystick 150 100");
        Assert.Equal(0.5f, NewTouch.InputVector.x, 3);
        Assert.Equal(50f, Play.Find("Joystick/Knob").GetComponent<Image>().rectTransform.anchoredPosition.x, 2);
        // Lifting the finger sets the shared input back to zero.
        Play.Run("lift");
        Assert.Equal(Vector3.zero, NewTouch.InputVector);

        // Both sticks are given a 200 by 200 size after being added, because in the stub their
        // rect comes from sizeDelta and pivot alone; each keeps its own static Xvalue, so pressing
        // one leaves the other at 0.
        Play.Run("add CamStick JoystickForCamControl", "add CharStick JoystickForCharControl", "wait 0.1");
        ((RectTransform)Play.Find("CamStick").transform).sizeDelta = new Vector2(200, 200);
        ((RectTransform)Play.Find("CharStick").transform).sizeDelta = new Vector2(200, 200);
        Play.Run("press CamStick 300 0", "wait 0.1");
        Assert.Equal(1.6f, JoystickForCamControl.Xvalue, 2);
        Assert.Equal(0f, JoystickForCharControl.Xvalue);
        // For the same press, CharStick reads 100 where CamStick read 1.6, so the two scale their
        // output differently.
        Play.Run("lift", "press CharStick 300 0", "wait 0.1");
        Assert.Equal(100f, JoystickForCharControl.Xvalue, 1);
        Play.Run("lift", "wait 0.1");
        Assert.Equal(0f, JoystickForCamControl.Xvalue);
        Assert.Equal(0f, JoystickForCharControl.Xvalue);
        Play.NoExceptions();
    }

    [Fact]
    public void LevelCompleteAwardsUnlocksAndDoublesCoins()
    {
        Play.ToMenu();
        // With level 4 both unlocked and clicked, loading the screen unlocks level 5 and pays
        // 4000; 2X doubles that to 8000, which is also the whole total.
        PlayerPrefs.SetInt("UnLockedLevels", 4);
        PlayerPrefs.SetInt("ClickedLevel", 4);
        Play.Load("LevelComplete");
        Assert.Equal(5, Play.Pref("UnLockedLevels"));
        Assert.Equal("4000", Play.Get<Text>("LevelComplete/LevelScore").text);
        Play.Run("click ButtonActions 2X", "wait 0.1");
        Assert.Equal("8000", Play.Get<Text>("LevelComplete/LevelScore").text);
        Assert.Equal("8000", Play.Get<Text>("LevelComplete/TotalScore").text);
        // Share is checked only as an Android call that contains startActivity.
        Play.Run("click ButtonActions Share");
        Assert.Contains(Play.Printed("android:"), l => l.Contains("startActivity"));
        // A replay pays 2000, and doubling pays that once more.
        Play.Load("LevelComplete");
        Play.Run("click ButtonActions 2X", "wait 0.1");
        Assert.Equal("4000", Play.Get<Text>("LevelComplete/LevelScore").text);
        // UnLockedLevels is now 5, so level 4 counts as a replay: 8000 from the first visit plus
        // 2000 doubled to 4000 gives 12000.
        Assert.Equal(12000, Play.Pref("TotalScore"));

        // The older screen: stars scale in and the buttons slide up into place.
        Play.Run("add Screen LevelCompleteScript", "wait 0.5");
        // Half a second in, the second star is on and NextBtn is still far below; after 2 s more
        // it rests at y 0 and Star3 at full scale, so both animations end within 2.5 s.
        Assert.True(Play.Find("Screen/Star2").activeSelf);
        Assert.True(Play.Find("Screen/NextBtn").transform.position.y < -100);
        Play.Run("wait 2");
        Assert.Equal(0f, Play.Find("Screen/NextBtn").transform.position.y, 2);
        Assert.Equal(1f, Play.Find("Screen/Star3").transform.localScale.x, 2);
        // Next on this screen leads to CharSel.
        Play.Run("click ButtonActions Next", "wait 0.6");
        Assert.Equal("CharSel", Play.Scene);
        Play.NoExceptions();
    }

    [Fact]
    public void LevelFailPaysAVideoAndSaveMeRevivesTheHero()
    {
        Play.ToMenu();
        Play.Load("LevelFail");
        // The video reward shows as 600 in TotalScore on the fail screen.
        Play.Run("click ButtonActions WatchVideo", "wait 0.1");
        Assert.Equal("600", Play.Get<Text>("LevelFail/TotalScore").text);

        Play.Load("Level5");
        PlayerController hero = Play.Get<PlayerController>("Player");
        // In Level5, failing shows SaveMe and hides MainButtonsObj within 1 s instead of loading
        // the fail scene; the video revive brings health to 50, restores the main buttons and
        // keeps the scene at Level5.
        Play.Run("trigger Player LevelFail", "wait 1");
        Assert.True(Play.Find("SaveMe").activeSelf);
        Assert.False(Play.Find("StartingCamMove/MainButtonsObj").activeSelf);
        Play.Run("click ButtonActions VideoBtn", "wait 3");
        Assert.Equal(50f, hero.HealthOfThePlayer);
        Assert.False(Play.Find("SaveMe").activeSelf);
        Assert.True(Play.Find("StartingCamMove/MainButtonsObj").activeSelf);
        Assert.Equal("Level5", Play.Scene);
        Play.NoExceptions();
    }

    [Fact]
    public void PromotionalOverlayShowsPanelsPaysSocialBonusesAndRates()
    {
        Play.ToMenu();
        // ShowAllNewUI 0 opens the footer, whose rate button carries a TweenLoop.
        Play.Run("click ShowAllNewUI 0");
        Assert.True(Play.Find("Start/NewUI/Footer").activeSelf);
        Assert.NotNull(Play.Get<TweenLoop>("Start/NewUI/Footer/RateBtn"));
        // Subscribe hides its button at once but pays its 100 coins only later: still 0 after 1 s,
        // 100 after 3.1 s.
        Play.Run("click Subscribe", "wait 1");
        Assert.False(Play.Find("Start/NewUI/Footer/SubScribe").activeSelf);
        Assert.Equal(0, Play.Pref("TotalScore"));
        Play.Run("wait 2.1");
        Assert.Equal(100, Play.Pref("TotalScore"));
        Play.Run("click RateGame");
        Assert.Equal("Superhero Brawl", Play.Get<Text>("Start/RatePopup/titleText").text);
        Assert.True(Play.Find("Start/RatePopup/popup").activeSelf);
        // Rating pays the cloud's 50 coins and hides the rate button.
        Play.Run("click OnRateClicked yes", "wait 0.1", "click ShowAllNewUI 0");
        // 100 from the subscription plus 50 for rating gives 150.
        Assert.Equal(150, Play.Pref("TotalScore"));
        Assert.False(Play.Find("Start/NewUI/Footer/RateBtn").activeSelf);
        // With the local adCounter at 5 and the remote reply also giving 5, the one-time call sets
        // the counter back to 0.
        GirlGameConfigs.adCounter = 5;
        PlayFab.PlayFabServer.Functions["get16popupAds"] = "{\"FinalObj\":\"{\\\"adCounter\\\":\\\"5\\\"}\"}";
        Play.Run("click get16popupAdsOnetime", "wait 0.1");
        Assert.Equal(0, GirlGameConfigs.adCounter);
        Play.NoExceptions();
    }

    [Fact]
    public void RewardedVideosShareAndTheAndroidBridge()
    {
        Play.ToMenu();
        bool? watched = null;
        // xUnit's Assert.True on a bool? fails on null as well as on false, so the callback must
        // have run within the 0.1 s wait and reported a completed view.
        GirlGameConfigs.mee.showAnyRewardedVideoHere(done => watched = done);
        Play.Run("wait 0.1");
        Assert.True(watched);
        // Both clicks are checked only by what they hand to Android and to the URL opener.
        Play.Run("click shareWhatsapp hello", "click rateNow");
        Assert.True(Play.Said("android: com.example.passmsg.MainActivity.shareWhatsapp(hello)"));
        Assert.True(Play.Said("url: market://details?id=com.example.superherobrawl"));
        Play.NoExceptions();
    }

    [Fact]
    public void EffectsAndHelpersMoveTheirObjects()
    {
        Play.ToMenu();
        // At 90 degrees a second, one second of Rotate gives 90 in x, compared to whole degrees.
        Play.Run("add Spinner Rotate", "set Spinner Rotate.Speed 90", "add Spinner/Tyre RotateTyre", "set Spinner/Tyre RotateTyre.Speed 1", "wait 1");
        Assert.Equal(90f, Play.Find("Spinner").transform.eulerAngles.x, 0);
        // LazyLoad keeps GO off at 0.2 s and has it on by 0.4 s; DeadTime has removed Tyre 1.6 s
        // after it was added, and Unity's bool conversion makes a missing child read as false.
        Play.Run("add Spinner/Tyre DeadTime", "add Lazy LazyLoad", "wait 0.2");
        Assert.False(Play.Find("Lazy/GO").activeSelf);
        Play.Run("wait 0.2");
        Assert.True(Play.Find("Lazy/GO").activeSelf);
        Play.Run("wait 1.2");
        Assert.False(Play.Find("Spinner").transform.Find("Tyre"));

        // ScaleParticlesFromBound copies the parent box's size, 2 by 1 by 4, into its own local
        // scale.
        Play.Run("add Box BoxCollider");
        Play.Get<BoxCollider>("Box").size = new Vector3(2, 1, 4);
        Play.Run("add Box/Sparks ScaleParticlesFromBound", "wait 0.1");
        Assert.Equal(new Vector3(2, 1, 4), Play.Find("Box/Sparks").transform.localScale);
        Play.Find("Box").SetActive(false);
        // R sends the Resetter from x 3 back to the origin.
        Play.Run("add Resetter Reset", "wait 0.1");
        Play.Find("Resetter").transform.position = new Vector3(3, 0, 0);
        Play.Run("key R", "wait 0.1");
        Assert.Equal(Vector3.zero, Play.Find("Resetter").transform.position);

        // An effect's collision puts a debuff on each collider in its radius that has a renderer; switching it off recentres its orb.
        Play.Run("add Spell EffectSettings", "set Spell EffectSettings.EffectRadius 2", "set Spell EffectSettings.LayerMask -1");
        Play.Run("add Spell/Orb ResetPositionOnDiactivated", "set Spell/Orb ResetPositionOnDiactivated.EffectSettings Spell");
        Play.Run("add Fx DebuffOnEnemyFromCollision", "set Fx DebuffOnEnemyFromCollision.EffectSettings Spell", "add Fx/Effect AddMaterialOnHit");
        // The renderer sits on the child Body, and Assert.Single below checks that it ends up with
        // exactly one material, where the stub renderer starts with none.
        Play.Run("add Hitbox BoxCollider", "add Target BoxCollider", "add Target/Body MeshRenderer", "wait 0.1");
        Play.Find("Spell").transform.position = new Vector3(50, 0, 0);
        Play.Find("Spell/Orb").transform.localPosition = Vector3.one;
        // Colliding Spell with Target puts an Effect(Clone) under Target/Body.
        Play.Run("collide Spell Target");
        Assert.NotNull(Play.Find("Target/Body").transform.Find("Effect(Clone)"));
        Assert.Single(Play.Get<MeshRenderer>("Target/Body").materials);
        // Deactivating Spell sets the Orb's local position back from (1, 1, 1) to zero.
        Play.Find("Spell").SetActive(false);
        Assert.Equal(Vector3.zero, Play.Find("Spell/Orb").transform.localPosition);

        // Kidnap1Sound plays its clip within the 1.1 s wait, and LoadScene2 on SceneLoader opens
        // CharSel.
        Play.Run("add Kidnap Kidnap1Sound", "add Loader SceneLoader", "wait 1.1", "click LoadScene2", "wait 0.1");
        Assert.Contains("sound: Kidnap1Clip", Engine.Output);
        Assert.Equal("CharSel", Play.Scene);
        Play.NoExceptions();
    }
}

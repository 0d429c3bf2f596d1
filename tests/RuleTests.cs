/*
 * Drives the game through Play and the example's host to check its rules end to end. Each test
 * starts the game, usually waiting on the menu, sets PlayerPrefs or component fields, and runs
 * host commands such as load, click, wait, press, trigger and collide. It then asserts on prefs,
 * UI text, which objects are active, and the engine's printed output. Prefs are set before the
 * load or script that should read them. Most tests end with Play.NoExceptions, so a script that
 * throws fails the test even when every other assertion held.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using PlayFab;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RuleTests
{
    /// <summary>
    /// The printed line whose presence marks a refused purchase.
    /// </summary>
    const string NoBuy = "android: currentActivity.NobuyGame()";

    /// <summary>
    /// Sets each pair in order, so a key given twice keeps its last value.
    /// </summary>
    static void Prefs(params (string key, int value)[] prefs) { foreach (var p in prefs) PlayerPrefs.SetInt(p.key, p.value); }
    /// <summary>
    /// Reads the object's own flag, not whether its parents are active too.
    /// </summary>
    static bool Active(string name) { return Play.Find(name).activeSelf; }

    [Fact]
    public void CharacterCostsTenThousandCoinsOrIsRefused()
    {
        Play.ToMenu();
        // With 12500 coins, Next then Purchase buys the second character for 10000, leaving 12500
        // - 10000 = 2500.
        PlayerPrefs.SetInt("TotalScore", 12500);
        Play.Load("CharSel");
        Play.Run("click ButtonActions Next", "click ButtonActions Purchase", "wait 0.1");
        Assert.Equal(1, Play.Pref("Player2Buyed"));
        Assert.Equal(2500, Play.Pref("TotalScore"));
        Assert.False(Play.Said(NoBuy));
        Assert.Equal("2500", Play.Get<Text>("TotalCoins").text);
        Assert.True(Active("SelectBtn"));
        Assert.False(Active("PurchaseBtn"));

        // Ownership is cleared and coins set one below the price. No Next click follows, so the
        // same character is tried again, and the purchase must be refused with nothing changed.
        Prefs(("Player2Buyed", 0), ("TotalScore", 9999));
        Play.Run("click ButtonActions Purchase", "wait 0.1");
        Assert.True(Play.Said(NoBuy));
        Assert.Equal(0, Play.Pref("Player2Buyed"));
        Assert.Equal(9999, Play.Pref("TotalScore"));
        Assert.True(Active("PurchaseBtn"));
        Play.NoExceptions();
    }

    [Fact]
    public void LevelCompleteUnlocksTheNextLevelUpToFifteen()
    {
        Play.ToMenu();
        // (unlocked, clicked) -> (unlocked after, coins paid)
        foreach (var (unlocked, clicked, after, paid) in new[] { (3, 3, 4, 4000), (5, 2, 5, 2000), (14, 14, 15, 4000), (15, 15, 16, 4000), (16, 15, 16, 2000), (20, 20, 16, 4000) })
        {
            // Each row is (unlocked, clicked, unlocked after, coins paid). Finishing the newest
            // level pays 4000 and unlocks one more, as 3 becomes 4. Replaying an older level pays
            // 2000 and keeps the count, as (5, 2) keeps 5. The count never passes 16: 15 becomes
            // 16, and 20 is brought down to 16.
            Prefs(("UnLockedLevels", unlocked), ("ClickedLevel", clicked), ("TotalScore", 100));
            Play.Load("LevelComplete");
            Assert.Equal(after, Play.Pref("UnLockedLevels"));
            Assert.Equal(100 + paid, Play.Pref("TotalScore"));
            Assert.Equal(paid.ToString(), Play.Get<Text>("LevelScore").text);
            // Leaves LevelComplete before the next row sets its prefs.
            Play.Load("LevelSelection");
        }
        Play.NoExceptions();
    }

    [Fact]
    public void OlderLevelCompletePaysByBandAndCapsAtTwentySix()
    {
        Play.ToMenu();
        // The older script pays by band: below 10 pays 7000, 10 to 18 pays 14000, and 19 and up
        // pays 21000. Unlocking caps at 26, so 25 becomes 26 and 30 becomes 26 too. A replay,
        // where clicked is below unlocked, pays 1500.
        foreach (var (unlocked, clicked, after, paid) in new[] { (3, 3, 4, 7000), (9, 9, 10, 7000), (10, 10, 11, 14000), (18, 18, 19, 14000),
            (19, 19, 20, 21000), (24, 24, 25, 21000), (25, 25, 26, 21000), (30, 25, 26, 1500), (6, 2, 6, 1500) })
        {
            Play.Load("Menu");
            Prefs(("UnLockedLevels", unlocked), ("ClickedLevel", clicked), ("TotalScore", 100));
            // The script is added to Screen after the prefs are set and runs during the wait, so
            // it reads this row's values.
            Play.Run("add Screen LevelCompleteScript", "wait 0.1");
            Assert.Equal(after, Play.Pref("UnLockedLevels"));
            Assert.Equal(100 + paid, Play.Pref("TotalScore"));
            Assert.Equal(paid.ToString(), Play.Get<Text>("LevelCash").text);
            Assert.Equal((100 + paid).ToString(), Play.Get<Text>("TotalCash").text);
        }
        Play.NoExceptions();
    }

    [Fact]
    public void SettingsTogglesMusicAndSoundOncePerHalfSecond()
    {
        Play.ToMenu();
        Play.Load("Settings");
        AudioSource music = SoundController.Static.GetComponent<AudioSource>();
        Assert.True(music.isPlaying);
        foreach (string what in new[] { "Music", "Sound" })
        {
            Assert.True(Active(what + "On"));
            // A pref of 1 means off. The first click turns it off and shows the Off object, and
            // for music it stops the SoundController's source.
            Play.Run("click ButtonActions " + what + "Btn");
            Assert.Equal(1, Play.Pref(what + "Bool"));
            Assert.True(Active(what + "Off"));
            Assert.False(Active(what + "On"));
            if (what == "Music") Assert.False(music.isPlaying);
            // A second click 0.2 s later is ignored. After a further 0.5 s the next click switches
            // back to 0 and On.
            Play.Run("wait 0.2", "click ButtonActions " + what + "Btn");
            Assert.Equal(1, Play.Pref(what + "Bool"));
            Assert.True(Active(what + "Off"));
            Play.Run("wait 0.5", "click ButtonActions " + what + "Btn");
            Assert.Equal(0, Play.Pref(what + "Bool"));
            Assert.True(Active(what + "On"));
            Assert.False(Active(what + "Off"));
        }
        Assert.True(music.isPlaying);
        Play.NoExceptions();
    }

    [Fact]
    public void JoystickInputIsClampedToTheUnitCircle()
    {
        Play.ToMenu();
        Play.Load("Level1");
        RectTransform stick = (RectTransform)Play.Find("Joystick").transform;
        RectTransform knob = (RectTransform)Play.Find("Joystick/Knob").transform;
        // The screen point of the stick's middle, whatever its pivot: input is the offset from it over half the size.
        Vector3 mid = stick.position + new Vector3((0.5f - stick.pivot.x) * stick.sizeDelta.x, (0.5f - stick.pivot.y) * stick.sizeDelta.y, 0);
        // Invariant formatting keeps a dot as the decimal mark whatever the test machine's
        // culture.
        string At(float dx, float dy) { return FormattableString.Invariant($"press Joystick {mid.x + dx} {mid.y + dy}"); }
        Play.Run(At(0, 0));
        Assert.Equal(0f, NewTouch.InputVector.magnitude, 4);
        // Each press is preceded by lift to end the earlier touch. An offset of (50, 60) gives
        // input (0.5, 0.6), so half the stick spans 100 points, and the screen's y maps to the
        // vector's z.
        Play.Run("lift", At(50, 60));
        Assert.Equal(0.5f, NewTouch.InputVector.x, 4);
        Assert.Equal(0.6f, NewTouch.InputVector.z, 4);
        Assert.Equal(50f, knob.anchoredPosition.x, 3);
        Assert.Equal(60f, knob.anchoredPosition.y, 3);
        // (1000, -2000) lies far outside the stick. The input keeps the direction (1, -2), scaled
        // to length 1, and the knob stops 100 points from the middle.
        Play.Run("lift", At(1000, -2000));
        Assert.Equal(1f, NewTouch.InputVector.magnitude, 4);
        Vector3 expected = new Vector3(1, 0, -2).normalized;
        Assert.Equal(expected.x, NewTouch.InputVector.x, 4);
        Assert.Equal(expected.z, NewTouch.InputVector.z, 4);
        Assert.Equal(100f, ((Vector3)knob.anchoredPosition).magnitude, 2);
        Play.Run("lift");
        Assert.Equal(Vector3.zero, NewTouch.InputVector);
        Play.NoExceptions();
    }

    [Fact]
    public void EnemyHealthBarFollowsHealthAndJianBan()
    {
        Play.ToMenu();
        Play.Load("Level1");
        Image bar = Play.Get<Image>("GameManager/EnemyHealth1");
        // A wait of 0.0167 s is about one frame at 60 per second. The bar is then read after one
        // update.
        Play.Get<EnemyController>("Enemy1").HealthOfTheEnemy = 60;
        Play.Run("wait 0.0167");
        Assert.Equal(0.6f, bar.fillAmount, 4);
        // With JianBan at 50 the same health fills half as much: 60 gives 0.3 and 100 gives 0.5.
        PlayerPrefs.SetInt("JianBan", 50);
        Play.Run("wait 0.0167");
        Assert.Equal(0.3f, bar.fillAmount, 4);
        Play.Get<EnemyController>("Enemy1").HealthOfTheEnemy = 100;
        Play.Run("wait 0.0167");
        Assert.Equal(0.5f, bar.fillAmount, 4);
        Play.NoExceptions();
    }

    [Fact]
    public void EnemiesAttackInTurnOnlyWhileThePlayerIsInRange()
    {
        Play.ToMenu();
        Play.Load("Level1");
        Animator enemy = Play.Get<Animator>("Enemy1");
        string[] attacks = { "Punch1", "Punch2", "Punch3", "Punch4", "Punch5", "Kick1", "Kick2", "Kick3", "Punch1" };
        List<string> seen = new List<string>();
        // Steps 20 s at 60 frames a second. A state is recorded only when it differs from the last
        // one recorded, so an attack lasting many frames counts once.
        for (int frame = 0; frame < 20 * 60; frame++)
        {
            Host.Wait(Host.Frame);
            string now = attacks.FirstOrDefault(a => enemy.GetCurrentAnimatorStateInfo(0).IsName(a));
            if (now != null && (seen.Count == 0 || !enemy.GetCurrentAnimatorStateInfo(0).IsName(seen[seen.Count - 1]))) seen.Add(now);
        }
        // The enemy must run through all eight attacks in this order and then start again with
        // Punch1.
        Assert.Equal(attacks, seen.Take(attacks.Length));

        // Out of range, the enemy stays idle and its touch does no harm.
        PlayerController hero = Play.Get<PlayerController>("Player");
        // Clears the enemy's in-range flag, then waits 1.1 s before the player's health is read.
        Play.Run("set Enemy1 EnemyController.PlayerWithInRange false", "wait 1.1");
        float health = hero.HealthOfThePlayer;
        // Touches the player with the enemy's hand and leg every 0.25 s for 5 s in all, and none
        // of it may cost health.
        for (int i = 0; i < 20; i++) Play.Run("wait 0.25", "trigger Player Enemy1/Hand", "trigger Player Enemy1/Leg");
        Assert.Equal(health, hero.HealthOfThePlayer);
        Assert.DoesNotContain(attacks, a => enemy.GetCurrentAnimatorStateInfo(0).IsName(a));
        Play.NoExceptions();
    }

    [Fact]
    public void RoadBlockCountsDownAndCountsEachCarOnce()
    {
        Play.ToMenu();
        Play.Load("Level1");
        // The player entering twice must not double the effect. After 19.5 s the timer reads 02:05
        // and a second later 02:04, in minutes and seconds.
        Play.Run("trigger RoadBlock Player", "trigger RoadBlock Player", "wait 19.5");
        Assert.Equal("02:05", Play.Get<Text>("RoadBlock/TimeText").text);
        Play.Run("wait 1");
        Assert.Equal("02:04", Play.Get<Text>("RoadBlock/TimeText").text);

        // The same car enters twice but is counted once, and its tag is set to None.
        Play.Run("trigger RoadBlock Car", "trigger RoadBlock Car");
        Assert.Equal(1, Play.Get<CountForRoadBlock>("RoadBlock").CountForRBlock);
        Assert.Equal("None", Play.Find("Car").tag);
        Assert.Equal("1", Play.Get<Text>("RoadBlock/TargetText").text);
        Play.NoExceptions();
    }

    [Fact]
    public void QuadsSplitIntoMeshesOfAtMost10833Quads()
    {
        Play.Start();
        // 200 × 100 = 20000 quads split into 10833 and 9167. Each quad has 4 vertices and 6
        // triangle indices.
        Mesh[] meshes = Quads.GetMeshes(200, 100);
        Assert.Equal(new[] { 10833 * 4, 9167 * 4 }, meshes.Select(m => m.vertices.Length));
        Assert.Equal(new[] { 10833 * 6, 9167 * 6 }, meshes.Select(m => m.triangles.Length));
        Assert.True(Quads.HasMeshes());
        // A repeated request returns the same cached array. 100 × 100 = 10000 quads fits in one
        // mesh.
        Assert.Same(meshes, Quads.GetMeshes(200, 100));
        Assert.Single(Quads.GetMeshes(100, 100));
        Quads.Cleanup();
        Assert.False(Quads.HasMeshes());
        meshes = Quads.GetMeshes(200, 100);
        // Destroying any one mesh makes the cache report empty, and the next request builds new
        // meshes.
        UnityEngine.Object.DestroyImmediate(meshes[1]);
        Assert.False(Quads.HasMeshes());
        Assert.NotSame(meshes, Quads.GetMeshes(200, 100));
        Assert.Empty(Play.Printed("error:"));
    }

    [Fact]
    public void DentsNeverExceedMaximumDamage()
    {
        Play.ToMenu();
        Play.Run("add Wreck MeshFilter");
        // The ram comes in from +x at speed 100 and hits the wreck twice.
        Vector3[] original = { new Vector3(1, 0, 0), new Vector3(0.8f, 0, 0), new Vector3(0.9f, 0.1f, 0), new Vector3(0.6f, 0, 0), new Vector3(-1, 0, 0) };
        Play.Get<MeshFilter>("Wreck").mesh = new Mesh { vertices = original };
        Play.Run("add Wreck DamaeController", "add Ram Rigidbody", "wait 0.1");
        Play.Find("Ram").transform.position = new Vector3(2, 0, 0);
        Play.Get<Rigidbody>("Ram").velocity = new Vector3(-100, 0, 0);
        Play.Run("collide Wreck Ram", "collide Wreck Ram");
        Vector3[] dented = Play.Get<MeshFilter>("Wreck").mesh.vertices;
        float max = Play.Get<DamaeController>("Wreck").maximumDamage;
        float[] moved = dented.Select((v, i) => (v - original[i]).magnitude).ToArray();
        Assert.All(moved, d => Assert.True(d <= max + 1e-4f, "moved " + d));
        // The vertex at x = 1, nearest the ram, moves nearly the full maximum. The one at 0.6
        // moves a little, and the one at -1 does not move.
        Assert.True(moved[0] > max - 1e-3f);
        Assert.True(moved[3] > 0.01f);
        Assert.Equal(0f, moved[4]);
        Play.NoExceptions();
    }

    [Fact]
    public void CloudSettingsSetAdTimingRatingAndSharing()
    {
        Play.ToMenu();
        GirlGameConfigs configs = GirlGameConfigs.mee;
        // The private method is called through reflection with a settings map, as a cloud fetch
        // would pass it.
        MethodInfo apply = typeof(GirlGameConfigs).GetMethod("setValuesFromCloud", BindingFlags.Instance | BindingFlags.NonPublic);
        object Field(string name) { return typeof(GirlGameConfigs).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(configs); }
        // A delay below 15 gives requestAt 1 and shownAt -1. From 15 up, requestAt is the delay
        // minus 15 and shownAt is its negative: 40 gives 25 and -40.
        foreach (var (delay, requestAt, shownAt) in new[] { ("10", 1, -1f), ("14", 1, -1f), ("15", 0, -15f), ("40", 25, -40f) })
        {
            // The rate and share values take the form levels_coins_message, with the levels
            // separated by commas.
            apply.Invoke(configs, new object[] { new Dictionary<string, string> { { "mimg", "false" }, { "addelay", delay },
                { "rate", "3,6,9_50_Rate us" }, { "share", "2,4_20_Share it" } } });
            Assert.Equal(requestAt, Field("requestAt"));
            Assert.Equal(shownAt, Field("adshowenAt"));
        }
        Assert.Equal(new List<int> { 3, 6, 9 }, configs.ratingTimeInLevels);
        // A single level is written with a trailing comma.
        apply.Invoke(configs, new object[] { new Dictionary<string, string> { { "mimg", "false" }, { "rate", "5,_50_Rate us" } } });
        Assert.Equal(new List<int> { 5 }, configs.ratingTimeInLevels);
        Assert.Equal(50, GirlGameConfigs.ratingCoins);
        Assert.Equal("Rate us", GirlGameConfigs.rateMessage);
        Assert.Equal(new List<int> { 2, 4 }, configs.shareInLevels);
        Assert.Equal(20, GirlGameConfigs.shareCoins);
        Assert.Equal("Share it", GirlGameConfigs.shareMessage);
        Assert.Equal("MenuNew", Play.Scene);
        Assert.DoesNotContain(Play.Printed("android:"), l => l.Contains("R should be"));
        Play.NoExceptions();
    }

    [Fact]
    public void StartUpFailuresStillReachTheMenu()
    {
        const string toast = "android: com.example.passmsg.MainActivity.showUnityMsg(";
        // Without a title file the game is not signed in. It shows the network error toast and
        // still reaches the menu within 0.5 s.
        Play.Start(signedIn: false);
        Host.Wait(0.5f);
        Assert.True(Play.Said(toast + "Network Connection Error!)"));
        Assert.Equal("MenuNew", Play.Scene);

        Play.Start();
        // With the welcome function removed after start, the cloud error shows and the game stays
        // on Start past 14 s. It reaches the menu by 16 s.
        PlayFabServer.Functions.Remove("getWelcomeData");
        Host.Wait(1);
        Assert.True(Play.Said(toast + "Cloud Games Error..!)"));
        Assert.Equal("Start", Play.Scene);
        Host.Wait(13);
        Assert.Equal("Start", Play.Scene);
        Host.Wait(2);
        Assert.Equal("MenuNew", Play.Scene);
        Play.NoExceptions();
    }
}

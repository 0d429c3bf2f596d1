// The host's scenes: engine scenes are not written, so each scene of the build list is made here in
// code, as short as it can be. A public reference field a scene leaves null gets a blank child named
// after it, carrying the component its type needs; asset fields get blank placeholders.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Host.Start hands BuildList and Build to Engine; each scene builder makes its objects, and
/// FillAll then gives every null reference left a blank.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// The list has 32 names, the twelve named scenes then Level1 to Level20, with "Start" at index
    /// 0. "Store" and "Menu" match no branch in Build, so for them only FillAll runs.
    /// </summary>
    public static readonly string[] BuildList = new[] { "Start", "MenuNew", "CharSel", "LevelSelection", "Loading", "Settings", "Store", "Menu", "LevelComplete", "LevelFail", "Kidnap1", "Kidnap2" }
        .Concat(Enumerable.Range(1, 20).Select(i => "Level" + i)).ToArray();

    /// <summary>
    /// It is written into GirlGameConfigs.PlayFabTitleId when the Start scene is built.
    /// </summary>
    public const string TitleId = "5A1B2";

    // Fields that hold run-time state, or a pop-up a scene leaves out, stay empty.
    static readonly string[] LeftEmpty = { "PlayerController.TempForStoringLiftedObj", "PlayerController.EnemyObj", "PlayerController.EnemyAnimator",
        "PlayerController.m_Animator", "PlayerController.SuperPowerObj", "CheckingWhichObjToLift.LiftableObj" };

    // Panels, pop-ups, effects and markers that a script shows before anything hides them start hidden.
    static readonly string[] Hidden = { "NewMenu.TiShiPlane", "PlayerController.HealthObj", "PlayerController.TaskObj1", "PlayerController.TaskObj2",
        "PlayerController.SuperPowerEffect", "PlayerController.PlusAmount", "PlayerController.PlusAmount1", "PlayerController.Level5TaskObj",
        "PlayerController.Level5Cam", "PlayerController.Level3CarExplosion", "CountForTruckHit.MakeEnemy1Active", "CountForTruckHit.MakeEnemy2Active",
        "CountForTruckHit.MakeEnemy3Active", "CountForTruckHit.MakeEnemy4Active", "CountForTruckHit.ExplosionEffect", "CountForTruckHit.KeyObject",
        "CountForTruckHit.Explosion", "GameManagerScript.UnLockObj", "GameManagerScript.UnLockObj2", "LevelCompleteScript.Star1", "LevelCompleteScript.Star2",
        "LevelCompleteScript.Star3", "LevelCompleteScript.particle1", "LevelCompleteScript.particle2", "LevelCompleteScript.particle3",
        "LevelCompleteScript.LevelUpObj", "LevelCompleteScript.NextBtn" };

    // The levels whose CountForTruckHit has a goal, and the level that counts destruction points.
    static readonly int[] TruckLevels = { 9, 10, 11, 12, 15, 19, 20 };
    /// <summary>
    /// Only Level8's player gets IsDestructionLevel set.
    /// </summary>
    const int DestructionLevel = 8;

    public static void Build(string scene)
    {
        // Order matters: LevelSelection, LevelComplete and LevelFail are caught before the "Level"
        // branch, which parses the text after its fifth character and would throw on "Selection".
        // Kidnap1 and Kidnap2 share one builder.
        if (scene == "Start") Start();
        else if (scene == "MenuNew") Make("Menu", null, typeof(NewMenu));
        else if (scene == "CharSel") Make("CharSel", null, typeof(NEwCharSel));
        else if (scene == "LevelSelection") LevelSelection();
        else if (scene == "Loading") Make("Loading", null, typeof(Loading));
        else if (scene == "Settings") Make("Settings", null, typeof(Settings));
        else if (scene == "LevelComplete") Make("LevelComplete", null, typeof(LevelcompleteNew));
        else if (scene == "LevelFail") Make("LevelFail", null, typeof(LevelFailNew));
        else if (scene.StartsWith("Kidnap")) Make("Kidnap", null, typeof(Kidnap1Sound));
        else if (scene.StartsWith("Level")) Level(int.Parse(scene.Substring(5)));
        // This runs after every builder, so fields a builder left null get blanks before the
        // pop-up panels are hidden.
        FillAll();
        // The pop-ups' panels wait hidden until they are opened.
        if (scene == "Start") foreach (GameObject go in Engine.Objects.Where(g => g.name == "popup")) go.SetActive(false);
    }

    /// <summary>
    /// Makes a named object, under parent when one is given, adding the components in the order
    /// listed.
    /// </summary>
    public static GameObject Make(string name, Transform parent, params Type[] components)
    {
        GameObject go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent);
        foreach (Type t in components) go.AddComponent(t);
        return go;
    }

    /// <summary>Fills every null public reference field of the game's components with a blank child or placeholder.</summary>
    public static void FillAll()
    {
        // Only MonoBehaviours are walked here; Fill is public so that Host.Add can fill one new
        // component of any type.
        foreach (GameObject go in Engine.Objects)
            foreach (MonoBehaviour mb in go.GetComponents<MonoBehaviour>())
                Fill(mb);
    }

    public static void Fill(Component c)
    {
        // Components from any assembly other than the game's or Unity's are left untouched.
        if (c.GetType().Assembly != typeof(NewMenu).Assembly && c.GetType().Assembly != typeof(GameObject).Assembly) return;
        foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
        {
            // Only public instance fields of a Unity object type that are still null are filled,
            // so whatever a builder set stays.
            if (!typeof(UnityEngine.Object).IsAssignableFrom(f.FieldType) || f.GetValue(c) != null) continue;
            // Keys take the form "TypeName.field", with the component's short type name.
            if (LeftEmpty.Contains(c.GetType().Name + "." + f.Name)) continue;
            UnityEngine.Object made = Blank(f.FieldType, f.Name, c.transform);
            // Each Hidden entry must name a GameObject field, since the cast throws for anything
            // else.
            if (Hidden.Contains(c.GetType().Name + "." + f.Name)) ((GameObject)made).SetActive(false);
            f.SetValue(c, made);
        }
    }

    static UnityEngine.Object Blank(Type type, string name, Transform parent)
    {
        // A GameObject field gets an empty child named after the field.
        if (type == typeof(GameObject)) return Make(name, parent);
        if (typeof(Component).IsAssignableFrom(type))
        {
            // A BoxCollider or MeshRenderer is added in place of a field typed Collider or
            // Renderer.
            Type made = type == typeof(Collider) ? typeof(BoxCollider) : type == typeof(Renderer) ? typeof(MeshRenderer) : type;
            GameObject child = Make(name, parent);
            // GetComponent comes first, since a type such as Transform is already on every new
            // object and cannot be added twice.
            return child.GetComponent(made) ?? child.AddComponent(made);
        }
        // Other Unity objects, such as clip or texture fields, are made without an object: through
        // a public parameterless constructor when there is one, otherwise uninitialized, and then
        // named after the field.
        UnityEngine.Object asset = type.GetConstructor(Type.EmptyTypes) != null
            ? (UnityEngine.Object)Activator.CreateInstance(type)
            : (UnityEngine.Object)System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(type);
        asset.name = name;
        return asset;
    }

    static void Start()
    {
        // One root carries the audio source, SoundController and the game configs, and everything
        // else in this scene hangs under it.
        GameObject root = Make("Start", null, typeof(AudioSource), typeof(SoundController), typeof(GirlGameConfigs));
        GirlGameConfigs configs = root.GetComponent<GirlGameConfigs>();
        configs.PlayFabTitleId = TitleId;
        configs.gameName = "Superhero Brawl";
        configs.promoCode = "HERO50";
        configs.videoRewardCoinsToAdd = 500;
        configs.isLevelBased = true;

        NewUI ui = Make("NewUI", root.transform, typeof(NewUI)).GetComponent<NewUI>();
        // panels[2] is Footer, the parent of all four buttons.
        ui.panels = new[] { "Header", "Middle", "Footer" }.Select(n => Make(n, ui.transform)).ToArray();
        ui.buttons = new[] { "RateBtn", "SubScribe", "FBLike", "Follow" }.Select(n => Make(n, ui.panels[2].transform, typeof(Button))).ToArray();
        // Only the last three buttons get a Text child, so allTxts[0] belongs to SubScribe and
        // RateBtn has none.
        ui.allTxts = ui.buttons.Skip(1).Select(b => Make("Text", b.transform, typeof(Text)).GetComponent<Text>()).ToArray();
        ui.socialAmountsLocal = new System.Collections.Generic.List<int> { 100, 200, 300 };
        ui.mGamesLabel = Inactive(Make("mGamesLabel", ui.transform, typeof(Text)));
        // Each pop-up script gets a root-level object named after its type. FillAll gives it a
        // blank child called "popup" plus text children, and Build then hides every "popup".
        foreach (Type t in new[] { typeof(BribeviaMoreGames), typeof(MenuAdPopup), typeof(RatePopup), typeof(SharePopup), typeof(DiscountPopup) })
            Make(t.Name, root.transform, t);
    }

    static void LevelSelection()
    {
        // Fifteen level buttons are made: Level1 to 10 under UnLockPart1 and 11 to 15 under
        // UnLockPart2, all inactive. Each also gets a lock image under LockPart1 or LockPart2, and
        // the locks stay active.
        NewLevelSelection select = Make("LevelSelection", null, typeof(NewLevelSelection)).GetComponent<NewLevelSelection>();
        // Two pages: levels 1 to 10, then 11 to 15, each with its buttons and its locks.
        select.UnLockPart1 = Make("UnLockPart1", select.transform);
        select.UnLockPart2 = Make("UnLockPart2", select.transform);
        select.LockPart1 = Make("LockPart1", select.transform);
        select.LockPart2 = Make("LockPart2", select.transform);
        select.AllLevels = Enumerable.Range(1, 15).Select(i => Inactive(Make("Level" + i, (i <= 10 ? select.UnLockPart1 : select.UnLockPart2).transform, typeof(Button)))).ToArray();
        select.LockedLevels = Enumerable.Range(1, 15).Select(i => Make("Locked" + i, (i <= 10 ? select.LockPart1 : select.LockPart2).transform, typeof(Image))).ToArray();
    }

    /// <summary>
    /// Deactivates and returns the object, so it can wrap a Make call inline.
    /// </summary>
    static GameObject Inactive(GameObject go)
    {
        go.SetActive(false);
        return go;
    }

    static GameObject Body(string name, string tag, params Type[] components)
    {
        // A BoxCollider always comes first, then the given components, and then the tag is set.
        GameObject go = Make(name, null, components.Prepend(typeof(BoxCollider)).ToArray());
        go.tag = tag;
        return go;
    }

    // inRange: the enemy stands at the player, as the wave and road-block enemies do.
    static GameObject Enemy(string name, bool inRange)
    {
        // Each enemy starts in Idle, which EnemyController.Start records as the state its attacks
        // return to. It has 100 health, does 10 damage per hit, and has Hand and Leg children with
        // tagged colliders.
        GameObject enemy = Make(name, null, typeof(BoxCollider), typeof(Animator), typeof(EnemyController));
        enemy.GetComponent<Animator>().Play("Idle");
        enemy.GetComponent<EnemyController>().HealthOfTheEnemy = 100;
        enemy.GetComponent<EnemyController>().StaminaOfTheEnemy = 10;
        enemy.GetComponent<EnemyController>().PlayerWithInRange = inRange;
        Make("Hand", enemy.transform, typeof(BoxCollider)).tag = "Hand";
        Make("Leg", enemy.transform, typeof(BoxCollider)).tag = "Leg";
        return enemy;
    }

    static void Level(int n)
    {
        // Named markers first, so that GameObject.Find reaches them before any field's blank child.
        foreach (string marker in new[] { "LevelFail", "HealthPopUp", "DrumsObj", "Level5TaskObj", "PickupHealth", "StarsForMap" }) Body(marker, "Untagged");
        // Level5's road block needs six cars.
        foreach (string name in new[] { "Car", "Car2", "Car3", "Car4", "Car5", "Car6" }.Take(n == 5 ? 6 : 1))
        {
            // Each car weighs 1500, takes 100 damage and drives forward at 2 units per second from
            // (0,0,3), ahead of the player at the origin.
            GameObject car = Body(name, "CarObj", typeof(Rigidbody), typeof(VehicleDamageCount), typeof(MoveChar));
            car.GetComponent<Rigidbody>().mass = 1500;
            car.GetComponent<VehicleDamageCount>().DamageCount = 100;
            car.GetComponent<MoveChar>().Speed = 2;
            car.transform.position = new Vector3(0, 0, 3);
        }
        Body("Lamp", "Lamp");
        // A truck needs as many props that can become LiftableObj as its MaxCountForLevelCom, 3: two lamps and the hydrant.
        if (TruckLevels.Contains(n)) Body("Lamp2", "Lamp");
        // The hydrant takes 50 damage.
        Body("Hydrant", "LiftableStreetProp", typeof(VehicleDamageCount)).GetComponent<VehicleDamageCount>().DamageCount = 50;
        Body("Health", "Health", typeof(bl_MiniMapItem));
        Body("Key", "Key", typeof(bl_MiniMapItem));
        Body("Destination", "Destination");
        // The ambusher starts inactive and out of range, and the ActiveEnemy trigger lists it as
        // the one enemy to wake.
        GameObject ambush = Inactive(Enemy("Ambusher", false));
        Body("ActiveEnemy", "ActiveEnemy", typeof(MakeEnemyActive)).GetComponent<MakeEnemyActive>().EnemyObjs = new[] { ambush };

        GameObject player = Make("Player", null, typeof(BoxCollider), typeof(Rigidbody), typeof(Animator), typeof(PlayerController));
        player.GetComponent<Animator>().Play("Grounded");
        PlayerController hero = player.GetComponent<PlayerController>();
        hero.HealthOfThePlayer = 100;
        // EnemyController subtracts this from an enemy's health on each hit, so an enemy with 100
        // takes five hits.
        hero.StaminaOfThePlayer = 20;
        hero.TimeToIncreasePower = 10;
        hero.IsDestructionLevel = n == DestructionLevel;
        hero.RightLeg = Make("RightLeg", player.transform, typeof(BoxCollider));
        hero.LeftLeg = Make("LeftLeg", player.transform, typeof(BoxCollider));
        hero.LiftObjRef = Make("LiftObjRef", player.transform, typeof(BoxCollider), typeof(CheckingWhichObjToLift));
        // Holds the CheckingWhichObjToLift collider one unit ahead of the player.
        hero.LiftObjRef.transform.localPosition = new Vector3(0, 0, 1);
        hero.SaveMeObj = Inactive(Make("SaveMe", null, typeof(SaveMe)));

        GameObject joystick = Make("Joystick", null, typeof(Image), typeof(NewTouch));
        // The stick's pivot is its bottom-right corner, as NewTouch's sums expect.
        ((RectTransform)joystick.transform).sizeDelta = new Vector2(200, 200);
        ((RectTransform)joystick.transform).pivot = new Vector2(1, 0);
        // With the pivot at the bottom-right corner, x 200 places the 200 by 200 stick over x 0 to
        // 200 and y 0 to 200.
        joystick.transform.position = new Vector3(200, 0, 0);
        ((RectTransform)Make("Knob", joystick.transform, typeof(Image)).transform).sizeDelta = new Vector2(80, 80);

        // Levels 1 to 3 get as many wave enemies as their number and every other level gets one,
        // so n=2 gives 2 and n=7 gives 1.
        int waves = Math.Max(1, n <= 3 ? n : 1);
        GameObject manager = Make("GameManager", null, typeof(GameManagerScript), typeof(NewGameMAnager));
        NewGameMAnager waveManager = manager.GetComponent<NewGameMAnager>();
        waveManager.IsLevel1 = n == 1; waveManager.IsLevel2 = n == 2; waveManager.IsLevel3 = n == 3;
        waveManager.AllEnemies = Enumerable.Range(1, waves).Select(i => Enemy("Enemy" + i, true)).ToArray();
        waveManager.AllEnemyHealths = Enumerable.Range(1, waves).Select(i => Make("EnemyHealth" + i, manager.transform, typeof(Image))).ToArray();
        // Only the first enemy and its health bar start active.
        for (int i = 1; i < waves; i++) { Inactive(waveManager.AllEnemies[i]); Inactive(waveManager.AllEnemyHealths[i]); }
        waveManager.PauseOBj = Inactive(Make("PauseOBj", manager.transform));

        GameObject truck = Body("Truck", "Untagged", typeof(Animator), typeof(CountForTruckHit));
        CountForTruckHit truckGoal = truck.GetComponent<CountForTruckHit>();
        truckGoal.Truck = truck;
        truckGoal.MaxCountForLevelCom = 3;
        foreach (string heli in new[] { "HelicopterObj", "HelicopterObj1", "HelicopterObj2" })
            typeof(CountForTruckHit).GetField(heli).SetValue(truckGoal, Make(heli, truck.transform, typeof(MeshRenderer)));

        GameObject roadBlock = Body("RoadBlock", "Untagged", typeof(CountForRoadBlock));
        CountForRoadBlock block = roadBlock.GetComponent<CountForRoadBlock>();
        // The red enemy starts active and in range, while the four road enemies wait inactive.
        block.RedEnemyObject = Enemy("RedEnemy", true);
        block.EnemyObj1 = Inactive(Enemy("RoadEnemy1", true));
        block.EnemyObj2 = Inactive(Enemy("RoadEnemy2", true));
        block.EnemyObj3 = Inactive(Enemy("RoadEnemy3", true));
        block.EnemyObj4 = Inactive(Enemy("RoadEnemy4", true));
        block.TaskObj = Inactive(Make("TaskObj", roadBlock.transform));
        block.HomeObject = Inactive(Make("HomeObject", roadBlock.transform));

        // StartingCamMove is made last, and its MainButtonsObj gets a blank from FillAll.
        Make("StartingCamMove", null, typeof(StartingCamMove));
    }
}

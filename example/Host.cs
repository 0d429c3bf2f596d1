// The host's part of a Unity player: starts the build list's first scene, runs frames of 1/60 s of
// game time and turns each typed command into input (README lists the commands).
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Holds one piece of state, the object the last press went down on, so that a later lift sends its
/// pointer-up to that same object.
/// </summary>
public static class Host
{
    /// <summary>
    /// Each command that ends in break advances the game by one such step, and wait turns its
    /// seconds into a count of them.
    /// </summary>
    public const float Frame = 1f / 60f;
    /// <summary>
    /// Press sets this, Lift reads and clears it, and Start clears it so that a restart sends no
    /// leftover pointer-up.
    /// </summary>
    static GameObject pressed;

    /// <summary>
    /// Engine and PlayFab server state are reset first, then Engine is given the build list and the
    /// scene builder before Boot is called.
    /// </summary>
    public static void Start()
    {
        Engine.Reset();
        PlayFab.PlayFabServer.ResetState();
        pressed = null;
        Application.identifier = "com.example.superherobrawl";
        Engine.BuildList = Scenes.BuildList;
        Engine.BuildScene = Scenes.Build;
        Engine.Boot();
    }

    public static void Wait(float seconds)
    {
        // The count is rounded to whole frames: 0.5 s gives 30 steps, 0.01 s (0.6 frames) gives 1,
        // 0.005 s (0.3 frames) gives none, and a negative time runs none.
        for (int i = (int)Math.Round(seconds / Frame); i > 0; i--) Engine.Step(Frame);
    }

    public static void Run(string line)
    {
        // Everything after a '#' is dropped, and the rest is split on any whitespace with empty
        // parts removed, so a blank or comment-only line returns without stepping.
        string[] w = line.Split('#')[0].Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0) return;
        // The words after the command are joined with single spaces, so load and show see runs of
        // spaces as one.
        string rest = string.Join(" ", w.Skip(1));
        // Cases that break get one frame step afterwards, while wait, add, set, show, prefs and
        // unknown commands return without one; a missing argument throws an index error.
        switch (w[0])
        {
            case "wait": Wait(Number(w[1])); return;
            // Any words after the method name form its one string argument; with none, arg is
            // null.
            case "click": Click(w[1], w.Length > 2 ? string.Join(" ", w.Skip(2)) : null); break;
            case "key": Input.QueueKey((KeyCode)Enum.Parse(typeof(KeyCode), w[1], true)); break;
            case "press": Press(Find(w[1]), new Vector2(Number(w[2]), Number(w[3]))); break;
            case "lift": Lift(); break;
            case "trigger": Engine.Trigger(ColliderOf(w[1]), ColliderOf(w[2])); break;
            case "collide":
                // The contact point is the midpoint of the two world positions, so objects at
                // (0,0,0) and (0,0,4) touch at (0,0,2).
                Engine.Collide(ColliderOf(w[1]), ColliderOf(w[2]), (Find(w[1]).transform.position + Find(w[2]).transform.position) * 0.5f);
                break;
            case "play": Find(w[1]).GetComponent<Animator>().Play(w[2]); break;
            case "add": Add(w[1], w[2]); return;
            case "set": Set(Find(w[1]), w[2], string.Join(" ", w.Skip(3))); return;
            case "load": UnityEngine.SceneManagement.SceneManager.LoadScene(rest); break;
            // With a name it prints that one object; with none it prints every object in
            // Engine.Objects.
            case "show": foreach (GameObject go in w.Length > 1 ? new[] { Find(rest) } : Engine.Objects.ToArray()) Show(go); return;
            case "prefs": foreach (var p in PlayerPrefs.All) Engine.Print("pref: " + p.Key + " = " + p.Value); return;
            default: Engine.Print("host: unknown command " + w[0]); return;
        }
        Engine.Step(Frame);
    }

    /// <summary>
    /// Invariant culture reads "0.5" with a dot whatever the machine's locale.
    /// </summary>
    static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

    /// <summary>An object by name or path, active or not, as the inspector shows them.</summary>
    public static GameObject Find(string name)
    {
        // There are three passes in order: an exact path with any leading '/' ignored, then an
        // active object whose name or path ending matches, then any such object. "Player/RightLeg"
        // matches the first pass, "RightLeg" the second, and ties go to the earliest in
        // Engine.Objects.
        GameObject found = Engine.Objects.FirstOrDefault(go => Path(go) == name.TrimStart('/'))
            ?? Engine.Objects.FirstOrDefault(go => go.activeInHierarchy && (go.name == name || Path(go).EndsWith("/" + name)))
            ?? Engine.Objects.FirstOrDefault(go => go.name == name || Path(go).EndsWith("/" + name));
        if (found == null) throw new ArgumentException("no object named " + name);
        return found;
    }

    static string Path(GameObject go)
    {
        // The path is built by walking up to the root, so a Hand under Enemy1 is "Enemy1/Hand".
        return go.transform.parent == null ? go.name : Path(go.transform.parent.gameObject) + "/" + go.name;
    }

    static Collider ColliderOf(string name)
    {
        GameObject go = Find(name);
        // An object without a collider gets a BoxCollider that stays on it, so trigger and collide
        // accept any object.
        return go.GetComponent<Collider>() ?? go.AddComponent<BoxCollider>();
    }

    /// <summary>What a UI Button's On Click does: the public method, on every active and enabled behaviour that has it.</summary>
    static void Click(string method, string arg)
    {
        // Every matching enabled behaviour on every active object is called, so one click can
        // reach several scripts.
        foreach (GameObject go in Engine.Objects.Where(g => g.activeInHierarchy))
            foreach (MonoBehaviour mb in go.GetComponents<MonoBehaviour>())
            {
                if (!mb.enabled) continue;
                // A public method with the name and exactly the needed parameter count (0 without
                // an argument, 1 with one) is preferred; otherwise one whose parameters are all
                // optional is used.
                MethodInfo m = mb.GetType().GetMethods().FirstOrDefault(x => x.Name == method && x.GetParameters().Length == (arg == null ? 0 : 1))
                    ?? mb.GetType().GetMethods().FirstOrDefault(x => x.Name == method && x.GetParameters().All(p => p.IsOptional));
                if (m == null) continue;
                // With an argument, every parameter gets that same value converted; without one,
                // each parameter gets its default.
                object[] args = m.GetParameters().Select(p => arg == null ? p.DefaultValue : Convert(arg, p.ParameterType)).ToArray();
                Engine.Call(mb, method, args);
            }
    }

    static void Press(GameObject target, Vector2 position)
    {
        pressed = target;
        // Input holds the position first, then the target's handlers get pointer-down and one drag
        // at that spot.
        Input.Hold(position);
        PointerEventData ped = new PointerEventData { position = position };
        foreach (IPointerDownHandler h in target.GetComponents<IPointerDownHandler>()) h.OnPointerDown(ped);
        foreach (IDragHandler h in target.GetComponents<IDragHandler>()) h.OnDrag(ped);
    }

    static void Lift()
    {
        // Input is released even with no press recorded, and the pointer-up goes only to the
        // pressed object, at the current mouse position.
        Input.Lift();
        if (pressed == null) return;
        PointerEventData ped = new PointerEventData { position = Input.mousePosition };
        foreach (IPointerUpHandler h in pressed.GetComponents<IPointerUpHandler>()) h.OnPointerUp(ped);
        pressed = null;
    }

    static Type TypeNamed(string name)
    {
        // The game's assembly is searched before Unity's, by short name, for a Component type, and
        // the first match wins.
        return new[] { typeof(NewMenu).Assembly, typeof(GameObject).Assembly }.SelectMany(a => a.GetTypes())
            .FirstOrDefault(t => t.Name == name && typeof(Component).IsAssignableFrom(t)) ?? throw new ArgumentException("no component " + name);
    }

    static void Add(string objectName, string component)
    {
        // Only an exact path reuses an object. Otherwise "Player/Shield" makes Shield under
        // Player, while "Shield" or "/Shield" (slash -1 or 0) makes a root object.
        GameObject go = Engine.Objects.FirstOrDefault(g => Path(g) == objectName);
        if (go == null)
        {
            int slash = objectName.LastIndexOf('/');
            go = new GameObject(objectName.Substring(slash + 1));
            if (slash > 0) go.transform.SetParent(Find(objectName.Substring(0, slash)).transform);
        }
        // Scenes.Fill gives the new component's null reference fields their blanks.
        Engine.Building(() => Scenes.Fill(go.AddComponent(TypeNamed(component))));
    }

    static void Set(GameObject go, string componentField, string value)
    {
        // componentField has the form "Component.member", such as
        // "EnemyController.HealthOfTheEnemy", and a public field is tried before a property of
        // that name.
        string[] parts = componentField.Split('.');
        Component c = go.GetComponent(TypeNamed(parts[0])) ?? throw new ArgumentException(go.name + " has no " + parts[0]);
        FieldInfo f = c.GetType().GetField(parts[1]);
        PropertyInfo p = c.GetType().GetProperty(parts[1]);
        if (f != null) f.SetValue(c, Convert(value, f.FieldType));
        else if (p != null) p.SetValue(c, Convert(value, p.PropertyType));
        else throw new ArgumentException(parts[0] + " has no field " + parts[1]);
    }

    static object Convert(string value, Type type)
    {
        // References are resolved by name through Find, and for a component type the component is
        // taken from the found object, which may be null. Enums ignore case, a LayerMask takes its
        // integer mask, and anything else goes through ChangeType, such as "2.5" to float.
        if (type == typeof(GameObject)) return Find(value);
        if (typeof(Component).IsAssignableFrom(type)) return Find(value).GetComponent(type);
        if (type.IsEnum) return Enum.Parse(type, value, true);
        if (type == typeof(LayerMask)) return (LayerMask)int.Parse(value, CultureInfo.InvariantCulture);
        return System.Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
    }

    static void Show(GameObject go)
    {
        Transform t = go.transform;
        string line = Path(go) + " active=" + go.activeInHierarchy;
        // Text and Image values are added only when the object has them; Unity's bool test also
        // skips destroyed components.
        if (go.GetComponent<Text>() is Text text && text) line += " text=\"" + text.text + "\"";
        if (go.GetComponent<Image>() is Image image && image) line += " fill=" + image.fillAmount.ToString(CultureInfo.InvariantCulture);
        Engine.Print(line + " position=" + t.position + " rotation=" + t.eulerAngles + " scale=" + t.localScale);
    }
}

// Stand-in for the Unity engine's player loop: messages, frames, Invoke, coroutines, destroys and
// scene loads. The host (example/ or a test) fills BuildList and BuildScene and steps frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        public static string[] BuildList = new string[0];
        public static Action<string> BuildScene;
        public static readonly List<string> Output = new List<string>();
        public static bool Echo = true;

        class Invocation { public MonoBehaviour owner; public string method; public float at, rate; }
        class Routine { public MonoBehaviour owner; public Stack<IEnumerator> stack = new Stack<IEnumerator>(); public object wait; public float until; public Coroutine handle; }
        class Contact { public Collider a, b; public bool collision; public Vector3 point; }

        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Component> toWake = new List<Component>();
        static List<Action> later = new List<Action>();
        static readonly List<Invocation> invokes = new List<Invocation>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly List<KeyValuePair<Object, float>> toDestroy = new List<KeyValuePair<Object, float>>();
        static readonly List<Contact> contacts = new List<Contact>();
        static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
        static int building, sceneToLoad = -1;
        internal static Scene activeScene;

        public static IEnumerable<GameObject> Objects { get { return objects.Where(o => !o.destroyed).ToList(); } }

        public static void Print(string line)
        {
            Output.Add(line);
            if (Echo) Console.WriteLine(line);
        }

        public static void Later(Action action) { later.Add(action); }

        /// <summary>Forgets every object, scene, timer, input and saved value, as a fresh start of the player.</summary>
        public static void Reset()
        {
            foreach (GameObject go in objects) go.destroyed = true;
            objects.Clear(); toWake.Clear(); later.Clear(); invokes.Clear(); routines.Clear();
            toDestroy.Clear(); contacts.Clear(); Output.Clear();
            building = 0; sceneToLoad = -1; activeScene = new Scene();
            Time.Reset(); Input.Reset(); PlayerPrefs.DeleteAll();
            SceneManager.ClearHandlers();
            Random.ResetState();
            Screen.ResetState();
            Vungle.ResetState();
        }

        /// <summary>Loads build index 0 at once, as the player does when it starts.</summary>
        public static void Boot()
        {
            SceneManager.LoadScene(0);
            LoadPendingScene();
        }

        /// <summary>Runs <paramref name="build"/> with Awake and OnEnable held back until it has set every field.</summary>
        public static void Building(Action build)
        {
            building++;
            try { build(); }
            finally { building--; }
            if (building > 0) return;
            List<Component> pending = toWake.ToList();
            toWake.Clear();
            foreach (Component c in pending)
                if (!c.destroyed && !c.awoken && c.gameObject.activeInHierarchy) Wake(c);
        }

        public static void Trigger(Collider a, Collider b) { contacts.Add(new Contact { a = a, b = b }); }
        public static void Collide(Collider a, Collider b, Vector3 point) { contacts.Add(new Contact { a = a, b = b, collision = true, point = point }); }

        /// <summary>One frame of dt seconds of game time.</summary>
        public static void Step(float dt)
        {
            Time.Advance(dt);
            Input.NextFrame();
            List<Action> now = later;
            later = new List<Action>();
            foreach (Action a in now) Guard(a);

            List<Contact> touching = contacts.ToList();
            contacts.Clear();
            // A contact lasts one frame and gives only an Enter message. Unity also sends Stay and
            // Exit messages, and needs a Rigidbody on at least one side for any of them.
            foreach (Contact c in touching)
            {
                Deliver(c.a, c.b, c);
                Deliver(c.b, c.a, c);
            }

            List<Behaviour> live = LiveBehaviours();
            foreach (Behaviour b in live)
                if (!b.started && !b.destroyed && b.isActiveAndEnabled) { b.started = true; Call(b, "Start"); }
            // Only Start and Update are sent each frame, while Unity also sends FixedUpdate,
            // LateUpdate and its other frame messages.
            foreach (Behaviour b in live)
                if (b.started && !b.destroyed && b.isActiveAndEnabled) Call(b, "Update");

            RunInvokes();
            RunRoutines(false);
            RunRoutines(true);

            foreach (KeyValuePair<Object, float> d in toDestroy.ToList())
                if (d.Value <= Time.time) { toDestroy.Remove(d); DestroyNow(d.Key); }
            LoadPendingScene();
        }

        static List<Behaviour> LiveBehaviours()
        {
            List<Behaviour> live = new List<Behaviour>();
            foreach (GameObject go in objects.ToList())
                if (go.activeInHierarchy)
                    foreach (Component c in go.components.ToList())
                        if (c is Behaviour b) live.Add(b);
            return live;
        }

        static void Deliver(Collider to, Collider other, Contact c)
        {
            // As in Unity, a disabled collider or an inactive object touches nothing.
            if (!to || !other || !to.enabled || !other.enabled || !to.gameObject.activeInHierarchy || !other.gameObject.activeInHierarchy) return;
            object arg = other;
            if (c.collision)
            {
                Rigidbody mine = to.GetComponent<Rigidbody>(), theirs = other.GetComponent<Rigidbody>();
                Vector3 relative = (theirs ? theirs.velocity : Vector3.zero) - (mine ? mine.velocity : Vector3.zero);
                // The normal comes from the line between the two objects' positions, not from the
                // collider shapes as Unity's physics gives it.
                Vector3 normal = (to.transform.position - other.transform.position).normalized;
                arg = new Collision(other, relative, new[] { new ContactPoint(c.point, normal) });
            }
            // Disabled behaviours get nothing here, whereas Unity sends collision and trigger
            // messages to disabled MonoBehaviours too.
            foreach (Component comp in to.gameObject.components.ToList())
                if (comp is Behaviour b && b.enabled && !b.destroyed)
                    Call(b, c.collision ? "OnCollisionEnter" : "OnTriggerEnter", arg);
        }

        // ---- objects ----

        internal static void Register(GameObject go) { objects.Add(go); }

        internal static void Added(Component c)
        {
            if (c.gameObject.sceneless) return;
            if (building > 0) toWake.Add(c);
            else if (c.gameObject.activeInHierarchy) Wake(c);
        }

        static void Wake(Component c)
        {
            c.awoken = true;
            Call(c, "Awake");
            if (!c.destroyed && (!(c is Behaviour b) || b.enabled) && c.gameObject.activeInHierarchy) Call(c, "OnEnable");
        }

        internal static void ActivationChanged(GameObject go, bool active)
        {
            foreach (Component c in go.components.ToList())
            {
                if (c.destroyed) continue;
                if (active)
                {
                    if (!c.awoken) { if (building == 0 && !go.sceneless) Wake(c); }
                    else if (!(c is Behaviour b) || b.enabled) Call(c, "OnEnable");
                }
                else
                {
                    if (c.awoken && (!(c is Behaviour b) || b.enabled)) Call(c, "OnDisable");
                    if (c is MonoBehaviour m) StopCoroutines(m);
                }
            }
            foreach (Transform child in go.transform.children.ToList())
                if (child.gameObject.activeSelf) ActivationChanged(child.gameObject, active);
        }

        /// <summary>Gives a public or [SerializeField] array, List or string field that is null an empty value, as Unity's serializer does.</summary>
        internal static void FillSerializedFields(Component c)
        {
            foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            {
                if (f.GetValue(c) != null || f.IsDefined(typeof(NonSerializedAttribute), false)) continue;
                if (!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
                Type t = f.FieldType;
                if (t == typeof(string)) f.SetValue(c, "");
                else if (t.IsArray && t.GetArrayRank() == 1) f.SetValue(c, Array.CreateInstance(t.GetElementType(), 0));
                else if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) f.SetValue(c, Activator.CreateInstance(t));
            }
        }

        internal static void Destroy(Object o, float t)
        {
            if (o) toDestroy.Add(new KeyValuePair<Object, float>(o, Time.time + t));
        }

        internal static void DestroyNow(Object o)
        {
            if (!o) return;
            if (o is GameObject go)
            {
                if (go.activeInHierarchy) ActivationChanged(go, false);
                go.transform.Detach();
                Tear(go);
            }
            else if (o is Component c)
            {
                // A Transform is removed like any other component here, while Unity refuses to
                // destroy a Transform component.
                if (c is Behaviour b && b.awoken && b.enabled && c.gameObject.activeInHierarchy) Call(b, "OnDisable");
                c.destroyed = true;
                c.gameObject.components.Remove(c);
                c.OnDestroyed();
            }
            else { o.destroyed = true; o.OnDestroyed(); }
        }

        static void Tear(GameObject go)
        {
            foreach (Transform child in go.transform.children.ToList()) Tear(child.gameObject);
            foreach (Component c in go.components) { c.destroyed = true; c.OnDestroyed(); }
            go.destroyed = true;
            objects.Remove(go);
            go.OnDestroyed();
        }

        internal static Object Clone(Object o)
        {
            if (!(o is GameObject source))
            {
                if (o is Component comp) return ((GameObject)Clone(comp.gameObject)).GetComponent(comp.GetType());
                Object copy = o.MemberwiseCopy();
                copy.destroyed = false;
                return copy;
            }
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject clone = null;
            Building(() =>
            {
                clone = CloneTree(source, null, map);
                clone.name = source.name + "(Clone)";
                foreach (Object made in map.Values)
                    if (made is Component c && !(c is Transform)) Remap(c, map);
            });
            return clone;
        }

        static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            GameObject go = new GameObject(source.name) { tag = source.tag, layer = source.layer, activeField = source.activeField };
            map[source] = go;
            map[source.transform] = go.transform;
            if (parent != null) go.transform.SetParent(parent);
            go.transform.localPosition = source.transform.localPosition;
            go.transform.localRotation = source.transform.localRotation;
            go.transform.localScale = source.transform.localScale;
            foreach (Component c in source.components)
            {
                if (c is Transform || c.destroyed) continue;
                Component copy = (Component)c.MemberwiseCopy();
                copy.gameObjectInternal = go;
                copy.awoken = copy.started = false;
                go.components.Add(copy);
                map[c] = copy;
                Added(copy);
            }
            foreach (Transform child in source.transform.children) CloneTree(child.gameObject, go.transform, map);
            return go;
        }

        static void Remap(Component c, Dictionary<Object, Object> map)
        {
            for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (f.GetValue(c) is Object value && map.TryGetValue(value, out Object mapped)) f.SetValue(c, mapped);
                    else if (f.GetValue(c) is Delegate) f.SetValue(c, null); // a clone starts with no event subscribers
        }

        internal static GameObject Find(string name)
        {
            string[] path = name.Trim('/').Split(new[] { '/' }, 2);
            foreach (GameObject go in objects)
            {
                if (!go.activeInHierarchy) continue;
                if (path.Length == 1 ? go.name == name : go.transform.parent == null && go.name == path[0])
                {
                    if (path.Length == 1) return go;
                    Transform found = go.transform.Find(path[1]);
                    if (found != null && found.gameObject.activeInHierarchy) return found.gameObject;
                }
            }
            return null;
        }

        // ---- messages ----

        static MethodInfo Method(Type type, string name, int argc)
        {
            string key = type.FullName + "." + name + "/" + argc;
            if (methods.TryGetValue(key, out MethodInfo found)) return found;
            for (Type t = type; t != null && found == null; t = t.BaseType)
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == name && m.GetParameters().Length == argc);
            return methods[key] = found;
        }

        /// <summary>Calls the named method, at any access level, if the component has it; a script's exception is printed and the frame goes on, as in Unity.</summary>
        public static object Call(Component c, string name, params object[] args)
        {
            MethodInfo m = Method(c.GetType(), name, args.Length);
            if (m == null) return null;
            try { return m.Invoke(c, args); }
            catch (TargetInvocationException e) { Report(e.InnerException); return null; }
        }

        static bool Has(Component c, string name, int argc) { return Method(c.GetType(), name, argc) != null; }

        static void Guard(Action a)
        {
            try { a(); }
            catch (Exception e) when (!(e is TargetInvocationException)) { Report(e); }
        }

        static void Report(Exception e)
        {
            Print("exception: " + e.GetType().Name + ": " + e.Message + " " + e.StackTrace?.Split('\n').FirstOrDefault()?.Trim());
        }

        internal static void Send(GameObject go, string name, object value)
        {
            bool received = false;
            foreach (Component c in go.components.ToList())
            {
                if (!(c is MonoBehaviour) || c.destroyed) continue;
                if (value != null && Has(c, name, 1)) { Call(c, name, value); received = true; }
                else if (Has(c, name, 0)) { Call(c, name); received = true; }
            }
            if (!received) Debug.LogError("SendMessage " + name + " has no receiver!");
        }

        // ---- Invoke and coroutines ----

        internal static void AddInvoke(MonoBehaviour owner, string method, float delay, float rate)
        {
            invokes.Add(new Invocation { owner = owner, method = method, at = Time.time + delay, rate = rate });
        }

        internal static void CancelInvoke(MonoBehaviour owner, string method)
        {
            invokes.RemoveAll(i => i.owner == (Object)owner && (method == null || i.method == method));
        }

        internal static bool IsInvoking(MonoBehaviour owner, string method)
        {
            return invokes.Any(i => i.owner == (Object)owner && i.method == method);
        }

        static void RunInvokes()
        {
            invokes.RemoveAll(i => !i.owner);
            foreach (Invocation i in invokes.OrderBy(i => i.at).ToList())
            {
                if (i.at > Time.time || !invokes.Contains(i)) continue;
                if (i.rate > 0) i.at += i.rate; else invokes.Remove(i);
                if (i.owner) Call(i.owner, i.method);
            }
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            // A coroutine starts even when its owner's object is inactive, running to its first
            // yield and being dropped in the next frame, whereas Unity refuses it with an error.
            Routine r = new Routine { owner = owner, handle = new Coroutine() };
            if (routine == null) { r.handle.done = true; return r.handle; }
            r.stack.Push(routine);
            routines.Add(r);
            Resume(r);
            return r.handle;
        }

        internal static void StopCoroutines(MonoBehaviour owner)
        {
            foreach (Routine r in routines.Where(r => r.owner == (Object)owner)) r.handle.done = true;
            routines.RemoveAll(r => r.owner == (Object)owner);
        }

        static void RunRoutines(bool endOfFrame)
        {
            foreach (Routine r in routines.ToList())
            {
                if (!routines.Contains(r)) continue;
                if (!r.owner || !r.owner.gameObject.activeInHierarchy) { routines.Remove(r); r.handle.done = true; continue; }
                if ((r.wait is WaitForEndOfFrame) != endOfFrame) continue;
                if (r.wait is WaitForSeconds && Time.time < r.until) continue;
                if (r.wait is WWW www && !www.isDone) continue;
                if (r.wait is Coroutine inner && !inner.done) continue;
                Resume(r);
            }
        }

        static void Resume(Routine r)
        {
            while (r.stack.Count > 0)
            {
                IEnumerator top = r.stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e) { Report(e); more = false; r.stack.Clear(); break; }
                if (!more) { r.stack.Pop(); continue; }
                object y = top.Current;
                if (y is IEnumerator nested) { r.stack.Push(nested); continue; }
                r.wait = y;
                if (y is WaitForSeconds w) r.until = Time.time + w.seconds;
                return;
            }
            routines.Remove(r);
            r.handle.done = true;
        }

        // ---- scenes ----

        internal static void RequestScene(int index) { sceneToLoad = index; }

        static void LoadPendingScene()
        {
            if (sceneToLoad < 0) return;
            int index = sceneToLoad;
            sceneToLoad = -1;
            foreach (GameObject go in objects.ToList())
                if (!go.destroyed && go.transform.parent == null && !go.dontDestroy) DestroyNow(go);
            toDestroy.RemoveAll(d => !d.Key);
            activeScene = new Scene(BuildList[index], index);
            Print("scene: " + activeScene.name);
            Building(() => BuildScene?.Invoke(activeScene.name));
            Guard(() => SceneManager.Loaded(activeScene));
        }
    }
}

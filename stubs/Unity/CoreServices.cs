// Stand-in for Unity's static services (UnityEngine): Time, Input, PlayerPrefs, Debug, Application,
// and UnityEngine.SceneManagement. Input is set by the host through Engine.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; private set; }
        public static float unscaledDeltaTime { get; private set; }
        public static float time { get; private set; }
        public static int frameCount { get; private set; }
        public static float timeScale = 1f;

        internal static void Advance(float dt)
        {
            unscaledDeltaTime = dt;
            // deltaTime has no cap here, while Unity limits it by Time.maximumDeltaTime.
            deltaTime = dt * timeScale;
            time += deltaTime;
            frameCount++;
        }
        internal static void Reset() { deltaTime = unscaledDeltaTime = time = 0f; frameCount = 0; timeScale = 1f; }
    }

    public enum KeyCode
    {
        None, Escape, Space, Return, Backspace, Tab, UpArrow, DownArrow, LeftArrow, RightArrow,
        A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        Alpha0, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public int fingerId;
        public Vector2 position;
        public TouchPhase phase;
    }

    public static class Input
    {
        static readonly HashSet<KeyCode> queued = new HashSet<KeyCode>();
        static HashSet<KeyCode> down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
        static bool held, released, ending;

        public static Vector3 mousePosition { get; private set; }
        public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return up.Contains(key); }
        public static bool GetMouseButton(int button) { return button == 0 && held; }
        public static int touchCount { get { return held || ending ? 1 : 0; } }
        public static Touch GetTouch(int index)
        {
            if (index >= touchCount) throw new ArgumentException("Index out of bounds.");
            // A held touch reads as Moved, and as Ended in the frame after Lift. It never reads as
            // Began, which Unity reports in a touch's first frame.
            return new Touch { position = mousePosition, phase = ending ? TouchPhase.Ended : TouchPhase.Moved };
        }

        /// <summary>The host: KEY is down in the next frame and up in the one after.</summary>
        public static void QueueKey(KeyCode key) { queued.Add(key); }
        /// <summary>The host: a finger (and mouse button 0) held at a screen point, or lifted.</summary>
        public static void Hold(Vector2 position) { held = true; mousePosition = position; }
        public static void Lift() { if (held) { held = false; released = true; } }

        internal static void NextFrame()
        {
            up = down;
            down = new HashSet<KeyCode>(queued);
            queued.Clear();
            ending = released;
            released = false;
        }

        internal static void Reset()
        {
            queued.Clear(); down.Clear(); up.Clear();
            held = released = ending = false;
            mousePosition = Vector3.zero;
        }
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static int GetInt(string key, int defaultValue = 0) { return values.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
        public static void SetInt(string key, int value) { values[key] = value; }
        public static string GetString(string key, string defaultValue = "") { return values.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }
        public static void SetString(string key, string value) { values[key] = value; }
        public static bool HasKey(string key) { return values.ContainsKey(key); }
        public static void DeleteAll() { values.Clear(); }
        /// <summary>
        /// Values live only in memory and nothing is written, unlike Unity, which keeps them on
        /// disk between runs.
        /// </summary>
        public static void Save() { }

        /// <summary>The host: every saved key and value, for printing.</summary>
        public static IEnumerable<KeyValuePair<string, object>> All { get { return new SortedDictionary<string, object>(values, StringComparer.Ordinal); } }
    }

    public static class Debug
    {
        public static void Log(object message) { Engine.Print("log: " + message); }
        public static void LogError(object message) { Engine.Print("error: " + message); }
        public static void LogWarning(object message) { Engine.Print("warning: " + message); }
    }

    public class AsyncOperation : YieldInstruction
    {
        /// <summary>
        /// True from the start, whereas Unity's stays false until the load has finished over later
        /// frames.
        /// </summary>
        public bool isDone { get { return true; } }
    }

    public static class Application
    {
        // The app's package name, a player setting: the host sets it.
        public static string identifier { get; set; }
        public static void OpenURL(string url) { Engine.Print("url: " + url); }
        public static AsyncOperation LoadLevelAsync(string name)
        {
            SceneManagement.SceneManager.LoadScene(name);
            return new AsyncOperation();
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    public struct Scene
    {
        public Scene(string name, int buildIndex) { this.name = name; this.buildIndex = buildIndex; }
        public string name { get; }
        public int buildIndex { get; }
    }

    public static class SceneManager
    {
        public static event Action<Scene, LoadSceneMode> sceneLoaded;

        public static Scene GetActiveScene() { return Engine.activeScene; }

        /// <summary>Takes effect at the end of the frame; a name the build list lacks is refused with an error.</summary>
        public static void LoadScene(string sceneName)
        {
            int index = Array.FindIndex(Engine.BuildList, s => string.Equals(s, sceneName, StringComparison.OrdinalIgnoreCase));
            if (index < 0) Debug.LogError("Scene '" + sceneName + "' couldn't be loaded because it has not been added to the build settings.");
            else Engine.RequestScene(index);
        }

        public static void LoadScene(int sceneBuildIndex)
        {
            if (sceneBuildIndex < 0 || sceneBuildIndex >= Engine.BuildList.Length) Debug.LogError("Scene with build index " + sceneBuildIndex + " couldn't be loaded.");
            else Engine.RequestScene(sceneBuildIndex);
        }

        internal static void Loaded(Scene scene) { sceneLoaded?.Invoke(scene, LoadSceneMode.Single); }
        internal static void ClearHandlers() { sceneLoaded = null; }
    }
}

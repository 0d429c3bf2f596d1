using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the game through the example's host, as `dotnet run --project example` does, with the engine and the game's statics fresh.</summary>
public static class Play
{
    public static readonly string TitleFile = Path.Combine(AppContext.BaseDirectory, "title.json");

    static Dictionary<FieldInfo, object> initial;

    public static void Start(bool signedIn = true)
    {
        Environment.SetEnvironmentVariable("PLAYFAB_TITLE_FILE", signedIn ? TitleFile : null);
        // The game's statics go back to what they were before the first test ran any script.
        if (initial == null)
            initial = typeof(NewMenu).Assembly.GetTypes().Where(t => !t.IsGenericTypeDefinition)
                .SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                .Where(f => !f.IsLiteral && !f.IsInitOnly).ToDictionary(f => f, f => f.GetValue(null));
        foreach (KeyValuePair<FieldInfo, object> f in initial) f.Key.SetValue(null, f.Value);
        Engine.Echo = false;
        Host.Start();
    }

    /// <summary>Starts the game and waits on the menu.</summary>
    public static void ToMenu()
    {
        Start();
        Host.Wait(0.5f);
        Assert.Equal("MenuNew", Scene);
    }

    /// <summary>Runs host commands, one a line.</summary>
    public static void Run(params string[] lines)
    {
        foreach (string line in lines) Host.Run(line);
    }

    public static void Load(string scene)
    {
        Run("load " + scene, "wait 0.1");
        Assert.Equal(scene, Scene);
    }

    public static string Scene { get { return UnityEngine.SceneManagement.SceneManager.GetActiveScene().name; } }
    public static GameObject Find(string name) { return Host.Find(name); }
    public static T Get<T>(string name) { return Host.Find(name).GetComponent<T>(); }
    public static int Pref(string key) { return PlayerPrefs.GetInt(key); }
    public static IEnumerable<string> Printed(string prefix) { return Engine.Output.Where(l => l.StartsWith(prefix)); }
    public static bool Said(string line) { return Engine.Output.Contains(line); }

    /// <summary>Prints nothing that says a script threw.</summary>
    public static void NoExceptions() { Assert.Empty(Printed("exception:")); }
}

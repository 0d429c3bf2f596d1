// Stand-in for the Vungle ad SDK: an ad is always available and every play ends as a completed view.
using System;
using System.Collections.Generic;
using UnityEngine;

public class AdFinishedEventArgs : EventArgs
{
    public bool IsCompletedView { get; set; }
    public double TimeWatched { get; set; }
    public double TotalDuration { get; set; }
}

public class Vungle
{
    public static event Action<AdFinishedEventArgs> onAdFinishedEvent;

    public static bool isAdvertAvailable()
    {
        return true;
    }

    // The ad "plays" and finishes, fully watched, on the next frame.
    public static void playAdWithOptions(Dictionary<string, object> options)
    {
        Engine.Later(() => onAdFinishedEvent?.Invoke(new AdFinishedEventArgs { IsCompletedView = true, TimeWatched = 30, TotalDuration = 30 }));
    }

    internal static void ResetState()
    {
        onAdFinishedEvent = null;
    }
}

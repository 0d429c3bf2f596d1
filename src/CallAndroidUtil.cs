using UnityEngine;

public class CallAndroidUtil {

	public static readonly CallAndroidUtil GetInstance = new CallAndroidUtil ();

	// Calls the named method, without arguments, on the game's Android activity.
	public void CallAndroid (string method) {
		new AndroidJavaClass ("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject> ("currentActivity").Call (method);
	}
}

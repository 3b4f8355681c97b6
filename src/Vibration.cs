/*
 * isAndroid returns false, so HasVibrator reports false and Cancel never calls vibrator, while the
 * Vibrate overloads have empty bodies.
 */
using UnityEngine;

public static class Vibration {
	public static AndroidJavaClass unityPlayer;
	public static AndroidJavaObject currentActivity;
	public static AndroidJavaObject vibrator;
	
	public static void Vibrate ()	{}
	public static void Vibrate (long milliseconds)	{}
	public static void Vibrate (long[] pattern, int repeat) {}
	public static bool HasVibrator () {
		return isAndroid();
	}
	
	public static void Cancel () {
		if (isAndroid()) 
			vibrator.Call("cancel");
	}

	
	private static bool isAndroid () {
		return false;
	}
}

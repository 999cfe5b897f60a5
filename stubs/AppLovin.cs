// Stand-in for the AppLovin ads plug-in: no ad server can be reached, so it keeps the key it was
// given and whether it was started.
using UnityEngine;

public static class AppLovin
{
	public static string sdkKey;
	public static bool initialized;

	public static void SetSdkKey(string key) { sdkKey = key; }
	public static void InitializeSdk() { initialized = true; Debug.Log("AppLovin started with key " + sdkKey); }
	public static void SetAdPosition(float x, float y) { }
	public static void PreloadInterstitial() { }
}

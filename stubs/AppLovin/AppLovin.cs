// Stand-in for the AppLovin ad plugin: no ad is fetched or shown. ShowInterstitial sends
// "DISPLAYEDINTER" and, one frame later, "HIDDENINTER" to the object named by SetUnityAdListener,
// through SendMessage("onAppLovinEventReceived", text), as the plugin does.
using System;
using UnityEngine;

public static class AppLovin
{
	static string listener;

	public static void InitializeSdk()
	{
		Console.WriteLine("[ad] applovin started");
	}

	public static void PreloadInterstitial()
	{
		Console.WriteLine("[ad] interstitial preloaded");
	}

	public static void LoadRewardedInterstitial()
	{
		Console.WriteLine("[ad] rewarded preloaded");
	}

	public static void SetUnityAdListener(string gameObjectName)
	{
		listener = gameObjectName;
	}

	public static void ShowInterstitial()
	{
		Console.WriteLine("[ad] interstitial shown");
		Tell("DISPLAYEDINTER");
		Engine.later.Add(() => Tell("HIDDENINTER"));
	}

	static void Tell(string text)
	{
		GameObject go = listener == null ? null : GameObject.Find(listener);
		if (go != null) Host.Send(go, "onAppLovinEventReceived", text);
	}
}

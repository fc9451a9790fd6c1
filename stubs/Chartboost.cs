// Stand-in for the Chartboost ad network: shows no ad, prints what it is asked.
using UnityEngine;

public static class Chartboost
{
	public static void init(string appId, string appSignature, string iosAppId, string iosAppSignature, bool autoCache)
	{
		Debug.Log("Chartboost: init " + appId);
	}

	public static void showInterstitial(string location) { Debug.Log("Chartboost: showInterstitial " + location); }

	public static void showMoreApps() { Debug.Log("Chartboost: showMoreApps"); }
}

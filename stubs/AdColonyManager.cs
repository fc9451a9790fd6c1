// Stand-in for the AdColony video-ad network: plays no video, prints what it is asked.
using UnityEngine;

public class AdColonyManager
{
	public static readonly AdColonyManager instance = new AdColonyManager();

	public void ShowVideoAd() { Debug.Log("AdColony: ShowVideoAd"); }
}

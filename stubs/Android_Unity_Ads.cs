// A plain stand-in for the ad service, not the service: it shows no ad, it only writes what was
// asked of it.
using UnityEngine;

public class Android_Unity_Ads
{
	public static int ChaPing_Id;

	// Interstitial.
	public static void ChaPingShow()
	{
		Debug.Log("ad: interstitial " + ChaPing_Id);
	}

	// Banner.
	public static void HengFuShow(int n)
	{
		Debug.Log("ad: banner " + n);
	}
}

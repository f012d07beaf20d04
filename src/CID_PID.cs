/*
 * Keeps static CID and PID values, set in Start, and builds from CID the address strings that
 * other scenes pass to Application.OpenURL.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class CID_PID : MonoBehaviour
{
	public static int CID;
	public static int PID;
	// Use this for initialization

	void Start () 
	{
		CID = 10005; 
		PID = 980;
	}

	public static string rateIt()
	{
		string url = null;

		// Only three CID values are handled; any other value, including 0 before Start has run,
		// leaves url null.
		if(CID == 10003)
		{
			url = "https://play.google.com/store/apps/details?id="+Application.identifier;
			Debug.Log(Application.identifier);
		}
		else if(CID == 10004)
		{
			url = string.Empty;
		}
		else if(CID == 10005)
		{
			url = "amzn://apps/android?p="+Application.identifier;
		}

		return url;
	}

	public static string moreApps()
	{
		string url = null;

		if(CID == 10003)
		{
			url = "https://play.google.com/store/search?q=elnotor&c=apps&hl=en";
		}
		else if(CID == 10004)
		{
			url = string.Empty;
		}
		else if(CID == 10005)
		{
			url = "amzn://apps/android?";
		}

		return url;
	}
}

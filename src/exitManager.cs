/*
 * Handles the buttons on the settings and exit screen: quitting, returning to HomePage, opening
 * CID_PID addresses, wiping saved prefs and toggling sound. The PlayerPrefs key "sound" (1 on, 0
 * off) drives both the AudioSource and the SoundOFF label, which names the state a tap would
 * switch to.
 */
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.SceneManagement;  // for loading scene

public class exitManager : MonoBehaviour 
{
	public GameObject SoundOFF;
	
	void Start()
	{
		if(PlayerPrefs.GetInt("sound") == 0)
		{
			GetComponent<AudioSource>().enabled = false;
			SoundOFF.GetComponent<Text>().text = "音乐 On"; 
		}
		else
		{
			SoundOFF.GetComponent<Text>().text = "音乐 Off"; 
		}

		Android_Unity_Ads.ChaPing_Id = 1001;
		Android_Unity_Ads.ChaPingShow();
	}

	public void Like()
	{
		Application.OpenURL(CID_PID.rateIt());
     }
	 
	public void Yes()
	{
		Application.Quit();
	}
	public void No()
	{
		SceneManager.LoadScene("HomePage");
	}

	public void SOUNDoff()
	{
		// Any value other than 1 counts as off, and a missing key reads as 0, so a tap in that
		// case turns sound on.
		if(PlayerPrefs.GetInt("sound") == 1)
		{
			SoundOFF.GetComponent<Text>().text = "音乐 On"; 
			PlayerPrefs.SetInt("sound", 0);
			GetComponent<AudioSource>().enabled = false;
		}
		else
		{
			SoundOFF.GetComponent<Text>().text ="音乐 Off"; 
			PlayerPrefs.SetInt("sound", 1);
			GetComponent<AudioSource>().enabled = true;
		}
	}
	public void More()
	{
		Application.OpenURL(CID_PID.moreApps());
    }
	public void home()
	{
		SceneManager.LoadScene("HomePage");
	}

	public void ResetClick()
	{
		// This also clears the coin and first-run keys, so HomePage seeds them again on its next
		// Start.
		PlayerPrefs.DeleteAll();
	}
}

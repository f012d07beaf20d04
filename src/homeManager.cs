/*
 * Sets up the home screen and routes its buttons to other scenes or to inspector-set URLs. On
 * first run, Start grants 300 coins when "state" is 0 and turns sound on when "soundPlayOnStart"
 * is 0; setting both keys to 1 keeps these from repeating.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class homeManager : MonoBehaviour {

	public string privacyUrl;
	public string moreGameUrl;

	// Use this for initialization
	void Start () 
	{
		if(PlayerPrefs.GetInt("state") == 0)
		{
			PlayerPrefs.SetInt("coin", 300);
			PlayerPrefs.SetInt("state", 1);
		}

		if(PlayerPrefs.GetInt("soundPlayOnStart") == 0)
		{
			PlayerPrefs.SetInt("sound", 1);
			PlayerPrefs.SetInt("soundPlayOnStart", 1);
		}

		// Because this check runs after the seeding above, sound always plays on a first run; only
		// the AudioSource on this object is muted.
		if(PlayerPrefs.GetInt("sound") == 0)
		{
			GetComponent<AudioSource>().enabled = false;
		}

		Android_Unity_Ads.ChaPing_Id = 1002;
		Android_Unity_Ads.ChaPingShow();

		Android_Unity_Ads.HengFuShow(1);
		Debug.Log("1002");
		
	}
	

	public void Play()
	{
		SceneManager.LoadScene("ModePage");
	}

	public void FlappyPlay()
	{
		print("inter : ");
		SceneManager.LoadScene("SlipAway");
	}

	public void Exit()
	{
		Application.Quit();
	}

	public void setting()
	{
		SceneManager.LoadScene("ExitPage");
	}

	public void More()
	{
		Application.OpenURL(moreGameUrl);
	}

	public void PrivacyPolicy()
	{
		Application.OpenURL(privacyUrl); 
	}
	
	public void About()
	{
		SceneManager.LoadScene("AboutPage");
	}


	public void FbLogin()
	{
	}
}

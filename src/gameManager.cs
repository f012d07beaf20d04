/*
 * Manages a level scene: it shows the hand guide and the fail box, pauses and resumes play, and
 * switches between two exclusive body modes. blocker reads drillBody, newNevigation reads
 * pauseFlag, and newNevigation.timerFail opens failBox here. Static fields keep their values
 * across scene loads, so Start resets them on each entry.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class gameManager : MonoBehaviour 
{
	public static gameManager ins = null;
	public GameObject pauseDialouge;
	public GameObject coins;
	public static int tap;
	public static bool pauseFlag;
	private GameObject thumbGuide;
	public static bool drillBody;
	public static bool bounceBody;
	public GameObject failBox;

	void Start () 
	{
		ins = this;
		thumbGuide = GameObject.Find("handGuide");
		tap = 0;
		pauseFlag = false;
		drillBody = false;
		bounceBody = false;
		coins.GetComponent<Text>().text = PlayerPrefs.GetInt("coin").ToString();

		Android_Unity_Ads.ChaPing_Id = 1002;
		Android_Unity_Ads.ChaPingShow();
		Debug.Log("1002");
	}

	void Update()
	{
		GuideThumb();
		if(newNevigation.timerFail)
		{
			failBox.SetActive(true);
		}
	}

	void GuideThumb()
	{
		// The guide appears only on level 11, and only until tap reaches 1.
		if(openLevel.loadlevelno == 11 && tap<1)
		{
			thumbGuide.SetActive(true);
		}
		else
		{
			thumbGuide.SetActive(false);
		}
	}


	public void Pause()
	{
		// Pausing is refused while dragonControl.blockerFlag or targetCannonFlag is set.
		if(!dragonControl.blockerFlag && !dragonControl.targetCannonFlag)
		{
			pauseFlag = true;
			pauseDialouge.SetActive(true);
			soundManager.ins.soundPause();

			Android_Unity_Ads.ChaPing_Id = 1000;
			Android_Unity_Ads.ChaPingShow();
		}
	}
	
	public void Resume()
	{
		dragonControl.ins.fireOnce = false;
		pauseFlag = false;
		pauseDialouge.SetActive(false);
		soundManager.ins.soundUnPause();
	}
	
	public void Retry()
	{
		Application.LoadLevel(Application.loadedLevel);
	}
	
	public void Home()
	{
		SceneManager.LoadScene("HomePage");
	}

	public void BounceBody()
	{
		drillBody = false;
		// Clearing the other flag first means drillBody and bounceBody are never both true.
		if(!drillBody)
		{
			bounceBody = true;
		}
	}

	public void DrillBody()
	{
		bounceBody = false;
		if(!bounceBody)
		{
			drillBody = true;
		}
	}

	public void More()
	{
		Application.OpenURL(CID_PID.moreApps());
	}
	public void onBuyClick()
	{
		PlayerPrefs.SetInt("buyPref", 1);
		SceneManager.LoadScene("DrStorePage");
	}

}

/*
 * Shows the saved coin total and a status value on the mode screen and routes the mode buttons.
 * mode2 opens Flappy only when at least 50 coins are saved.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class modeManager : MonoBehaviour {
	public GameObject coinShow; 
	public GameObject status;

	void Start()
	{
		coinShow.GetComponent<Text>().text = PlayerPrefs.GetInt("coin").ToString();
		// This is integer division, so 149 coins gives 2.
		int stat = PlayerPrefs.GetInt("coin")/50;
		status.GetComponent<Text>().text = stat.ToString();

		if(PlayerPrefs.GetInt("sound") == 0)
		{
			GetComponent<AudioSource>().enabled = false;
		}

		Android_Unity_Ads.ChaPing_Id = 1000;
		Android_Unity_Ads.ChaPingShow();
	}
	
	public void mode1()
	{
		SceneManager.LoadScene("LevelPage");
	}
	
	public void mode2()
	{
		if(PlayerPrefs.GetInt("coin") >= 50)
		{
			SceneManager.LoadScene("Flappy");
		}
	}
	
	public void back()
	{
		SceneManager.LoadScene("HomePage");
	}

	public void onBuyClick()
	{
		// The value 2 records that the store was opened from here; gameManager stores 1.
		PlayerPrefs.SetInt("buyPref", 2);
		SceneManager.LoadScene("DrStorePage");
	}

}

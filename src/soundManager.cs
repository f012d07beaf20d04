using UnityEngine;

/// <summary>
/// The level's music, on this object's AudioSource; gameManager pauses and resumes it.
/// </summary>
public class soundManager : MonoBehaviour 
{
	public static soundManager ins;

	void Start () 
	{
		ins = this;
		if(PlayerPrefs.GetInt("sound") == 0)
		{
			GetComponent<AudioSource>().enabled = false;
		}
	}

	public void soundPause()
	{
		GetComponent<AudioSource>().Pause();
	}

	public void soundUnPause()
	{
		GetComponent<AudioSource>().UnPause();
	}
}

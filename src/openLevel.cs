using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// A level button on the level page; it opens its level only when that level is open.
/// </summary>
public class openLevel : MonoBehaviour 
{
	public static int loadlevelno;
	public int levelNo;

	public void LevelClick()
	{
		if(levelNo <= PlayerPrefs.GetInt("OpenLevelNo"))
		{
			loadlevelno = levelNo;
			SceneManager.LoadScene("Level" + levelNo);
		}
	}
}

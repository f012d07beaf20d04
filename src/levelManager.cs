/*
 * Scrolls the level list on entry so the highest unlocked level is in view.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class levelManager : MonoBehaviour 
{
	public GameObject gm;
	private int levelNo;

	// Use this for initialization
	void Start () 
	{
		// A missing key reads as 0, so level 1 is unlocked on the first visit.
		if(PlayerPrefs.GetInt("OpenLevelNo") == 0)
		{
			PlayerPrefs.SetInt("OpenLevelNo", 1);
		}

		levelNo = PlayerPrefs.GetInt("OpenLevelNo");

		if(levelNo > 3)
		{
			// Children are indexed from 0, so level n is child n-1. For example, level 5 shifts
			// the scroll view left by child 4's x.
			Vector3 pos = gm.transform.GetChild(levelNo-1).position;
			GameObject.Find("Scroll View").transform.position = new Vector3(GameObject.Find("Scroll View").transform.position.x - pos.x, GameObject.Find("Scroll View").transform.position.y, GameObject.Find("Scroll View").transform.position.z);
		}

	}

	public void Back()
	{
		SceneManager.LoadScene("HomePage");
	}
}

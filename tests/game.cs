using UnityEngine;
using UnityEngine.UI;

// What the tests share: each starts a new game on the home page, and drives it as a player would.
public abstract class game
{
	public game()
	{
		PlayerPrefs.DeleteAll();
		Application.quit = false;
		host.Load("HomePage");
	}

	internal static void Run(params string[] commands)
	{
		foreach(string command in commands)
			host.Do(command);
	}

	internal static GameObject Find(string name)
	{
		return GameObject.Find(name);
	}

	internal static bool Shown(string name)
	{
		return Find(name) != null;
	}

	internal static string Label(string name)
	{
		return Find(name).GetComponent<Text>().text;
	}

	internal static void OpenLevel(int number)
	{
		PlayerPrefs.SetInt("OpenLevelNo", number);
		host.Load("HomePage");
		Run("click Play", "click mode1", "click LevelClick Level" + number);
	}
}

// The start: a short console host that does the engine's part and no more. It loads the scenes
// that scenes.cs builds in code, runs frames, and delivers the clicks, taps, drags and contacts
// typed on standard input, one command a line (README.md lists them).
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class host
{
	// The triggers the player is inside; each gets OnTriggerStay every frame.
	static List<GameObject> inside = new List<GameObject>();
	static string[] dialogs = { "pauseDialog", "pauseBox", "failBox", "raceTimer", "handGuide" };
	static string[] placed = { "DragonPlayer", "dragon", "Main Camera", "Scroll View" };

	static void Main()
	{
		Load("HomePage");
		Console.WriteLine(Show());
		string line;
		while(!Application.quit && (line = Console.ReadLine()) != null)
		{
			Do(line);
			Console.WriteLine(Show());
		}
	}

	// Empties the scene, builds the named one and starts its scripts; statics and prefs live on.
	public static void Load(string scene)
	{
		Console.WriteLine("scene: " + scene);
		GameObject.roots.Clear();
		MonoBehaviour.routines.Clear();
		inside.Clear();
		SceneManager.loaded = scene;
		SceneManager.asked = null;
		scenes.Build(scene);
		StartNew();
		LoadAsked();
	}

	static void LoadAsked()
	{
		if(SceneManager.asked != null)
			Load(SceneManager.asked);
	}

	static void StartNew()
	{
		foreach(GameObject g in GameObject.All())
		{
			if(!g.started)
			{
				g.started = true;
				g.SendMessage("Start");
			}
		}
	}

	static GameObject Player()
	{
		return GameObject.Find("DragonPlayer") ?? GameObject.Find("dragon");
	}

	// One frame of 1/60 s.
	public static void Frame()
	{
		StartNew();
		inside.RemoveAll(g => g.destroyed);
		foreach(GameObject g in inside)
			Trigger("OnTriggerStay", g);
		foreach(GameObject g in GameObject.All())
			g.SendMessage("Update");
		foreach(GameObject g in GameObject.All())
			g.SendMessage("LateUpdate");
		MonoBehaviour.StepCoroutines();
		Time.time += Time.deltaTime;
		Input.mouseDown = false;
		Physics.rayHit = null;
		LoadAsked();
	}

	public static void Do(string line)
	{
		string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if(w.Length == 0)
			return;
		GameObject target = w.Length > 1 ? GameObject.Find(w[1]) : null;
		if(target == null && w.Length > 1 && (w[0] == "tap" || w[0] == "touch" || w[0] == "leave" || w[0] == "move"))
		{
			Console.WriteLine("no object " + w[1]);
			return;
		}
		switch(w[0])
		{
			case "click":
				Click(w[1], w.Length > 2 ? w[2] : null);
				break;
			case "tap":
				Input.mouseDown = true;
				Physics.rayHit = target == null ? null : target.GetComponent<Collider>();
				Frame();
				break;
			case "drag":
				Input.mouseX = float.Parse(w[1], CultureInfo.InvariantCulture);
				foreach(GameObject g in GameObject.All())
					g.SendMessage("OnMouseDrag");
				Input.mouseX = 0f;
				break;
			case "touch":
				Touch(target);
				break;
			case "leave":
				if(inside.Remove(target))
					Trigger("OnTriggerExit", target);
				break;
			case "move":
				Vector3 p = target.transform.position;
				target.transform.position = new Vector3(float.Parse(w[2], CultureInfo.InvariantCulture), p.y, p.z);
				break;
			case "frames":
				for(int i = int.Parse(w[1]); i > 0; i--)
					Frame();
				break;
			case "prefs":
				foreach(KeyValuePair<string, int> pref in PlayerPrefs.saved)
					Console.WriteLine(pref.Key + " = " + pref.Value);
				break;
			default:
				Console.WriteLine("unknown command: " + line);
				break;
		}
		LoadAsked();
	}

	// A UI button: the public method on the scene's script that has it (on the named object, if
	// one is named).
	static void Click(string method, string objectName)
	{
		foreach(GameObject g in GameObject.All())
		{
			foreach(Component c in g.components)
			{
				if(c is MonoBehaviour && c.GetType().GetMethod(method) != null && (objectName == null || g.name == objectName))
				{
					g.SendMessage(method);
					return;
				}
			}
		}
		Console.WriteLine("no button " + method);
	}

	// The player meets another object: a collision with a solid collider, a trigger entered on
	// both sides otherwise.
	static void Touch(GameObject other)
	{
		GameObject player = Player();
		Collider c = other.GetComponent<Collider>();
		if(c == null || !c.enabled)
		{
			Console.WriteLine("no contact: " + other.name + " has no collider on");
		}
		else if(c.isTrigger)
		{
			inside.Add(other);
			Trigger("OnTriggerEnter", other);
		}
		else
		{
			other.SendMessage("OnCollisionEnter", new Collision { gameObject = player });
			player.SendMessage("OnCollisionEnter", new Collision { gameObject = other });
		}
	}

	// A trigger message on both sides: the other object's scripts, then the player's.
	static void Trigger(string message, GameObject other)
	{
		GameObject player = Player();
		other.SendMessage(message, player.GetComponent<Collider>());
		player.SendMessage(message, other.GetComponent<Collider>());
	}

	// What a player sees: the scene, its shown Texts and dialogs, and where the player and the view
	// are.
	public static string Show()
	{
		string s = "[" + SceneManager.loaded + "]";
		string shown = "";
		foreach(GameObject g in GameObject.All())
		{
			Text t = g.GetComponent<Text>();
			if(t != null)
				s += " " + g.name + ": " + t.text + ";";
			if(Array.IndexOf(dialogs, g.name) >= 0)
				shown += " " + g.name;
			if(Array.IndexOf(placed, g.name) >= 0)
				s += " " + g.name + " at " + g.transform.position + ";";
		}
		return s + (shown == "" ? "" : " shown:" + shown);
	}
}

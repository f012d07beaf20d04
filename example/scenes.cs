// The scenes, built in code as the editor would lay them out: only the objects and the wiring
// that the scripts look up or are handed, named as the scripts name them. AboutPage, DrStorePage
// and any other name without a scene of its own load empty.
using UnityEngine;
using UnityEngine.UI;

public static class scenes
{
	/// <summary>
	/// Dispatches on the exact scene name, and the order of the tests matters: "LevelPage" also
	/// starts with "Level", so it must be caught before the prefix branch. That branch gives every
	/// other name beginning with "Level", such as Level1 or Level11, the same layout, and any name
	/// that matches no branch builds nothing.
	/// </summary>
	public static void Build(string scene)
	{
		if(scene == "HomePage")
		{
			homeManager home = Page<homeManager>();
			home.privacyUrl = "https://example.com/privacy";
			home.moreGameUrl = "https://example.com/more-games";
			// Application.identifier is set only when the home page is built, so a store link made
			// from it holds only after HomePage has loaded once.
			Make("CID_PID").AddComponent<CID_PID>();
			Application.identifier = "com.example.dragons";
		}
		else if(scene == "ModePage")
		{
			modeManager mode = Page<modeManager>();
			mode.coinShow = Label("coinShow");
			mode.status = Label("status");
		}
		else if(scene == "ExitPage")
		{
			Page<exitManager>().SoundOFF = Label("SoundOFF");
		}
		else if(scene == "LevelPage")
		{
			LevelPage();
		}
		else if(scene == "Flappy" || scene == "SlipAway")
		{
			Endless();
		}
		else if(scene.StartsWith("Level"))
		{
			Level();
		}
	}

	/// <summary>
	/// SetParent runs before the position is set, so x becomes an offset from the parent. A box
	/// made at x 0 under a parent at x 150 sits at world x 150.
	/// </summary>
	static GameObject Make(string name, float x = 0f, GameObject parent = null, string tag = "Untagged")
	{
		GameObject g = new GameObject(name);
		g.tag = tag;
		if(parent != null)
			g.transform.SetParent(parent.transform);
		g.transform.localPosition = new Vector3(x, 0f, 0f);
		return g;
	}

	/// <summary>
	/// An inactive object and its children are left out of GameObject.All. Neither Find nor the
	/// host's display sees them until a script calls SetActive(true).
	/// </summary>
	static GameObject Hidden(string name)
	{
		GameObject g = Make(name);
		g.SetActive(false);
		return g;
	}

	static GameObject Label(string name, GameObject parent = null)
	{
		GameObject g = Make(name, 0f, parent);
		g.AddComponent<Text>();
		return g;
	}

	static GameObject Box(string name, float x, bool trigger, string tag = "Untagged", GameObject parent = null)
	{
		GameObject g = Make(name, x, parent, tag);
		g.AddComponent<BoxCollider>().isTrigger = trigger;
		return g;
	}

	// Not in the scene until a script instantiates it.
	static GameObject Prefab(string name)
	{
		GameObject g = Make(name);
		// The GameObject constructor always adds the new object to roots, so this removal is what
		// keeps the prefab out of All and Find.
		GameObject.roots.Remove(g);
		return g;
	}

	// A page's script on an object whose AudioSource plays the page's music.
	static T Page<T>() where T : MonoBehaviour, new()
	{
		// The object is named after the script type, for example "soundManager", which is how a
		// test finds its AudioSource. Play runs at build time, before any script's Start can turn
		// the source off.
		GameObject g = Make(typeof(T).Name);
		g.AddComponent<AudioSource>().Play();
		return g.AddComponent<T>();
	}

	static GameObject MainCamera()
	{
		GameObject cam = Make("Main Camera");
		// Camera.main is a static that keeps the last camera built, so each scene that uses a
		// camera builds its own.
		Camera.main = cam.AddComponent<Camera>();
		return cam;
	}

	// Level i's button is child i-1 of gm, 150 apart along x.
	static void LevelPage()
	{
		levelManager levels = Make("levelManager").AddComponent<levelManager>();
		// gm hangs under Scroll View at x 0, so the buttons Level1 to Level12 sit at world x 0,
		// 150, and so on up to 1650.
		levels.gm = Make("gm", 0f, Make("Scroll View"));
		for(int i = 1; i <= 12; i++)
		{
			Make("Level" + i, 150f * (i - 1), levels.gm).AddComponent<openLevel>().levelNo = i;
		}
		GameObject cam = MainCamera();
		Box("levelView", 0f, false).AddComponent<levelCam>().cam = cam;
	}

	static void Level()
	{
		gameManager game = Make("gameManager").AddComponent<gameManager>();
		game.coins = Label("coins");
		game.pauseDialouge = Hidden("pauseDialog");
		game.failBox = Hidden("failBox");
		Make("handGuide");
		Page<soundManager>();

		// dragonControl.Start reads the Animator of child 0, so dragonModel must stay the first
		// child made under DragonPlayer, ahead of rider.
		GameObject dragon = Box("DragonPlayer", 0f, false, "player");
		// The body starts kinematic, so the dragon waits in place until a tap makes dragonControl
		// turn that off and push it.
		dragon.AddComponent<Rigidbody>().isKinematic = true;
		dragon.AddComponent<dragonControl>();
		GameObject model = Make("dragonModel", 0f, dragon);
		model.AddComponent<Animator>().Play("cannon");
		Make("rider", 0f, dragon).AddComponent<offsetBird>().bird = model;
		Make("VillaneDragon");

		for(int i = 1; i <= 2; i++)
		{
			// The cannons sit at x 100 and 200. dragonControl recognises a cannon by its
			// disapearCannon component and snaps the dragon to the cannon's position.
			GameObject cannon = Box("cannon" + i, 100f * i, true);
			cannon.AddComponent<disapearCannon>().gm = Make("cannonModel" + i, 0f, cannon);
		}
		// The two solid boxes carry the "blocker" tag that dragonControl's collision handler
		// checks, and they reach world x 150 through their parent.
		GameObject blocks = Make("blocker", 150f);
		blocks.AddComponent<blocker>();
		Box("blockerBox1", 0f, false, "blocker", blocks);
		Box("blockerBox2", 0f, false, "blocker", blocks);
		// Touching the teleport trigger at x 250 is expected to move the player to its port at x
		// 350.
		Box("teleport", 250f, true).AddComponent<teleportPlayer>().port = Make("port", 350f);
		// This trigger is found by name: dragonControl compares the trigger's name with
		// "cannonTarget".
		Box("cannonTarget", 400f, true);
		MainCamera().AddComponent<cameraSmooth1>().target = dragon.transform;

		// The race bar: the player's and the rival's markers, and the timer whose child 1 fills.
		GameObject bar = Make("raceBar");
		Make("playerMark", -225f, bar).AddComponent<Image>();
		Make("rivalMark", -225f, bar).AddComponent<Image>();
		GameObject timer = Hidden("raceTimer");
		Make("timerBack", 0f, timer).AddComponent<Image>();
		// timerFill must be made after timerBack so that it is child 1 of the timer.
		Make("timerFill", 0f, timer).AddComponent<Image>();
		bar.AddComponent<newNevigation>().timerGM = timer;
	}

	static void Endless()
	{
		// This player is named "dragon", not "DragonPlayer", and the host's player lookup falls
		// back to that name. Its body is not kinematic.
		GameObject dragon = Box("dragon", 0f, false, "player");
		dragon.AddComponent<Rigidbody>();
		Make("dragonModel", 0f, dragon).AddComponent<Animator>().enabled = false;
		flappyBird bird = dragon.AddComponent<flappyBird>();
		bird.failBox = Hidden("failBox");
		bird.CoinText = Label("coinText");
		// Both labels are children of failBox, so they stay hidden until failBox is shown.
		bird.totalCoin = Label("totalCoin", bird.failBox).GetComponent<Text>();
		bird.earnedCoin = Label("earnedCoin", bird.failBox).GetComponent<Text>();
		bird.hitPS = Prefab("hitEffect");

		Box("button", 0f, false, "button");
		Box("coin1", 60f, true, "coin");
		Box("coin2", 120f, true, "coin");
		Box("blocker", 180f, false, "blocker");
		// section0 is at x 0, so this trigger sits at world x 190 as section0's only child.
		Box("destroyPlateform", 190f, true, "Untagged", Make("section0"));

		flappyManager manager = Make("flappyManager").AddComponent<flappyManager>();
		manager.pauseBox = Hidden("pauseBox");
		manager.dragon = dragon;
		manager.st1 = Prefab("st1");
		manager.st2 = Prefab("st2");
		manager.st3 = Prefab("st3");
		manager.st4 = Prefab("st4");
		manager.audiBG = Make("music").AddComponent<AudioSource>();
		manager.audiBG.Play();
		manager.audiOther = Make("sounds").AddComponent<AudioSource>();
		manager.audiCoin = Make("coinSound").AddComponent<AudioSource>();
		manager.button = new AudioClip { name = "button" };
		manager.blast = new AudioClip { name = "blast" };
		manager.coin = new AudioClip { name = "coin" };
		MainCamera().AddComponent<flappyCamera>().lookat = dragon.transform;
	}
}

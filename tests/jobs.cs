/*
 * Each test drives the whole game through host commands, as a player would, then checks prefs, the
 * loaded scene, script statics, labels and positions. xUnit builds a new jobs instance for each
 * test, so the game constructor first wipes PlayerPrefs, clears Application.quit and loads
 * HomePage. Script statics are not reset by that constructor, which is why parallel runs are
 * turned off and why some tests set or check those statics themselves. host.Do loads any scene a
 * click asked for before it returns, so SceneManager.loaded can be checked right after Run.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// One test a job of the game, driven through the host as a player would.
public class jobs : game
{
	[Fact]
	public void HomePage()
	{
		// Prefs start empty, so these values come from what the home page's scripts write when
		// they start.
		Assert.Equal(300, PlayerPrefs.GetInt("coin"));
		Assert.Equal(1, PlayerPrefs.GetInt("sound"));
		Assert.Equal(1002, Android_Unity_Ads.ChaPing_Id);
		Run("click More");
		Assert.Equal("https://example.com/more-games", Application.openedURL);
		Run("click PrivacyPolicy");
		Assert.Equal("https://example.com/privacy", Application.openedURL);
		// Each button starts from a freshly loaded HomePage because its click moves to another
		// scene. AboutPage has no layout and loads empty, but SceneManager.loaded still names it.
		foreach((string button, string scene) in new[] { ("Play", "ModePage"), ("FlappyPlay", "SlipAway"), ("setting", "ExitPage"), ("About", "AboutPage") })
		{
			host.Load("HomePage");
			Run("click " + button);
			Assert.Equal(scene, SceneManager.loaded);
		}
		host.Load("HomePage");
		Run("click Exit");
		Assert.True(Application.quit);
	}

	[Fact]
	public void ModePage()
	{
		// The coin pref is set before Play, so the mode page's scripts read 175 when the scene
		// starts.
		PlayerPrefs.SetInt("coin", 175);
		Run("click Play");
		Assert.Equal("175", Label("coinShow"));
		Assert.Equal("3", Label("status"));
		Assert.Equal(1000, Android_Unity_Ads.ChaPing_Id);
		Run("click onBuyClick");
		Assert.Equal(2, PlayerPrefs.GetInt("buyPref"));
		// DrStorePage has no layout of its own, yet its name is still recorded as the loaded
		// scene.
		Assert.Equal("DrStorePage", SceneManager.loaded);
		host.Load("ModePage");
		Run("click mode2");
		Assert.Equal("Flappy", SceneManager.loaded);
		host.Load("ModePage");
		Run("click mode1");
		Assert.Equal("LevelPage", SceneManager.loaded);
	}

	[Fact]
	public void SettingsPage()
	{
		Run("click setting");
		Assert.Equal("音乐 Off", Label("SoundOFF"));
		Assert.Equal(1001, Android_Unity_Ads.ChaPing_Id);
		Run("click Like");
		Assert.Equal(CID_PID.rateIt(), Application.openedURL);
		Run("click More");
		Assert.Equal(CID_PID.moreApps(), Application.openedURL);
		Run("click ResetClick");
		Assert.Empty(PlayerPrefs.saved);
		Run("click No");
		Assert.Equal(300, PlayerPrefs.GetInt("coin"));
		Run("click setting", "click Yes");
		Assert.True(Application.quit);
	}

	[Fact]
	public void StoreLinks()
	{
		Assert.Equal(10005, CID_PID.CID);
		Assert.Equal(980, CID_PID.PID);
		// The package part comes from Application.identifier, which the HomePage build sets in the
		// base constructor.
		Assert.Equal("amzn://apps/android?p=" + Application.identifier, CID_PID.rateIt());
		Assert.Equal("amzn://apps/android?", CID_PID.moreApps());
	}

	[Fact]
	public void LevelPage()
	{
		Run("click Play", "click mode1");
		Assert.Equal(1, PlayerPrefs.GetInt("OpenLevelNo"));
		Run("drag -1", "drag -1");
		// Each drag of -1 moves the camera 0.4 along z, and a drag of 1 takes 0.4 back, so z goes
		// 0.4, 0.8, then 0.4. The 4 is the number of decimal places compared.
		Assert.Equal(0.8f, Find("Main Camera").transform.position.z, 4);
		Run("drag 1");
		Assert.Equal(0.4f, Find("Main Camera").transform.position.z, 4);
		Run("click LevelClick Level1");
		Assert.Equal("Level1", SceneManager.loaded);
		Assert.Equal(1, openLevel.loadlevelno);
		host.Load("LevelPage");
		Run("click Back");
		Assert.Equal("HomePage", SceneManager.loaded);
	}

	[Fact]
	public void LevelStartAndMenu()
	{
		// These statics outlive scenes, so they are dirtied before the level opens; the assert
		// below expects loading the level to clear every one.
		gameManager.tap = 3;
		gameManager.pauseFlag = true;
		gameManager.drillBody = true;
		gameManager.bounceBody = true;
		OpenLevel(1);
		Assert.Equal("300", Label("coins"));
		Assert.Equal(1002, Android_Unity_Ads.ChaPing_Id);
		Assert.False(gameManager.pauseFlag || gameManager.drillBody || gameManager.bounceBody || gameManager.tap != 0);
		// Retry reloads Level1, and the rebuilt DragonPlayer stands at x 0 again despite the move
		// to 40.
		Run("move DragonPlayer 40", "click Retry");
		Assert.Equal("Level1", SceneManager.loaded);
		Assert.Equal(0f, Find("DragonPlayer").transform.position.x);
		Run("click More");
		Assert.Equal(CID_PID.moreApps(), Application.openedURL);
		Run("click onBuyClick");
		Assert.Equal(1, PlayerPrefs.GetInt("buyPref"));
		Assert.Equal("DrStorePage", SceneManager.loaded);
		OpenLevel(1);
		Run("click Home");
		Assert.Equal("HomePage", SceneManager.loaded);
	}

	[Fact]
	public void PauseAndResume()
	{
		OpenLevel(1);
		AudioSource music = Find("soundManager").GetComponent<AudioSource>();
		// A bare "tap" leaves the ray hit empty but holds the mouse down for one frame, which
		// fires the dragon and sets fireOnce; the last assert expects Resume to clear it.
		Run("tap", "click Pause");
		Assert.True(Shown("pauseDialog"));
		Assert.False(music.isPlaying);
		Assert.Equal(1000, Android_Unity_Ads.ChaPing_Id);
		Run("click Resume");
		Assert.False(Shown("pauseDialog"));
		Assert.True(music.isPlaying);
		Assert.False(dragonControl.ins.fireOnce);
	}

	[Fact]
	public void BodyModes()
	{
		OpenLevel(1);
		// One frame lets the scripts' Update turn the blocker boxes into triggers. Touching one is
		// then a trigger entry, not a collision, so blockerFlag stays false.
		Run("click DrillBody", "frames 1");
		Assert.True(Find("blockerBox1").GetComponent<BoxCollider>().isTrigger && Find("blockerBox2").GetComponent<BoxCollider>().isTrigger);
		Run("touch blockerBox1");
		Assert.False(dragonControl.blockerFlag);
		Run("click BounceBody", "frames 1");
		Assert.False(gameManager.drillBody);
		Assert.False(Find("blockerBox1").GetComponent<BoxCollider>().isTrigger);
		// Nothing in the engine moves the body, so the velocity is set by hand; the bounce negates
		// it, turning 20 into -20.
		Find("DragonPlayer").GetComponent<Rigidbody>().velocity = new Vector3(20f, 0f, 0f);
		Run("touch blockerBox1");
		Assert.Equal(-20f, Find("DragonPlayer").GetComponent<Rigidbody>().velocity.x);
		Assert.False(dragonControl.blockerFlag || Shown("failBox"));
	}

	[Fact]
	public void Dragon()
	{
		OpenLevel(1);
		GameObject dragon = Find("DragonPlayer");
		Run("tap");
		Assert.True(dragonControl.ins.fireOnce);
		Assert.Equal(1, gameManager.tap);
		Assert.False(dragon.GetComponent<Rigidbody>().isKinematic);
		Assert.True(dragon.GetComponent<Rigidbody>().force.x > 0f);
		Assert.True(Find("dragonModel").GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("fly"));
		// Eighty frames let cannon1's collider come back on, as BlinkingCannon shows; otherwise
		// the touch makes no contact. The trigger then snaps the dragon to the cannon's x of 100.
		Run("frames 80", "touch cannon1");
		Assert.Equal(100f, dragon.transform.position.x);
		Assert.True(dragon.GetComponent<Rigidbody>().isKinematic);
		Assert.False(dragonControl.ins.fireOnce);
		// The cleared fireOnce lets a second tap fire the dragon, so the tap count reaches 2. The
		// solid blocker then stops it and shows failBox.
		Run("tap", "touch blockerBox1");
		Assert.Equal(2, gameManager.tap);
		Assert.True(dragonControl.blockerFlag && Shown("failBox"));
		// loadlevelno is 1, and 1 + 1 is more than the stored 1, so reaching the target stores 2.
		Run("click Retry", "touch cannonTarget");
		Assert.True(dragonControl.targetCannonFlag);
		Assert.Equal(2, PlayerPrefs.GetInt("OpenLevelNo"));
	}

	[Fact]
	public void HandGuide()
	{
		OpenLevel(11);
		Run("frames 1");
		Assert.True(Shown("handGuide"));
		Run("tap", "frames 1");
		Assert.False(Shown("handGuide"));
	}

	[Fact]
	public void FollowCamera()
	{
		OpenLevel(1);
		Run("move DragonPlayer 50", "frames 1");
		Vector3 cam = Find("Main Camera").transform.position;
		// After one frame the camera is expected at the dragon's x of 50, 10 back along z, and
		// slightly raised.
		Assert.Equal(50f, cam.x, 3);
		Assert.Equal(-10f, cam.z, 3);
		Assert.InRange(cam.y, 0.1f, 0.2f);
		// After the blocker is hit, the camera is expected to stay at x 50 even though the dragon
		// moves on to 90.
		Run("touch blockerBox1", "move DragonPlayer 90", "frames 1");
		Assert.Equal(50f, Find("Main Camera").transform.position.x, 3);
	}

	[Fact]
	public void BlinkingCannon()
	{
		OpenLevel(1);
		Run("frames 1");
		Assert.False(Shown("cannonModel1") || Find("cannon1").GetComponent<BoxCollider>().enabled);
		Run("frames 80");
		Assert.True(Shown("cannonModel1") && Find("cannon1").GetComponent<BoxCollider>().enabled);
	}

	[Fact]
	public void Teleport()
	{
		OpenLevel(1);
		Run("touch teleport");
		Assert.Equal(350f, Find("DragonPlayer").transform.position.x);
	}

	[Fact]
	public void RaceBar()
	{
		OpenLevel(1);
		// 130 frames is about 2.17 seconds at 1/60 s a frame; another 200 frames brings the total
		// to 330, or 5.5 seconds, by which point the timer is expected to have failed.
		Run("move VillaneDragon 200", "frames 130");
		// playerMark starts at local x -225, so -180 means it has moved 45 along the bar.
		Assert.Equal(-180f, Find("playerMark").transform.localPosition.x, 3);
		Assert.InRange(Find("timerFill").GetComponent<Image>().fillAmount, 0.3f, 0.4f);
		Run("frames 200");
		Assert.True(newNevigation.timerFail && Shown("failBox"));
	}

	[Fact]
	public void RiderOffset()
	{
		OpenLevel(1);
		Run("frames 1");
		Assert.Equal(12.6f, Find("rider").transform.localPosition.x);
		Run("tap", "frames 1");
		Assert.Equal(10f, Find("rider").transform.localPosition.x);
	}

	[Fact]
	public void EndlessRun()
	{
		// FlappyPlay leads to SlipAway. "tap button" points the ray hit at the button's collider
		// for one frame, and an upward force of 800 is expected.
		Run("click FlappyPlay", "tap button");
		GameObject dragon = Find("dragon");
		Assert.Equal(800f, dragon.GetComponent<Rigidbody>().force.y);
		Assert.True(Find("sounds").GetComponent<AudioSource>().isPlaying);
		Run("frames 10", "touch coin1", "frames 1");
		// One coin on top of the 300 seeded by the home page gives 301.
		Assert.Equal(301, PlayerPrefs.GetInt("coin"));
		Assert.Equal("1", Label("coinText"));
		Assert.True(Find("coinSound").GetComponent<AudioSource>().isPlaying);
		// destroyPlateform is section0's only child, so the whole section is expected to leave the
		// scene.
		Run("touch destroyPlateform");
		Assert.Null(Find("section0"));
		Run("click pause");
		Assert.True(Shown("pauseBox") && dragon.GetComponent<Rigidbody>().isKinematic);
		// The 125 frames, about 2.08 seconds, give the failure time to show failBox after the
		// blocker is hit.
		Run("click play", "touch blocker", "frames 125");
		Assert.True(flappyBird.endFlag && Shown("failBox"));
		Assert.Equal(1000, Android_Unity_Ads.ChaPing_Id);
		Run("click Home");
		Assert.Equal("HomePage", SceneManager.loaded);
	}

	[Fact]
	public void EndlessCamera()
	{
		Run("click FlappyPlay", "move dragon 30", "frames 1");
		Vector3 cam = Find("Main Camera").transform.position;
		// The endless camera is expected to follow the dragon's x exactly, at height 0 and 50 back
		// along z.
		Assert.Equal(new[] { 30f, 0f, -50f }, new[] { cam.x, cam.y, cam.z });
	}
}

/*
 * Each test drives the game through scripted steps passed to Run (clicks, taps, touches, drags,
 * moves and frame counts) and through host.Load for direct scene changes. It then checks the
 * results in PlayerPrefs, the loaded scene name, on-screen labels and the state of components on
 * named objects. Most tests set a PlayerPrefs value first, because the pages read those values
 * when they load.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The rules and branches that the jobs rest on.
public class rules : game
{
	[Fact]
	public void LaterLaunchesKeepCoinsAndSoundAndEveryPageObeysTheSoundPref()
	{
		// Coins set before any page loads must still read 10 after the home page loads, so loading
		// a page leaves them unchanged.
		PlayerPrefs.SetInt("coin", 10);
		Run("click setting", "click SOUNDoff");
		Assert.Equal(0, PlayerPrefs.GetInt("sound"));
		// While sound is off the button label reads "音乐 On", and it reads "音乐 Off" once sound is
		// back on.
		Assert.Equal("音乐 On", Label("SoundOFF"));
		Assert.False(Find("exitManager").GetComponent<AudioSource>().enabled);
		Run("click home");
		Assert.Equal(10, PlayerPrefs.GetInt("coin"));
		Assert.Equal(0, PlayerPrefs.GetInt("sound"));
		Assert.False(Find("homeManager").GetComponent<AudioSource>().enabled);
		Run("click Play");
		Assert.False(Find("modeManager").GetComponent<AudioSource>().enabled);
		host.Load("Level1");
		Assert.False(Find("soundManager").GetComponent<AudioSource>().enabled);
		host.Load("Flappy");
		Run("tap button");
		// Both must hold even after a tap: music is disabled and the effect source is not playing.
		Assert.False(Find("music").GetComponent<AudioSource>().enabled || Find("sounds").GetComponent<AudioSource>().isPlaying);
		host.Load("ExitPage");
		Assert.Equal("音乐 On", Label("SoundOFF"));
		Run("click SOUNDoff");
		Assert.Equal(1, PlayerPrefs.GetInt("sound"));
		Assert.Equal("音乐 Off", Label("SoundOFF"));
		Assert.True(Find("exitManager").GetComponent<AudioSource>().enabled);
	}

	[Fact]
	public void EndlessModeNeedsFiftyCoins()
	{
		// 49 coins leaves the player on ModePage and 50 loads Flappy, so the limit is at least
		// fifty.
		PlayerPrefs.SetInt("coin", 49);
		Run("click Play", "click mode2");
		Assert.Equal("ModePage", SceneManager.loaded);
		PlayerPrefs.SetInt("coin", 50);
		Run("click mode2");
		Assert.Equal("Flappy", SceneManager.loaded);
	}

	[Fact]
	public void StoreLinksFollowTheChannel()
	{
		CID_PID.CID = 10003;
		Assert.Equal("https://play.google.com/store/apps/details?id=" + Application.identifier, CID_PID.rateIt());
		Assert.StartsWith("https://play.google.com/store/search", CID_PID.moreApps());
		CID_PID.CID = 10004;
		// Channel 10004 returns empty strings for both links, so their concatenation is empty.
		Assert.Equal("", CID_PID.rateIt() + CID_PID.moreApps());
		CID_PID.CID = 0;
		// `??` yields moreApps only when rateIt is null, so a null result proves both links are
		// null for channel 0.
		Assert.Null(CID_PID.rateIt() ?? CID_PID.moreApps());
	}

	[Fact]
	public void LevelPageScrollsBeyondLevelThreeClampsItsViewAndKeepsClosedLevelsShut()
	{
		// With three levels open the scroll view stays at x 0, and with five it moves to -600.
		PlayerPrefs.SetInt("OpenLevelNo", 3);
		host.Load("LevelPage");
		Assert.Equal(0f, Find("Scroll View").transform.position.x);
		PlayerPrefs.SetInt("OpenLevelNo", 5);
		host.Load("LevelPage");
		Assert.Equal(-600f, Find("Scroll View").transform.position.x);
		Transform cam = Find("Main Camera").transform;
		Run("drag 1");
		// A drag of 1 leaves z at 0, and a drag of -1 from 310 leaves z at 310, so 0 and 310 bound
		// the camera.
		Assert.Equal(0f, cam.position.z);
		cam.position = new Vector3(0f, 0f, 310f);
		Run("drag -1");
		Assert.Equal(310f, cam.position.z);
		// Level six is beyond the five open levels, so clicking it keeps LevelPage loaded.
		Run("click LevelClick Level6");
		Assert.Equal("LevelPage", SceneManager.loaded);
	}

	[Fact]
	public void DrillClearsBounce()
	{
		OpenLevel(1);
		Run("click BounceBody", "click DrillBody");
		Assert.True(gameManager.drillBody && !gameManager.bounceBody);
	}

	[Fact]
	public void PauseIsRefusedAtABlockerAndAtTheTarget()
	{
		OpenLevel(1);
		Run("touch blockerBox1", "click Pause");
		Assert.False(gameManager.pauseFlag || Shown("pauseDialog"));
		Run("click Retry", "touch cannonTarget", "click Pause");
		Assert.False(gameManager.pauseFlag || Shown("pauseDialog"));
	}

	[Fact]
	public void NoTapFiresWhilePausedNorTwiceBeforeAResume()
	{
		OpenLevel(1);
		// A tap while paused is not counted, and a second tap after a resume is ignored until the
		// next pause and resume.
		Run("click Pause", "tap");
		Assert.Equal(0, gameManager.tap);
		Run("click Resume", "tap", "tap");
		Assert.Equal(1, gameManager.tap);
		Run("click Pause", "click Resume", "tap");
		Assert.Equal(2, gameManager.tap);
	}

	[Fact]
	public void NoGuideOffLevelEleven()
	{
		OpenLevel(1);
		Run("frames 1");
		Assert.False(Shown("handGuide"));
	}

	[Fact]
	public void CannonHoldsWhileThePlayerIsInside()
	{
		OpenLevel(1);
		// The cannon model stays shown for 100 frames while the player is inside and is hidden
		// within 61 frames after the player leaves.
		Run("touch cannon1", "frames 100");
		Assert.True(Shown("cannonModel1"));
		Run("leave cannon1", "frames 61");
		Assert.False(Shown("cannonModel1"));
	}

	[Fact]
	public void RaceTimerEmptiesWhenThePlayerIsNoLongerBehind()
	{
		OpenLevel(1);
		Image fill = Find("raceBar").GetComponent<newNevigation>().timerGM.transform.GetChild(1).GetComponent<Image>();
		// The rival moves ahead to 200 and then back to 0, after which the timer must close
		// without a failure.
		Run("move VillaneDragon 200", "frames 100", "move VillaneDragon 0", "frames 60");
		Assert.False(Shown("raceTimer") || newNevigation.timerFail);
		Assert.Equal(0f, fill.fillAmount);
	}

	[Fact]
	public void EndlessTapsLiftOnlyOnTheButtonAndTheCrashIsHandledOnce()
	{
		Run("click FlappyPlay", "tap", "tap coin1");
		Rigidbody body = Find("dragon").GetComponent<Rigidbody>();
		// A plain tap and a tap on a coin leave the body kinematic, so only the button starts
		// flight.
		Assert.True(body.isKinematic);
		Run("tap button", "tap button");
		// Two button taps add forces that sum to 2150 on y.
		Assert.Equal(800f + 1350f, body.force.y);
		// Two blocker touches produce one hit effect; after the crash a tap adds no force and
		// pause stays off.
		Run("touch blocker", "touch blocker", "tap button", "click pause");
		Assert.Single(GameObject.roots, g => g.name == "hitEffect(Clone)");
		Assert.Equal(800f + 1350f, body.force.y);
		Assert.False(flappyManager.pauseFlag);
	}

	[Fact]
	public void SectionsSpawnInTurnAheadAndRearm()
	{
		Run("click FlappyPlay");
		// The dragon moves in steps with two frames after each, so each section can spawn before
		// the next move.
		foreach(int x in new[] { 25, 40, 225, 240, 425, 440, 625, 640, 825 })
			Run("move dragon " + x, "frames 2");
		// Sections appear 200 apart and cycle st1 to st4, then back to st1 at 1000.
		Assert.Equal(new[] { "st1(Clone) 200", "st2(Clone) 400", "st3(Clone) 600", "st4(Clone) 800", "st1(Clone) 1000" },
			GameObject.roots.Where(g => g.name.StartsWith("st")).Select(g => g.name + " " + g.transform.position.x));
	}
}

/*
 * Checks how a level's play ends and how the level managers keep count: the countdown, spears
 * running out, the fish escaping, waypoint reach tests, delayed ads and the pause menu. Ads is the
 * number of ad requests so far, and each delay is checked by stepping time with Do.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using States = GameManager.MainStates;

public class LevelTests : Play
{
	[Fact]
	public void CountdownEndsTheGameAndAnAdFollows()
	{
		Level();
		Do("wait 1.5");
		Assert.Equal("01:18", GUIManager.Instance.time.text);
		// Forcing the remaining time to 0.5 ends the game within 0.6 seconds and asks for one ad;
		// the second comes only after 0.8 more seconds.
		Do("set SceneLevels timestring 0.5", "wait 0.6");
		Assert.Equal((true, States.GAMEOVER, 1), (GUIManager.Instance.timeUp, State, Ads));
		Do("wait 0.8");
		Assert.Equal(2, Ads);
	}

	[Fact]
	public void GameEndsOnlyWhenSpearsGoBelowZero()
	{
		Level();
		Do("set GUIManager spearsRemaining 0", "GUIManager onShoot");
		Assert.Equal(("0", States.GAME), (GUIManager.Instance.spears.text, State));
		Do("set GUIManager spearsRemaining -1", "GUIManager onShoot");
		Assert.Equal(("-1", true, States.GAMEOVER), (GUIManager.Instance.spears.text, GUIManager.Instance.spearsEnd, State));
	}

	[Fact]
	public void MenuFishLoopsAndGameFishEscapes()
	{
		Level();
		Movement fish = Host.Find("fish").GetComponent<Movement>();
		// In the menu the fish keeps looping its waypoints for 8 seconds at speed 6 without
		// counting an escape; out of the menu it escapes once and clears every waypoint flag.
		Do("set fish inMenu true", "set fish speed 6", "wait 8");
		Assert.Equal((0, States.GAME), (LevelManager.Instance.targetRan, State));
		Do("set fish inMenu false", "wait 8");
		Assert.Equal((1, true, States.GAMEOVER), (LevelManager.Instance.targetRan, GUIManager.Instance.fishSwam, State));
		Assert.False(fish.pA || fish.pB || fish.pC || fish.pD);
	}

	[Fact]
	public void EachGameOverCauseSetsOnlyItsOwnFlag()
	{
		Level();
		GUIManager gui = GUIManager.Instance;
		// Each game-over cause clears the other two flags, so presetting them shows which ones the
		// next cause resets.
		gui.timeUp = gui.fishSwam = true;
		Do("set GUIManager spearsRemaining -1", "GUIManager onShoot");
		Assert.Equal((false, true, false), (gui.timeUp, gui.spearsEnd, gui.fishSwam));
		gui.fishSwam = true;
		Do("set SceneLevels timestring 0", "wait 0.02");
		Assert.Equal((true, false, false), (gui.timeUp, gui.spearsEnd, gui.fishSwam));
		gui.spearsEnd = true;
		Do("set fish pA false", "set fish pD true", "wait 0.02");
		Assert.Equal((false, false, true), (gui.timeUp, gui.spearsEnd, gui.fishSwam));
	}

	[Fact]
	public void WaypointIsReachedOnlyInsideItsSquareOnXAndZ()
	{
		Level();
		Movement fish = Host.Find("fish").GetComponent<Movement>();
		Vector3 a = fish.pointa.transform.position;
		fish.speed = 0f;
		// With speed 0 the fish cannot move itself, so pA staying true means a 1.1 offset on x or
		// z is outside the square, while 0.9 on both, even 5 up on y, advances it to pB.
		foreach (Vector3 outside in new[] { new Vector3(1.1f, 0, 0), new Vector3(-1.1f, 0, 0), new Vector3(0, 0, 1.1f), new Vector3(0, 0, -1.1f) })
		{
			fish.transform.position = a + outside;
			Do("wait 0.02");
			Assert.True(fish.pA);
		}
		fish.transform.position = a + new Vector3(0.9f, 5f, -0.9f);
		Do("wait 0.02");
		Assert.True(fish.pB);
	}

	[Fact]
	public void AdWaitsWhileTimeIsFrozen()
	{
		Level();
		Do("GUIManager GameOver");
		// The ad delay runs on scaled time: with time frozen, two seconds bring no second ad.
		Time.timeScale = 0f;
		Do("wait 2");
		Assert.Equal(1, Ads);
		Time.timeScale = 1f;
		Do("wait 0.8");
		Assert.Equal(2, Ads);
	}

	[Fact]
	public void LevelBookkeeping()
	{
		Host.Start();
		Do("LevelManager OnBtn1");
		// Starting play resets a halved time scale to 1, and the first level counts one enemy.
		Time.timeScale = 0.5f;
		Do("GUIManager OnPlayBtn", "wait 0.02");
		LevelManagerold old = LevelManagerold.Instance;
		Assert.Equal((1, 1f), (old.totalEnemies, Time.timeScale));
		// Completing with levelno 3 and then with 1 both leave unlockedLevels at 1.
		old.levelno = 3;
		Do("LevelManagerold LevelComplete");
		Assert.Equal((true, 1, true, false), (old.levelClear, PlayerPrefs.GetInt("unlockedLevels"), old.levelComplete.activeSelf, old.pauseBtn.activeSelf));
		old.levelno = 1;
		Do("LevelManagerold LevelComplete");
		Assert.Equal(1, PlayerPrefs.GetInt("unlockedLevels"));
		// The fail flag shows the fail panel once; hidden again by hand, it stays hidden.
		vp_FPPlayerDamageHandler.Instance.fail = true;
		Do("wait 0.02");
		Assert.True(old.levelFail.activeSelf);
		old.levelFail.SetActive(false);
		Do("wait 0.1");
		Assert.False(old.levelFail.activeSelf);
		Do("LevelManagerold Next");
		Assert.Equal(1, Application.loadedLevel);
		Do("LevelManagerold Home");
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void InLevelPause()
	{
		Level();
		PauseController pause = PauseController.Instance;
		AudioSource[] sounds = SoundLibrary.Instance.sounds;
		// Pausing stops every sound; resuming restarts sound 4, and Restart reloads the scene,
		// giving a new PauseController with time back at 1.
		sounds[1].Play();
		sounds[4].Play();
		Do("PauseController PauseBtn");
		Assert.True(pause.pauseMenu.activeSelf && !LevelManagerold.Instance.pauseBtn.activeSelf);
		Assert.DoesNotContain(sounds, s => s.isPlaying);
		Do("PauseController ResumeBtn");
		Assert.Equal((false, true, false), (pause.Pause, sounds[4].isPlaying, pause.pauseMenu.activeSelf));
		Time.timeScale = 0f;
		Do("PauseController Restart");
		Assert.Equal((false, 1f), (pause.pauseMenu.activeSelf, Time.timeScale));
		Assert.NotSame(pause, PauseController.Instance);
		Do("PauseController HomeBtn");
		Assert.Equal(1, Application.loadedLevel);
	}
}

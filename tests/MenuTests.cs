/*
 * Walks the menu flow driven by GUIManager and its GameManager state: the panels each state shows,
 * the Escape key, level choice, pause, mission complete, sound settings and outside links. Panels
 * lists the active panel objects, State the current main state, and Ads the ad requests, one of
 * which already comes from start-up.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using States = GameManager.MainStates;

public class MenuTests : Play
{
	[Fact]
	public void StartsOnTheMainMenu()
	{
		Host.Start();
		Assert.Equal(States.MENU, State);
		Assert.Equal(new[] { "mainMenuObj" }, Panels());
		Assert.Equal(1, Ads);
		Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
	}

	[Fact]
	public void LevelPanelHidesTheUnlockedLocks()
	{
		// An unlocked count of 2 hides the first three locks, indexes 0 to 2, and leaves the other
		// three visible.
		PlayerPrefs.SetInt("UnlockedLevels", 2);
		Host.Start();
		Do("GUIManager OnPlayInMenu");
		Assert.Equal(States.LEVEL, State);
		Assert.Equal(new[] { "levelsObj" }, Panels());
		Assert.Equal(new[] { false, false, false, true, true, true }, GUIManager.Instance.lockTextures.Select(l => l.activeSelf));
	}

	[Fact]
	public void OptionsShowAndSaveTheControls()
	{
		Host.Start();
		Do("GUIManager OnOptions");
		// With Controls unset the options show TouchButton; after 0 is saved they show TiltButton,
		// so the panel follows the saved control scheme.
		Assert.Equal(new[] { "OptionsObj", "TouchButton" }, Panels());
		Do("GUIManager OnTilt");
		Assert.Equal(0, PlayerPrefs.GetInt("Controls"));
		Do("GUIManager OnTOuch");
		Assert.Equal(1, PlayerPrefs.GetInt("Controls"));
		PlayerPrefs.SetInt("Controls", 0);
		Do("GUIManager BackTOMenu");
		Assert.Equal(States.MENU, State);
		Do("GUIManager OnOptions");
		Assert.Equal(new[] { "OptionsObj", "TiltButton" }, Panels());
	}

	[Fact]
	public void EscapeOpensTheQuitPanelAndQuitQuits()
	{
		Host.Start();
		Do("key Escape");
		Assert.Equal(new[] { "quitObj" }, Panels());
		Do("GUIManager OnQuit");
		Assert.True(Application.quit);
	}

	[Fact]
	public void EscapeStepsBackFromEachState()
	{
		Host.Start();
		// States missing from the map, such as PAUSE, keep their value when Escape is pressed.
		var back = new Dictionary<States, States> { [States.MENU] = States.QUIT, [States.GAME] = States.PAUSE, [States.OPTIONS] = States.MENU, [States.LEVEL] = States.MENU };
		foreach (States from in Enum.GetValues<States>())
		{
			GameManager.Instance.mainstate = from;
			Do("key Escape");
			Assert.Equal(back.GetValueOrDefault(from, from), State);
		}
		// Only the pause from GAME asks for an ad.
		Assert.Equal(2, Ads);
	}

	[Fact]
	public void ChosenLevelIsPlayed()
	{
		Host.Start();
		Do("LevelManager OnBtn3");
		LevelManager level = LevelManager.Instance;
		// Level button 3 loads its settings, three targets, 12 spears and 100 seconds, with
		// currentLevel counting from zero as 2.
		Assert.Equal((3, 12, 100f, 2), (level.targets, level.spears, level.time, level.currentLevel));
		Assert.True(level.target[2].activeSelf && GUIManager.Instance.targetsObj.activeSelf);
		Time.timeScale = 0f;
		// OnPlayBtn restores the time scale at once; the scene switch shows a frame later.
		Do("GUIManager OnPlayBtn");
		Assert.Equal(1f, Time.timeScale);
		Do("wait 0.02");
		GUIManager gui = GUIManager.Instance;
		Assert.Equal((2, States.GAME, "12", "3"), (Application.loadedLevel, State, gui.spears.text, gui.targetS.text));
		Assert.False(gui.loadingImg.activeSelf);
		Assert.True(Host.Find("levels2").activeSelf);
		Time.timeScale = 0f;
		// levelChanging level4 sets levels to 3, loads scene 5 and unfreezes time.
		Do("levelChanging level4");
		Assert.Equal((3, 5, 1f), (gui.levels, Application.loadedLevel, Time.timeScale));
	}

	[Fact]
	public void PauseAndItsButtons()
	{
		Level();
		GUIManager gui = GUIManager.Instance;
		Do("GUIManager OnPause");
		Assert.Equal((true, 0f, States.PAUSE, 2), (AudioListener.pause, Time.timeScale, State, Ads));
		Assert.Equal(new[] { "pauseObj" }, Panels());
		Do("GUIManager OnResume");
		Assert.Equal((false, 1f, States.GAME), (AudioListener.pause, Time.timeScale, State));
		LevelManagerold scene = LevelManagerold.Instance;
		// Restart puts back the level's 8 spears and 1 target over the lowered count and builds a
		// new LevelManagerold.
		Do("set GUIManager spearsRemaining 3", "GUIManager OnRestart");
		Assert.NotSame(scene, LevelManagerold.Instance);
		Assert.Equal((8, "8", 1, "1", States.GAME), (gui.spearsRemaining, gui.spears.text, gui.targetsRemaining, gui.targetS.text, State));
		Do("GUIManager OnQuitInGame");
		Assert.Equal((States.MENU, 2), (State, Application.loadedLevel));
		Do("GUIManager OnHomeLevelCF");
		Assert.Equal((States.LEVEL, 2), (State, Application.loadedLevel));
		Do("GUIManager ShowAd");
		Assert.Equal(3, Ads);
	}

	[Fact]
	public void MissionCompleteUnlocksShowsAnAdAndNextOpensTheLevels()
	{
		Level();
		Do("GUIManager MissionComplete");
		Assert.Equal((States.MISSIONCOMPLETE, 1), (State, PlayerPrefs.GetInt("UnlockedLevels")));
		Assert.Equal(new[] { "MissioncompleteObj" }, Panels());
		Do("wait 0.8");
		Assert.Equal(2, Ads);
		Do("GUIManager OnNext");
		Assert.Equal((1, States.LEVEL), (Application.loadedLevel, State));
		Assert.Equal(new[] { "levelsObj" }, Panels());
	}

	[Fact]
	public void MissionCompleteUnlocksAsItsBranchesSay()
	{
		Host.Start();
		GUIManager gui = GUIManager.Instance;
		// For each stored levels value, saved is the UnlockedLevels expected after MissionComplete
		// and next the new levels value: 0 to 4 save levels + 1, 5 saves 5, and 6 writes nothing
		// so the preset -1 remains, while levels rises by one up to 6.
		int[] saved = { 1, 2, 3, 4, 5, 5, -1 }, next = { 1, 2, 3, 4, 5, 6, 6 };
		for (int levels = 0; levels <= 6; levels++)
		{
			PlayerPrefs.SetInt("UnlockedLevels", -1);
			gui.levels = levels;
			gui.MissionComplete();
			Assert.Equal((saved[levels], next[levels]), (PlayerPrefs.GetInt("UnlockedLevels"), gui.levels));
		}
	}

	[Fact]
	public void SoundAndMusicSettings()
	{
		// Music saved as 0 starts muted with the music-on button showing.
		PlayerPrefs.SetInt("music", 0);
		Host.Start();
		SoundManager sound = SoundManager.Instance;
		Assert.Equal((true, true), (sound.m1[0].mute, sound.musciOnButton.activeSelf));
		Do("SoundManager MusicON");
		Assert.Equal((1, false, true, false), (PlayerPrefs.GetInt("music"), sound.m1[0].mute, sound.musciOffButton.activeSelf, sound.musciOnButton.activeSelf));
		Do("SoundManager MusicOFF");
		Assert.Equal((0, true, false, true), (PlayerPrefs.GetInt("music"), sound.m1[0].mute, sound.musciOffButton.activeSelf, sound.musciOnButton.activeSelf));
		Do("SoundManager SoundON");
		Assert.Equal((false, true, false), (AudioListener.pause, sound.soundOffButton.activeSelf, sound.soundOnButton.activeSelf));
		Do("SoundManager SoundOFF");
		Assert.Equal((true, false, true), (AudioListener.pause, sound.soundOffButton.activeSelf, sound.soundOnButton.activeSelf));
		// Each effect is paired with the SoundManager source it plays, by index in s1 or m1.
		foreach ((string effect, AudioSource source) in new[] { ("onButtonClick", sound.s1[0]), ("Death", sound.s1[1]), ("BodyHit", sound.s1[5]),
			("Explosions", sound.s1[6]), ("EnemyFiringStart", sound.s1[7]), ("PlayMenu", sound.m1[0]) })
		{
			Do("SoundManager " + effect);
			Assert.True(source.isPlaying, effect);
		}
		sound.m1[0].Stop();
		// soundoninquit restarts the stopped menu music, while EnemyFiringStop silences source 7.
		Do("SoundManager EnemyFiringStop", "GUIManager soundoninquit");
		Assert.Equal((false, true), (sound.s1[7].isPlaying, sound.m1[0].isPlaying));
	}

	[Fact]
	public void MoreAppsShareAndRate()
	{
		Host.Start();
		Do("GUIManager MoreApps", "GUIManager share");
		// MoreApps opens an https address, and share sets a title and an https link.
		Assert.StartsWith("https://", Application.openedURL);
		Assert.NotEmpty(SocialNetworks.title);
		Assert.StartsWith("https://", SocialNetworks.url);
		SoundManager.Instance.s1[0].Stop();
		Do("GUIManager Rate");
		Assert.True(SoundManager.Instance.s1[0].isPlaying);
	}
}

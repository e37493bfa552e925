/*
 * Drives the older GUI_Manager menu: holder panels that swap on and off, an audio toggle, a quit
 * prompt, lock icons, and level buttons that save the chosen level and load its scene, with
 * LevelManagerold carrying levelno.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class OlderMenuTests : Play
{
	[Fact]
	public void HoldersSwitchAudioTogglesAndQuitAsks()
	{
		Host.Start();
		GUI_Manager menu = GUI_Manager.Instance;
		Do("GUI_Manager optionMenuON");
		Assert.Equal((false, true, false), (menu.main_menuHolder.activeSelf, menu.option_MenuHolderOn.activeSelf, menu.option_MenuHolderOff.activeSelf));
		Do("GUI_Manager optionMenuOFF");
		Assert.Equal((false, false, true), (menu.main_menuHolder.activeSelf, menu.option_MenuHolderOn.activeSelf, menu.option_MenuHolderOff.activeSelf));
		Do("GUI_Manager Levels");
		Assert.True(menu.level_MenuHolder.activeSelf);
		Do("GUI_Manager Back");
		Assert.Equal((true, false), (menu.main_menuHolder.activeSelf, menu.level_MenuHolder.activeSelf));
		// ToggelAudio flips AudioListener.pause and swaps the two icons, so two calls restore the
		// start.
		Do("GUI_Manager ToggelAudio");
		Assert.Equal((true, false, true), (AudioListener.pause, menu.soundOn.activeSelf, menu.soundOff.activeSelf));
		Do("GUI_Manager ToggelAudio");
		Assert.Equal((false, true, false), (AudioListener.pause, menu.soundOn.activeSelf, menu.soundOff.activeSelf));
		Do("GUI_Manager OnQuit");
		Assert.True(menu.Quit_menu.activeSelf);
		Do("GUI_Manager QuitNo");
		Assert.False(menu.Quit_menu.activeSelf);
		Do("key Escape");
		Assert.True(menu.Quit_menu.activeSelf);
		Do("GUI_Manager QuitYes");
		Assert.True(Application.quit);
	}

	[Fact]
	public void LevelsHidesTheLocksUpToTheSavedUnlockedCount()
	{
		Host.Start();
		PlayerPrefs.SetInt("unlockedLevels", 2);
		// Home reloads the menu after the count of 2 is saved, and the wait lets that reload
		// finish before Levels hides locks 0 to 2.
		Do("LevelManagerold Home", "wait 0.02", "GUI_Manager Levels");
		Assert.Equal(new[] { false, false, false, true, true, true }, GUI_Manager.Instance.levelLock.Select(l => l.activeSelf));
	}

	[Fact]
	public void LevelButtonsLoadTheirScenes()
	{
		Host.Start();
		LevelManagerold old = LevelManagerold.Instance;
		Do("GUI_Manager OnPlaybtnLevel_1");
		Assert.Equal((2, 1), (Application.loadedLevel, PlayerPrefs.GetInt("Level", -1)));
		Assert.NotSame(old, LevelManagerold.Instance);
		Do("LevelManagerold Home");
		GUI_Manager menu = GUI_Manager.Instance;
		old = LevelManagerold.Instance;
		// Level button 4 shows the loading image, sets levelno on the current LevelManagerold,
		// saves Level as 4 and loads scene 5, one above the level number, just as button 1 loads
		// scene 2.
		Do("GUI_Manager OnPlaybtnLevel_4");
		Assert.Equal((true, 4, 4, 5), (menu.loadingImage.activeSelf, old.levelno, PlayerPrefs.GetInt("Level"), Application.loadedLevel));
	}
}

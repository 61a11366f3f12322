/*
 * Loads the menu scene through the host and clicks through it: the title and five main buttons,
 * the help page, the mode choice, and settings saved to PlayerPrefs on Back. It also covers story
 * mode with and without a save, the mode panel's hover info and back arrow, clearing the save,
 * credits and exit. A save is written with SaveGame.SaveParameters before the menu loads so the
 * panel can show it.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : Play
{
	/// <summary>
	/// Looked up on each use, so it finds the menu on the camera of whichever scene is loaded.
	/// </summary>
	MenuButtons Menu => Camera.main.GetComponent<MenuButtons>();

	[Fact]
	public void Menu_draws_its_buttons_and_timed_mode_loads_scene_1()
	{
		Host.Load("menu");
		Host.Step(2);
		Assert.Equal("label", Host.Drawn[0].kind); // the title
		foreach (string b in new[] { "Play", "Settings", "How to Play", "Credits", "Exit" })
			Assert.Contains(Host.Drawn, d => d.kind == "button" && d.text == b);
		Assert.True(Host.Click("How to Play"));
		Host.Step();
		Assert.True(Host.Shows("HOW TO PLAY"));
		Assert.True(Host.Click("Back"));
		Host.Step();
		Assert.True(Host.Click("Play"));
		Host.Step();
		Assert.True(Host.Shows("SELECT GAME MODE"));
		Assert.True(Host.Click("Timed Mode"));
		Host.Seconds(0.2f);
		Assert.Equal("scene_1", Application.loadedLevelName);
		Assert.Contains("timed_mode_start", Host.played);
	}

	[Fact]
	public void Settings_are_saved_on_back_and_applied()
	{
		Host.Load("menu");
		Host.Step(2);
		Host.Click("Settings");
		Host.Step();
		// Sliders by index: 0 is look sensitivity, 1 volume, 2 brightness, as the keys saved on
		// Back confirm.
		Host.DragSlider(0, 15); Host.DragSlider(1, 0.5f); Host.DragSlider(2, 1.5f);
		Assert.True(Host.Click("Fullscreen"));
		Assert.True(Host.Click("Invert Y-Axis"));
		Assert.True(Host.Click("Vibration (360)"));
		Assert.True(Host.Click("Mono"));
		Host.Seconds(0.5f);
		// Volume, brightness, fullscreen and speaker mode apply at once, but Invert Y is not
		// stored before Back.
		Assert.Equal(0.5f, AudioListener.volume);
		Assert.Equal(1.5f, Camera.main.GetComponent<ScreenBrightness>().brightness);
		Assert.True(Screen.fullScreen);
		Assert.Equal(AudioSpeakerMode.Mono, AudioSettings.speakerMode);
		Assert.Contains("mono", Host.played);
		Assert.False(PlayerPrefs.HasKey("Invert Y") && PlayerPrefs.GetInt("Invert Y") == 1);
		Assert.True(Host.Click("Back"));
		Assert.Equal(15f, PlayerPrefs.GetFloat("Look Sensitivity"));
		Assert.Equal(0.5f, PlayerPrefs.GetFloat("Game Volume"));
		Assert.Equal(1.5f, PlayerPrefs.GetFloat("Brightness"));
		Assert.Equal(1, PlayerPrefs.GetInt("Invert Y"));
		Assert.Equal(1, PlayerPrefs.GetInt("Vibration"));
		// Speaker Mode is stored as 0 for Mono.
		Assert.Equal(0, PlayerPrefs.GetInt("Speaker Mode"));
		Assert.True(GameObject.Find("Settings Holder").GetComponent<SettingsHolder>().isFullscreen);
	}

	[Fact]
	public void Story_mode_starts_the_story_without_a_save_and_the_saved_level_with_one()
	{
		Host.Load("menu");
		Host.Step(2);
		Host.Click("Play");
		Host.Step();
		Assert.True(Host.Shows("No Save Data"));
		Host.Click("Story Mode");
		Host.Seconds(0.2f);
		Assert.Equal("scene_1_extended", Application.loadedLevelName);

		// A save at scene_3_extended with score 41.6 shows as "Checkpoint: 2" and "Score: 42",
		// with a clear button.
		new GameObject("Checkpoint camera").AddComponent<SaveGame>().SaveParameters("scene_3_extended", 41.6f);
		Host.Load("menu");
		Host.Step(2);
		Host.Click("Play");
		Host.Step(2);
		Assert.Equal("Checkpoint: 2", Menu.checkpointText.text);
		Assert.Equal("Score: 42", Menu.scoreText.text);
		Assert.True(Menu.clearButton.activeSelf);
		Host.Click("Story Mode");
		Host.Seconds(0.2f);
		Assert.Equal("scene_3_extended", Application.loadedLevelName);
	}

	[Fact]
	public void The_mode_panel_tells_each_mode_on_hover_and_its_back_arrow_returns_to_the_menu()
	{
		new GameObject("Checkpoint camera").AddComponent<SaveGame>().SaveParameters("scene_2_extended", 10);
		Host.Load("menu");
		Host.Step(2);
		Host.Click("Play");
		Host.Step(2);
		foreach (string mode in new[] { "Story Mode", "Timed Mode" })
		{
			Rect r = Host.Drawn.First(d => d.text == mode).rect;
			// Drawn rects use GUI space with y down while mouse positions have y up, hence the
			// flip by Screen.height.
			Host.MoveMouse(r.center.x, Screen.height - r.center.y);
			Host.Step();
			Assert.Equal(mode == "Timed Mode", Menu.timedModeInfo.enabled);
			Assert.Equal(mode == "Story Mode", Menu.storyModeInfo.enabled);
		}
		Host.ClickObject(Menu.backButton);
		Assert.Contains(Host.Drawn, d => d.kind == "button" && d.text == "Play");
		// The back arrow turns every panel part off, and reopening Play turns them on again.
		Assert.False(Menu.selectMode || Menu.backButton.activeSelf || Menu.clearButton.activeSelf || Menu.checkpointText.enabled || Menu.timedModeInfo.enabled);
		Host.Click("Play");
		Host.Step(2);
		Assert.True(Menu.checkpointText.enabled && Menu.backButton.activeSelf);
	}

	[Fact]
	public void Clear_save_data_asks_and_yes_empties_the_save()
	{
		new GameObject("Checkpoint camera").AddComponent<SaveGame>().SaveParameters("scene_2_extended", 10);
		Host.Load("menu");
		Host.Step(2);
		Host.Click("Play");
		Host.Step(2);
		Host.ClickObject(Menu.clearButton);
		Host.Step();
		Assert.True(Host.Shows("Clear Save Data?"));
		Assert.True(Host.Click("Yes"));
		Host.Step(2);
		// Yes removes the Saved Level key, so the panel reads No Save Data and hides its clear
		// button.
		Assert.False(PlayerPrefs.HasKey("Saved Level"));
		Assert.True(Host.Shows("No Save Data"));
		Assert.False(Menu.clearButton.activeSelf);
	}

	[Fact]
	public void Credits_load_their_screen_and_exit_quits()
	{
		Host.Load("menu");
		Host.Step(2);
		Host.Click("Exit");
		// Exit sets Host.Quit without leaving the menu, so Credits can still be clicked on it.
		Assert.True(Host.Quit);
		Host.Click("Credits");
		Assert.Equal("screen_to_credits", Application.loadedLevelName);
	}
}

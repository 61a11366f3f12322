/*
 * Pauses built levels in both modes and checks what the pause menu freezes and restores: time
 * scale, mouse look, player control and the cheat. It also covers the help and settings pages,
 * settings saved on resume, and saved settings reapplied when a level restarts without the
 * settings holder. Quitting to the menu is tested last. The pause script's fields are read by name
 * through Boo's runtime, since the two modes use different types.
 */
using UnityEngine;
using Xunit;

public class PauseTests : Play
{
	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void Tab_freezes_the_game_and_continue_resumes_it(bool story)
	{
		scenes["level"] = () => Level.Build(story);
		Host.Load("level");
		Host.Step(5);
		Component pause = GameObject.Find("Linda").GetComponent(story ? "PauseMenuEXTENDED" : "PauseMenu");
		FluidCheat cheat = Object.FindObjectOfType<FluidCheat>();
		Assert.True(cheat.canUse);
		// Pausing sets timeScale to 0 and turns off the cheat, the camera's look and player
		// control; Continue restores all of them.
		Host.Tap(KeyCode.Tab);
		Host.Step(2);
		Assert.Equal(true, Boo.Lang.Runtime.RuntimeServices.GetProperty(pause, "paused"));
		Assert.Equal(0, Time.timeScale);
		Assert.False(cheat.canUse);
		Assert.False(Camera.main.GetComponent<MouseLook>().enabled);
		Assert.False(pause.GetComponent<LindaControls1>().canControl);
		Assert.True(Host.Shows("Continue"));
		Assert.True(Host.Click("How to Play"));
		Host.Step();
		Assert.True(Host.Shows("HOW TO PLAY"));
		Host.Click("Back");
		Host.Step();
		Assert.True(Host.Click("Continue"));
		Host.Step(3);
		Assert.Equal(false, Boo.Lang.Runtime.RuntimeServices.GetProperty(pause, "paused"));
		Assert.Equal(1, Time.timeScale);
		Assert.True(Camera.main.GetComponent<MouseLook>().enabled);
		Assert.True(pause.GetComponent<LindaControls1>().canControl);

		// An overlay given to pausedGUI after the first round shows on the next pause and hides on
		// resume.
		GUITexture overlay = Make("Paused Overlay").AddComponent<GUITexture>();
		overlay.enabled = false;
		Boo.Lang.Runtime.RuntimeServices.SetProperty(pause, "pausedGUI", overlay);
		Host.Tap(KeyCode.Tab);
		Host.Step(2);
		Assert.True(overlay.enabled);
		Assert.True(Host.Click("Settings"));
		Host.Tap(KeyCode.Tab); // leaves the settings page only
		Assert.Equal(true, Boo.Lang.Runtime.RuntimeServices.GetProperty(pause, "paused"));
		Assert.True(Host.Shows("Continue"));
		// With the settings page left, the next Tab resumes.
		Host.Tap(KeyCode.Tab);
		Host.Step(3);
		Assert.Equal(false, Boo.Lang.Runtime.RuntimeServices.GetProperty(pause, "paused"));
		Assert.False(overlay.enabled);
	}

	[Fact]
	public void Settings_changed_in_the_pause_menu_are_saved_on_resume_and_the_fullscreen_toggle_works_after_the_holder_left()
	{
		scenes["scene_1"] = () => Level.Build(false);
		Host.Load("menu");
		Host.Step(2);
		Host.Click("Play");
		Host.Click("Timed Mode");
		Host.Seconds(0.3f);
		// The Settings Holder is gone once scene_1 loads, yet the fullscreen toggle still applies.
		Assert.Null(GameObject.Find("Settings Holder"));
		PauseMenu pause = GameObject.Find("Linda").GetComponent<PauseMenu>();
		Host.Tap("360_Start");
		Host.Step(2);
		Host.Click("Settings");
		Host.DragSlider(0, 18); Host.DragSlider(1, 0.3f); Host.DragSlider(2, 0.8f);
		Assert.True(Host.Click("Fullscreen"));
		Assert.True(Host.Click("Invert Y-Axis"));
		Host.Step();
		Assert.True(Screen.fullScreen);
		Assert.Equal(0.3f, AudioListener.volume);
		// Brightness is not yet saved on the settings page; Continue writes it with sensitivity
		// and invert, and the camera's MouseLook takes sensitivity 18 and invertY.
		Assert.False(PlayerPrefs.HasKey("Brightness") && PlayerPrefs.GetFloat("Brightness") == 0.8f);
		Host.Click("Back");
		Host.Click("Continue");
		Host.Step(3);
		Assert.Equal(18f, PlayerPrefs.GetFloat("Look Sensitivity"));
		Assert.Equal(18f, Camera.main.GetComponent<MouseLook>().sensitivityY);
		Assert.Equal(0.8f, PlayerPrefs.GetFloat("Brightness"));
		Assert.Equal(1, PlayerPrefs.GetInt("Invert Y"));
		Assert.True(Camera.main.GetComponent<MouseLook>().invertY);
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void A_level_restarted_after_the_settings_holder_left_starts_with_the_saved_settings(bool story)
	{
		string level = story ? "scene_1_extended" : "scene_1";
		scenes[level] = () => Level.Build(story);
		Host.Load("menu");
		Host.Step(2);
		Host.Click("Settings");
		Host.DragSlider(0, 6);
		Host.Click("Fullscreen");
		Host.Click("Back");
		Host.Click("Play");
		Host.Click(story ? "Story Mode" : "Timed Mode");
		Host.Seconds(0.3f);
		Component pause = GameObject.Find("Linda").GetComponent(story ? "PauseMenuEXTENDED" : "PauseMenu");
		// changedScreen is true after the menu's fullscreen change.
		Assert.Equal(true, Boo.Lang.Runtime.RuntimeServices.GetProperty(pause, "changedScreen"));
		Assert.Null(GameObject.Find("Settings Holder"));
		Host.Load(level); // as a game over's Yes restarts it
		Host.Step();
		// The restarted level reads the saved sensitivity 6 into the camera's MouseLook X.
		Assert.Equal(6f, Camera.main.GetComponent<MouseLook>().sensitivityX);
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void Quit_yes_loads_the_menu_with_time_running_and_the_level_kept_objects_gone(bool story)
	{
		// Both modes are built under the scene_1 name here, each with its own script set.
		scenes["scene_1"] = () => Level.Build(story);
		Host.Load("scene_1");
		Host.Step(2);
		Host.Tap(KeyCode.Tab);
		Host.Step(2);
		Host.Click("Quit");
		Host.Step();
		Assert.True(Host.Shows("Are you sure you want to quit?"));
		Host.Click("Yes");
		Host.Step();
		Assert.Equal("menu", Application.loadedLevelName);
		// Quitting leaves timeScale at 1 and audio unpaused; a step later the level's Exit Zone
		// and API object are gone.
		Assert.Equal(1, Time.timeScale);
		Assert.False(AudioListener.pause);
		Host.Step();
		Assert.Null(GameObject.Find("Exit Zone"));
		Assert.Null(GameObject.Find("Kongregate API"));
	}
}

/*
 * Drives the game-over scene through the test host. GameOver builds a camera with its fades and a
 * continue screen, and each test registers that builder under a scene name. The tests then let
 * time pass, answer the prompt and check the level loaded, for timed mode, story mode with a save,
 * and a story death. The last test checks a plain camera's fade-in.
 */
using UnityEngine;
using Xunit;

public class GameOverTests : Play
{
	// The "gameover" scene: the camera fading in, the continue prompt and the save it can load.
	static ContinueScreen GameOver(bool extended, bool firstExt)
	{
		GameObject cam = new GameObject("Main Camera", typeof(Camera), typeof(FadeInOut)) { tag = "MainCamera" };
		ContinueScreen screen = new GameObject("Continue").AddComponent<ContinueScreen>();
		screen.gameOverText = MenuScene.Text("Game Over", "GAME OVER", 0.6f);
		screen.gameOverText.enabled = true;
		screen.continueText = MenuScene.Text("Continue?", "Continue?", 0.4f);
		screen.loadingText = MenuScene.Text("Loading", "Loading...", 0.2f);
		screen.audioObject = cam.AddComponent<AudioSource>();
		screen.loadGameObject = new GameObject("Save", typeof(SaveGame));
		// These flags pick what Yes loads, as the tests show: extended loads the saved level
		// (scene_3_extended), firstExt loads scene_1_extended, and neither loads scene_1.
		screen.extended = extended; screen.firstExt = firstExt;
		FadeInGameOver fade = cam.AddComponent<FadeInGameOver>();
		fade.continueText = screen.continueText; fade.continueObject = screen.gameObject;
		return screen;
	}

	[Fact]
	public void After_the_fade_yes_restarts_the_timed_level_and_no_goes_to_the_menu()
	{
		scenes["gameover"] = () => GameOver(false, false);
		Host.Load("gameover");
		// At 5 s Yes is still hidden, and by 5.6 s the continue text is on and the cursor visible,
		// so the prompt appears between 5 and 5.6 s.
		Host.Seconds(5);
		Assert.False(Host.Shows("Yes"));
		Host.Seconds(0.6f);
		Assert.True(Object.FindObjectOfType<ContinueScreen>().continueText.enabled);
		Assert.True(Cursor.visible);
		Assert.True(Host.Click("Yes"));
		Assert.Equal("scene_1", Application.loadedLevelName);

		Host.Load("gameover");
		Host.Seconds(5.6f);
		Host.Tap("360_BButton");
		Assert.Equal("menu", Application.loadedLevelName);
	}

	[Theory]
	[InlineData(true, false, "scene_3_extended")]
	[InlineData(false, true, "scene_1_extended")]
	public void In_story_mode_yes_loads_the_save_or_the_first_story_level(bool extended, bool firstExt, string level)
	{
		// The save exists in both cases; with firstExt its level is passed over for the first
		// story level.
		new GameObject("Checkpoint").AddComponent<SaveGame>().SaveParameters("scene_3_extended", 12);
		scenes["gameover"] = () => GameOver(extended, firstExt);
		Host.Load("gameover");
		Host.Seconds(5.6f);
		Host.Tap("360_XButton");
		Assert.Equal(level, Application.loadedLevelName);
	}

	[Fact]
	public void A_story_death_loads_the_story_game_over_where_yes_brings_back_the_save()
	{
		new GameObject("Checkpoint").AddComponent<SaveGame>().SaveParameters("scene_2_extended", 12);
		// Myrtle starts 4 units ahead of the player and the level ends on its own; Until waits,
		// with a limit of 10, for the story game-over scene.
		scenes["scene_2_extended"] = () => Level.Build(true).myrtle.transform.position = new Vector3(0, 1, 4);
		scenes["gameover_extended"] = () => GameOver(true, false);
		Host.Load("scene_2_extended");
		Assert.True(Host.Until(() => Application.loadedLevelName == "gameover_extended", 10));
		Host.Seconds(5.6f);
		Assert.True(Host.Click("Yes"));
		Assert.Equal("scene_2_extended", Application.loadedLevelName);
	}

	[Fact]
	public void A_scene_fades_in_from_black()
	{
		GameObject cam = new GameObject("Camera", typeof(FadeInOut), typeof(FadeInTime));
		Host.Seconds(0.9f);
		// fadeTime turns true between 0.9 s and 1.1 s, and a texture has been drawn for the fade.
		Assert.False(cam.GetComponent<FadeInOut>().fadeTime);
		Host.Seconds(0.2f);
		Assert.True(cam.GetComponent<FadeInOut>().fadeTime);
		Assert.Contains(Host.Drawn, d => d.kind == "texture");
	}
}

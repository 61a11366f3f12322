/*
 * Checks the story checkpoint from end to end: reading the last note of scene_1_extended loads
 * scene_2_extended, and that load stores the level name and score in PlayerPrefs. The menu then
 * shows them, and Story Mode resumes at the saved level with the score applied.
 */
using UnityEngine;
using Xunit;

public class CheckpointTests : Play
{
	// A story level whose camera keeps the save and applies its score, as the extended scenes do.
	static Level StoryLevel(bool applyScore)
	{
		Level l = Level.Build(true);
		l.cam.AddComponent<SaveGame>();
		if (applyScore) l.cam.AddComponent<LoadParameters>();
		return l;
	}

	[Fact]
	public void A_checkpoint_saves_level_and_score_and_continue_brings_them_back()
	{
		// Each entry builds one scene, keyed by the name that Host.Load and the note's sceneToLoad
		// use; the note's trigger sits at (0, 1.6, 1.5) so the player can click it.
		scenes["scene_1_extended"] = () =>
		{
			Level l = StoryLevel(false); // the story's first level starts from 0
			l.myrtle.SetActive(false);
			GameObject wall = new GameObject("Last Note", typeof(AudioSource));
			wall.transform.position = new Vector3(0, 1.6f, 1.5f);
			wall.AddComponent<BoxCollider>().isTrigger = true;
			Note1EXTENDED note = wall.AddComponent<Note1EXTENDED>();
			note.player = l.player; note.myrtle = l.myrtle; note.loadSceneAfterRead = true; note.sceneToLoad = "scene_2_extended";
			note.noteHUD = new GameObject("Page").AddComponent<GUITexture>();
			note.fadeOutHUD = new GameObject("Fade", typeof(Animation)).AddComponent<GUITexture>();
			note.loadingText = MenuScene.Text("Loading", "Loading...", 0.1f);
			note.paperSound1 = note.paperSound2 = Clip("paper");
		};
		scenes["scene_2_extended"] = () => { StoryLevel(true); };
		Host.Load("scene_1_extended");
		Host.Step(2);
		// A known score of 37.4 is set before the note is read. The later checks expect it saved
		// as 37.4, shown cut to a whole number as "Score: 37", and applied again within 0.01.
		Camera.main.GetComponent<SeeMyrtleEXTENDED>().closeFloat = 37.4f;
		Host.Tap("Left Click");
		Host.Click("continue");
		Host.Seconds(1.5f);
		Assert.Equal("scene_2_extended", Application.loadedLevelName);
		Assert.Equal("scene_2_extended", PlayerPrefs.GetString("Saved Level", ""));
		Assert.Equal(37.4f, PlayerPrefs.GetFloat("Saved Score"));

		Host.Load("menu");
		Host.Step(2);
		Host.Click("Play");
		Host.Step(2);
		Assert.Equal("Checkpoint: 1", Camera.main.GetComponent<MenuButtons>().checkpointText.text);
		Assert.Equal("Score: 37", Camera.main.GetComponent<MenuButtons>().scoreText.text);
		Host.Click("Story Mode");
		Host.Seconds(0.1f);
		Assert.Equal("scene_2_extended", Application.loadedLevelName);
		// The half second lets the loaded level apply the saved score; after that the camera no
		// longer has a LoadParameters component.
		Host.Seconds(0.5f);
		Assert.Equal(37.4f, Camera.main.GetComponent<SeeMyrtleEXTENDED>().closeFloat, 0.01);
		Assert.Null(Camera.main.GetComponent<LoadParameters>());
	}
}

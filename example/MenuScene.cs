// The "menu" scene as the editor would hold it, built in code: the main camera with the menu's
// scripts, the settings holder, the load-sound player and the GUITexts the menu reads.
using UnityEngine;

public static class MenuScene
{
	/// <summary>
	/// Creates every menu object as a new root GameObject and returns the camera. The references
	/// are wired into the camera's MenuButtons, so each object is created before the field that
	/// points to it is assigned. Program calls this from sceneLoaded each time the "menu" level
	/// loads.
	/// </summary>
	public static GameObject Build()
	{
		GameObject holder = new GameObject("Settings Holder", typeof(SettingsHolder));
		GameObject music = new GameObject("Menu Music", typeof(AudioSource));
		// The clip is set, looped and started before the same AudioSource is handed to
		// menu.menuMusic, so the music is already playing when the menu first runs.
		music.GetComponent<AudioSource>().clip = new AudioClip("menu_music", 120);
		music.GetComponent<AudioSource>().loop = true;
		music.GetComponent<AudioSource>().Play();
		GameObject sounds = new GameObject("Sound Player", typeof(AudioSource), typeof(PlayLoadSound));
		sounds.GetComponent<PlayLoadSound>().timedModeStart = new AudioClip("timed_mode_start", 3);
		sounds.GetComponent<PlayLoadSound>().storyModeStart = new AudioClip("story_mode_start", 3);

		// The MainCamera tag is what Camera.main finds. BackButton reaches MenuButtons through
		// Camera.main, so without this tag the back button cannot find the menu.
		GameObject cam = new GameObject("Main Camera") { tag = "MainCamera" };
		cam.AddComponent<Camera>();
		cam.AddComponent<AudioListener>();
		cam.AddComponent<AudioSource>();
		cam.AddComponent<SaveGame>();
		cam.AddComponent<ScreenBrightness>();
		MenuButtons menu = cam.AddComponent<MenuButtons>();
		menu.settingsHolder = holder;
		menu.menuMusic = music.GetComponent<AudioSource>();
		menu.soundPlayer = sounds;
		menu.clickSound = new AudioClip("click", 0.2f);
		menu.monoSound = new AudioClip("mono", 1);
		menu.stereoSound = new AudioClip("stereo", 1);
		menu.surroundSound = new AudioClip("surround", 1);
		menu.timedModeInfo = Text("Timed Mode Info", "Escape before she catches you.", 0.7f);
		menu.storyModeInfo = Text("Story Mode Info", "Follow the story from checkpoint to checkpoint.", 0.7f);
		menu.checkpointText = Text("Checkpoint", "", 0.3f);
		menu.scoreText = Text("Score", "", 0.25f);
		menu.noDataText = Text("No Data", "No Save Data", 0.3f);
		menu.loadingText = Text("Loading", "LOADING...", 0.5f);
		menu.kongLink = Text("Kong Link", "Play more games", 0.05f);
		menu.youtubeLink = Text("YouTube Link", "YouTube", 0.05f);
		menu.tumblrLink = Text("Tumblr Link", "Tumblr", 0.05f);
		GameObject donation = new GameObject("Donate", typeof(DonationButton));
		// The donate label is a UnityEngine.UI.Text, not a GUIText from the Text helper. It
		// therefore gets neither the helper's centred position nor its hidden start.
		menu.donationLink = donation.AddComponent<UnityEngine.UI.Text>();
		menu.donationLink.text = "Donate";
		// The black screen starts disabled, so nothing covers the menu until something enables it.
		menu.blackScreen = new GameObject("Black Screen").AddComponent<GUITexture>();
		menu.blackScreen.enabled = false;
		// The back and clear buttons pass shown = true so their GUIText stays enabled. Their
		// visibility then comes from SetActive on the whole object, which BackButton also uses to
		// hide itself.
		menu.backButton = Text("Back Button", "Back", 0.1f, true).gameObject;
		menu.backButton.AddComponent<BackButton>();
		menu.backButton.SetActive(false);
		ClearGameData clear = Text("Clear Button", "Clear Save Data", 0.2f, true).gameObject.AddComponent<ClearGameData>();
		// The clear button holds the same checkpoint and score GUIText objects as the menu.
		clear.checkpointText = menu.checkpointText;
		clear.scoreText = menu.scoreText;
		menu.clearButton = clear.gameObject;
		menu.clearButton.SetActive(false);
		return cam;
	}

	// A text starts hidden unless shown: the menu's button texts stay on and come and go with their object.
	public static GUIText Text(string name, string text, float height, bool shown = false)
	{
		GUIText t = new GameObject(name).AddComponent<GUIText>();
		// GUIText is placed in viewport space. X 0.5 centres the text, and height is the fraction
		// of screen height, so 0.05 sits near the bottom and 0.7 near the top.
		t.transform.position = new Vector3(0.5f, height, 0);
		t.text = text;
		t.enabled = shown;
		return t;
	}
}

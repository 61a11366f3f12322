/*
 * Runs the screens outside play through level loads. Each name registered in scenes gets a builder
 * that Play's sceneLoaded handler calls, so loading a name creates just that screen's objects. The
 * first test follows attention, loader, intro and menu, then goes from the menu into the credits;
 * the second lets the credits run out to results and then runs the outside scene on its own.
 */
using UnityEngine;
using Xunit;

public class ScreenTests : Play
{
	[Fact]
	public void Each_screen_plays_and_loads_its_next_level_and_space_skips()
	{
		scenes["attention"] = () => { GameObject g = Make("Attention", typeof(GUITexture)); g.AddComponent<AttentionScreen>().sceneToLoad = "loader"; };
		scenes["loader"] = () => Make("Loader", typeof(BeginningLoader));
		scenes["intro"] = () =>
		{
			GameObject g = Make("Intro", typeof(AudioSource));
			// The object stays inactive while its fields are set, so the added script's Awake
			// waits until SetActive(true), when they are all filled in.
			g.SetActive(false);
			ImageSequence2 seq = g.AddComponent<ImageSequence2>();
			seq.frames = new Texture2D[300];
			// The names run backwards, frames[0] being frame299, so the name check pins which
			// index is on screen: 0.35 seconds after load it expects frame003, which is
			// frames[296].
			for (int i = 0; i < 300; i++) seq.frames[i] = new Texture2D(1, 1) { name = "frame" + (299 - i).ToString("000") };
			seq.theScreen = Make("Screen").AddComponent<GUITexture>();
			seq.introAudioObj = g.GetComponent<AudioSource>();
			seq.audioSequence = Clip("intro_voice", 20);
			seq.levelToLoad = "menu";
			seq.playing = true;
			g.SetActive(true);
		};
		scenes["screen_to_credits"] = () => Make("Delay", typeof(CreditsDelay));
		scenes["credits_from_menu"] = () =>
		{
			CreditRoll roll = Make("Credits", typeof(AudioSource)).AddComponent<CreditRoll>();
			roll.blackTex = Make("Black").AddComponent<GUITexture>();
			roll.audioSourceToMute = roll.GetComponent<AudioSource>();
			roll.fromMenu = true;
		};
		scenes["menu"] = () => { };

		Host.Load("attention");
		Host.Seconds(31); // longer than the intro, which counts from its own load
		Host.Tap(KeyCode.Space);
		Host.Step();
		Assert.Equal("loader", Application.loadedLevelName);
		// The loader is expected to move on to the intro after about a second.
		Host.Seconds(1.1f);
		Assert.Equal("intro", Application.loadedLevelName);
		Host.Step(3);
		Assert.Equal("intro", Application.loadedLevelName);
		Assert.Equal("frame" + ((int)(Time.timeSinceLevelLoad * 10) % 300).ToString("000"), Object.FindObjectOfType<ImageSequence2>().theScreen.texture.name);
		Assert.Contains("intro_voice", Host.played);
		// Space at the intro loads the menu at once.
		Host.Tap(KeyCode.Space);
		Assert.Equal("menu", Application.loadedLevelName);

		Host.Load("screen_to_credits");
		Host.Seconds(0.5f);
		Assert.Equal("credits_from_menu", Application.loadedLevelName);
		Host.Tap(KeyCode.Space);
		Assert.Equal("credits_from_menu", Application.loadedLevelName); // a held key can't skip in the first second
		Host.Seconds(1);
		Host.Tap(KeyCode.Space);
		Host.Seconds(0.2f);
		Assert.Equal("menu", Application.loadedLevelName);
	}

	[Fact]
	public void Credits_run_out_to_the_results_and_the_outside_scene_wakes_the_player()
	{
		scenes["credits"] = () =>
		{
			CreditRoll roll = Make("Credits", typeof(AudioSource)).AddComponent<CreditRoll>();
			roll.blackTex = Make("Black").AddComponent<GUITexture>();
			roll.audioSourceToMute = roll.GetComponent<AudioSource>();
			// Three seconds until exit, so results are expected by 3.3 seconds.
			roll.secondsUntilExit = 3;
		};
		Host.Load("credits");
		Host.Seconds(3.3f);
		Assert.Equal("results", Application.loadedLevelName);

		OutsideScene outside = Make("Outside").AddComponent<OutsideScene>();
		outside.spiritCam = Make("Spirit Cam", typeof(Camera));
		outside.mainCam = Make("Main Camera", typeof(Animation)).AddComponent<Camera>();
		outside.mainCam.enabled = false;
		outside.blackScreen = Make("Black", typeof(Animation)).AddComponent<GUITexture>();
		outside.crickets = Make("Crickets").AddComponent<AudioSource>();
		outside.gasp = outside.crickets; outside.freeSpirits = outside.crickets;
		// After 25 seconds the outside scene is expected to have turned off the spirit camera,
		// enabled the main camera and played wake_up.
		Host.Seconds(25);
		Assert.False(outside.spiritCam.activeSelf);
		Assert.True(outside.mainCam.enabled);
		Assert.Contains("wake_up", Host.animations);
	}
}

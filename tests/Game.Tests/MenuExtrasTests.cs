/*
 * Builds the menu's extras by hand and drives them in one pass: a link button's hover colour and
 * link, the volume slider, and the f key's fullscreen toggle. It also plays and pauses a jukebox
 * song and loads a level from a level list.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuExtrasTests : Play
{
	[Fact]
	public void Links_hover_level_list_volume_fullscreen_and_jukebox()
	{
		DonationButton donate = Make("Donate", typeof(UnityEngine.UI.Text)).AddComponent<DonationButton>();
		donate.onColor = new Color32(255, 0, 0, 255);
		donate.SendMessage("HoverOn");
		// Hovering sets the text to onColor, pure red here; opening the link records one URL.
		Assert.Equal(Color.red, donate.GetComponent<UnityEngine.UI.Text>().color);
		donate.SendMessage("OpenLink");
		Assert.Single(Host.Urls);

		MainMenuCameraGEORGEINPUNCHEXTENDED4 volume = Make("Camera", typeof(AudioSource)).AddComponent<MainMenuCameraGEORGEINPUNCHEXTENDED4>();
		volume.audioSettings = true;
		Make("Controls").AddComponent<InterfaceControls>();
		Artists jukebox = Make("Jukebox").AddComponent<Artists>();
		// Artists and songs are both 31 long and share index order, so clicking "Artist 3" plays
		// "song 3".
		jukebox.artistList = Enumerable.Range(0, 31).Select(i => "Artist " + i).ToArray();
		jukebox.songList = Enumerable.Range(0, 31).Select(i => Clip("song " + i, 200)).ToArray();
		jukebox.speaker = Make("Speaker", typeof(AudioSource));
		DropDownExample list = Make("Levels").AddComponent<DropDownExample>();
		list.scenes = new[] { "level_original", "level_new" };
		list.sceneButtonNames = new[] { "Original", "New" };
		Host.Step();

		Host.DragSlider(0, 0.25f);
		Host.Step();
		Assert.Equal(0.25f, AudioListener.volume);
		Host.Tap("f");
		Assert.True(Screen.fullScreen);
		Host.Seconds(0.5f);
		// A second tap, half a second on, turns fullscreen off again.
		Host.Tap("f");
		Assert.False(Screen.fullScreen);

		Assert.True(Host.Click("Artist 3"));
		Host.Step();
		Assert.Equal("song 3", jukebox.speaker.GetComponent<AudioSource>().clip.name);
		Assert.True(jukebox.speaker.GetComponent<AudioSource>().isPlaying);
		Host.Click("Pause");
		Assert.False(jukebox.speaker.GetComponent<AudioSource>().isPlaying);

		Assert.True(Host.Click("Original")); // this is the "New" level: no "Level (Original)" object
		Host.Step();
		Assert.Equal("level_original", Application.loadedLevelName);
	}
}

using UnityEngine;
using Xunit;

public class ChaseEndTests : Play
{
	[Fact]
	public void J15_surviving_the_chase_flashes_the_message_loads_the_next_level_and_counts_the_score()
	{
		AudioSource screeching = null;
		scenes["scene_3_extended"] = () =>
		{
			Level l = Level.Build(true);
			WinGameEXTENDED win = l.exitZone.GetComponent<WinGameEXTENDED>();
			l.exitZone.AddComponent<FlashLevelMessages>();
			win.kong = GameObject.Find("Kongregate API");
			win.screeching = screeching = new GameObject("Screeching").AddComponent<AudioSource>();
			win.earthquakeLoop = new GameObject("Earthquake").AddComponent<AudioSource>();
			win.finalMonitorMessage = Clip("monitor_message", 4); win.finalSound = Clip("final"); win.countSound = Clip("tick", 0.05f);
			win.canWin = true;
			new GameObject("Point") { tag = "Point" };
			UnlockLock.currentLockPicks = 3;
		};
		scenes["scene_4_extended"] = () => { Level.Build(true).myrtle.SetActive(false); ResultsScene(); };
		Host.Load("scene_3_extended");
		Host.Step(2);
		Camera.main.GetComponent<SeeMyrtleEXTENDED>().closeFloat = 80;
		GameObject zone = GameObject.Find("Exit Zone");
		GameObject.Find("Linda").transform.position = zone.transform.position;
		Host.Step(2);
		Host.Tap("mouse0");
		Host.Seconds(2.1f);
		Assert.True(Host.Shows("You survived the chase!"));
		Assert.Null(GameObject.FindWithTag("Point"));
		Assert.Equal(0, UnlockLock.currentLockPicks);
		Assert.True(Host.Until(() => Application.loadedLevelName == "scene_4_extended", 3));
		Assert.Equal(0, screeching.volume);
		Host.Seconds(1.3f);
		Assert.Contains("monitor_message", Host.played);
		WinGameEXTENDED kept = zone.GetComponent<WinGameEXTENDED>();
		Assert.Equal(GameObject.Find("Linda"), kept.player); // the new level's player
		Assert.True(Host.Until(() => kept.hasPlayed, 90));
		Assert.Equal(kept.storeScore, kept.finalScore);
		Assert.False(kept.canCount);
		Assert.Contains("final", Host.played);
		Host.Seconds(2.2f);
		Assert.True(GameObject.Find("Submit?").GetComponent<GUIText>().enabled);
		Assert.Equal(kept.storeScore, GameObject.Find("Kongregate API").GetComponent<Initiation2>().finalScore);
		Assert.False(Camera.main.GetComponent<SeeMyrtleEXTENDED>().flashlight.enabled);
	}
}

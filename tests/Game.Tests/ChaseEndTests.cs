/*
 * Runs the chase's closing scripts: the win at the exit with its scene change, score count and
 * score submission; the chase end in the corridor; and the final meeting. The first test registers
 * level builders under scene names in scenes and loads them through Host.Load, so each load builds
 * its level anew. The other tests build one level in place. Each test advances time with
 * Host.Step, Host.Seconds or Host.Until, which takes a condition and a limit, and checks sounds,
 * animations, objects and score text along the way.
 */
using ScoreServices;
using UnityEngine;
using Xunit;

public class ChaseEndTests : Play
{
	[Fact]
	public void Surviving_the_chase_flashes_the_message_loads_the_next_level_and_counts_the_score()
	{
		// Assigned inside the scene builder, so the test can still read the source after the level
		// has changed.
		AudioSource screeching = null;
		scenes["scene_3_extended"] = () =>
		{
			Level l = Level.Build(true);
			WinGameEXTENDED win = l.exitZone.GetComponent<WinGameEXTENDED>();
			l.exitZone.AddComponent<FlashLevelMessages>();
			win.kong = GameObject.Find("Kongregate API");
			win.gameJolt = new GameObject("._GameJoltAPIManager", typeof(GameJoltAPIManager));
			win.screeching = screeching = new GameObject("Screeching").AddComponent<AudioSource>();
			win.earthquakeLoop = new GameObject("Earthquake").AddComponent<AudioSource>();
			win.finalMonitorMessage = Clip("monitor_message", 4); win.finalSound = Clip("final"); win.countSound = Clip("tick", 0.05f);
			win.breakSound = Clip("break", 1.5f);
			win.canWin = true;
			// A tagged Point object and three lock picks; both are expected to be cleared once the
			// win runs.
			new GameObject("Point") { tag = "Point" };
			UnlockLock.currentLockPicks = 3;
		};
		// The next scene is a built level with the ghost hidden, plus the results screen.
		scenes["scene_4_extended"] = () => { Level.Build(true).myrtle.SetActive(false); ResultsScene(false); };
		Host.Load("scene_3_extended");
		Host.Step(2);
		Camera.main.GetComponent<SeeMyrtleEXTENDED>().closeFloat = 80;
		GameObject zone = GameObject.Find("Exit Zone");
		// Placing Linda on the exit zone starts the overlap on the next step.
		GameObject.Find("Linda").transform.position = zone.transform.position;
		Host.Step(2);
		Host.Tap("mouse0");
		Assert.Contains("break", Host.played);
		Assert.Equal(1, zone.GetComponent<AudioSource>().volume); // while the break sounds
		Host.Seconds(2.1f);
		Assert.True(Host.Shows("You survived the chase!"));
		Assert.Null(GameObject.FindWithTag("Point"));
		Assert.Equal(0, UnlockLock.currentLockPicks);
		// The load must happen within the limit of 3.
		Assert.True(Host.Until(() => Application.loadedLevelName == "scene_4_extended", 3));
		Assert.Equal(0, screeching.volume);
		Host.Seconds(1.3f);
		Assert.Contains("monitor_message", Host.played);
		GUIText results = GameObject.Find("Results").GetComponent<GUIText>();
		Assert.StartsWith("Score: ", results.text);
		Assert.NotEqual("Score: " + Object.FindObjectOfType<WinGameEXTENDED>().storeScore, results.text); // still counting
		WinGameEXTENDED kept = zone.GetComponent<WinGameEXTENDED>();
		Assert.Equal(GameObject.Find("Linda"), kept.player); // the new level's player
		// Counting can take long, so the limit is 90. Once hasPlayed is set, the text must show
		// the full stored score and counting must have stopped.
		Assert.True(Host.Until(() => kept.hasPlayed, 90));
		Assert.Equal("Score: " + kept.storeScore, results.text);
		Assert.False(kept.canCount);
		Assert.Contains("final", Host.played);
		Host.Seconds(2.2f);
		Assert.True(GameObject.Find("Submit?").GetComponent<GUIText>().enabled);
		// The final score must also reach the Initiation2 on the Kongregate API object.
		Assert.Equal(kept.storeScore, GameObject.Find("Kongregate API").GetComponent<Initiation2>().finalScore);
		Assert.False(Camera.main.GetComponent<SeeMyrtleEXTENDED>().flashlight.enabled);

		// A user with a token is registered. A wrong token must store nothing; the right one must
		// store the score as its sort value and return to the menu.
		ScoreServer.AddUser("linda", "t0ken");
		Submit("guess");
		Host.Seconds(0.3f);
		Assert.Empty(ScoreServer.scores);
		Submit("t0ken");
		Host.Seconds(1.2f);
		Assert.Equal(kept.storeScore, ScoreServer.scores[0].sort);
		Assert.Equal("menu", Application.loadedLevelName);
		Host.Step();
		// The exit zone lived through the scene loads, but it must be gone one step after the menu
		// loads.
		Assert.Null(GameObject.Find("Exit Zone"));
	}

	[Fact]
	public void At_the_chase_end_the_ghost_goes_the_light_flickers_the_note_appears_and_control_comes_back()
	{
		Level l = Level.Build(true);
		GameObject zone = new GameObject("Chase End", typeof(AudioSource));
		// The zone stands 6 units along z; the player must walk forward into it, and the ghost is
		// expected gone within 3 seconds.
		zone.transform.position = new Vector3(0, 1, 6);
		zone.AddComponent<BoxCollider>().isTrigger = true;
		ChaseEnd end = zone.AddComponent<ChaseEnd>();
		end.myrtle = l.myrtle; end.flashlight = l.flashlight; end.player = l.player;
		end.chaseMusic = l.chaseMusic.GetComponent<AudioSource>(); end.ambience = new GameObject("Ambience").AddComponent<AudioSource>();
		end.note = new GameObject("Note"); end.note.SetActive(false);
		end.flashlightFlickerSound = Clip("flicker", 0.1f); end.crySound = Clip("cry", 1);
		end.followLoop1 = new GameObject("Loop 1"); end.followLoop2 = new GameObject("Loop 2");
		end.lockDownTrigger1 = new GameObject("Lockdown 1"); end.lockDownTrigger2 = new GameObject("Lockdown 2");
		end.lockDownTrigger1.SetActive(false); end.lockDownTrigger2.SetActive(false);
		GameObject noted = new GameObject("Chased Note", typeof(HaspsPrompt));
		end.beingChasedController = new GameObject("Chase Controller");
		BeingChasedController chased = end.beingChasedController.AddComponent<BeingChasedController>();
		chased.isExtendedScene = true; chased.objectsToNotify = new[] { noted };
		end.theDoor = new GameObject("Door", typeof(OpenableDoorEXTENDED));
		// The door object gets a child named door that carries a collider.
		new GameObject("door", typeof(BoxCollider)).transform.SetParent(end.theDoor.transform, false);
		end.theDoor.GetComponent<OpenableDoorEXTENDED>().player = l.player;
		end.theDoor.GetComponent<OpenableDoorEXTENDED>().canClose = false;
		l.flashlight.GetComponent<ActivateFlickerEXTENDED>().flicker = true;
		Host.Step(2);
		// Notifying at 0 disables the note prompt, and the chase end must enable it again.
		chased.NotifyObjects(0);
		Assert.False(noted.GetComponent<HaspsPrompt>().enabled);
		Host.Seconds(0.3f);
		Host.Press("Forward");
		// Forward is held until the ghost disappears, the sign that the zone has fired.
		Assert.True(Host.Until(() => !l.myrtle.activeSelf, 3));
		Host.Release("Forward");
		Assert.False(l.player.GetComponent<LindaControls1>().canControl);
		Host.Seconds(0.7f);
		Assert.Contains("flicker", Host.played);
		Assert.True(end.note.activeSelf && end.lockDownTrigger1.activeSelf);
		Assert.True(end.followLoop1 == null);
		Assert.True(noted.GetComponent<HaspsPrompt>().enabled);
		Assert.Contains("cry", Host.played);
		// Two seconds later, light, control and the door's closing must be back, and the zone must
		// have switched itself off.
		Host.Seconds(2);
		Assert.True(l.flashlight.activeSelf);
		Assert.True(l.player.GetComponent<LindaControls1>().canControl);
		Assert.True(end.theDoor.GetComponent<OpenableDoorEXTENDED>().canClose);
		Assert.False(zone.activeSelf);
	}

	[Fact]
	public void The_meeting_plays_shows_the_score_and_loads_outside()
	{
		Level l = Level.Build(true);
		l.myrtle.SetActive(false);
		Object.Destroy(l.exitZone); // the meeting's level ends in the meeting, not at an exit
		Camera.main.GetComponent<SeeMyrtleEXTENDED>().closeFloat = 321.4f;
		GameObject zone = new GameObject("Meeting");
		zone.transform.position = l.player.transform.position;
		// The meeting zone sits on the player, so it fires during the first steps.
		zone.AddComponent<BoxCollider>().isTrigger = true;
		EndMeeting meeting = zone.AddComponent<EndMeeting>();
		meeting.player = l.player; meeting.flashlight = l.flashlight.GetComponent<Light>();
		meeting.myrtleHolder = new GameObject("Holder", typeof(Animation)); meeting.myrtleBody = new GameObject("Body", typeof(Animation));
		// Sullivan carries a NavMeshAgent, which moves straight toward its destination each step.
		meeting.sullivan = new GameObject("Sullivan", typeof(NavMeshAgent), typeof(AudioSource));
		meeting.sullivanIdle = new GameObject("Sullivan Idle"); meeting.sullivanIdle.SetActive(false);
		meeting.sullivanNewPos = new GameObject("Sullivan Spot").transform;
		meeting.sullivanKillZone = new GameObject("Kill Zone", typeof(SullivanGameOver));
		meeting.sullivanKillZone.GetComponent<SullivanGameOver>().enabled = false;
		meeting.rotateObject = new GameObject("Rotator", typeof(EnableFlicker));
		meeting.rotateObject.GetComponent<EnableFlicker>().player = l.player;
		meeting.rotateObject.GetComponent<EnableFlicker>().mainCam = l.cam.transform;
		meeting.rotateObject.GetComponent<EnableFlicker>().newPlayerRot = meeting.rotateObject.GetComponent<EnableFlicker>().newPlayerRot2 = meeting.sullivanNewPos;
		meeting.blackOutTexture = new GameObject("Black", typeof(Animation)).AddComponent<GUITexture>();
		meeting.chaseMusic = new GameObject("Chase", typeof(Animation)).AddComponent<AudioSource>();
		meeting.screechingLoop = new GameObject("Screech", typeof(Animation)).AddComponent<AudioSource>();
		meeting.earthquakeLoop = new GameObject("Quake", typeof(Animation)).AddComponent<AudioSource>();
		meeting.meetAudio = new GameObject("Meet").AddComponent<AudioSource>();
		meeting.meetAudio.clip = Clip("meeting", 47);
		meeting.finalSceneObj = new GameObject("Final Scene", typeof(AudioSource));
		meeting.finalSceneObj.SetActive(false);
		meeting.finalSceneObj.AddComponent<FinalScene>().shakeTime = true;
		meeting.scoreKeeper = new GameObject("Score Keeper", typeof(GUIText), typeof(ScoreHUD));
		Host.Seconds(0.2f);
		// closeFloat 321.4, set above, must show as Score: 321.
		Assert.Equal("Score: 321", meeting.scoreKeeper.GetComponent<GUIText>().text);
		Assert.Contains("meeting", Host.played);
		Assert.False(meeting.finalSceneObj.GetComponent<FinalScene>().shakeTime);
		Assert.False(l.player.GetComponent<LindaControls1>().canControl);
		Assert.False(l.player.GetComponent<ScoreCalculator>().beingChased);
		Host.Seconds(3);
		Assert.True(meeting.sullivanIdle.activeSelf);
		Assert.Contains("pass_out", Host.animations);
		// In all, 0.2 + 3 + 45 = 48.2 seconds pass, past the 47-second meeting clip, and by then
		// the level outside must be loaded.
		Host.Seconds(45);
		Assert.Equal("outside", Application.loadedLevelName);
	}
}

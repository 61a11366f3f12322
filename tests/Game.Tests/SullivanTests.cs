/*
 * Exercises the Sullivan chase around the V room. VRoom builds one level with Sullivan `away`
 * units off on z, driven by a NavMeshAgent and CarrieAI_2. It adds his child kill zone and rear
 * marker, a SullivanTimer that runs the chase for timeActive, and the objects the chase turns on
 * and off. It keeps the timer, kill script, Sullivan, key card and note in fields that the tests
 * read after moving the player or waiting, checking agent speed, loaded level, sounds, animations
 * and active objects.
 */
using UnityEngine;
using Xunit;

public class SullivanTests : Play
{
	/// <summary>
	/// Filled in by VRoom, which most tests call first.
	/// </summary>
	SullivanTimer timer;
	SullivanGameOver kill;
	GameObject sullivan, keyCard, note;

	// The V room's level: Sullivan waiting inside with his kill zone and his rear marker, the
	// exit trigger he walks through, the notes he silences and the key card he leaves.
	Level VRoom(float away, float timeActive)
	{
		Level l = Level.Build(true);
		l.myrtle.SetActive(false);
		// The player gets a collider and a DynamicCharController so the catch tests can check that
		// it gets disabled.
		l.player.AddComponent<CapsuleCollider>();
		l.player.AddComponent<DynamicCharController>().cameraTransform = l.cam.transform;
		// The prompt's BarrierEXTENDED starts disabled; the time-out test later fills it in and
		// enables it by hand.
		l.player.AddComponent<SullivanFirstChaseEnd>().promptObject = new GameObject("Prompt", typeof(BarrierEXTENDED));
		l.player.GetComponent<SullivanFirstChaseEnd>().promptObject.GetComponent<BarrierEXTENDED>().enabled = false;
		l.player.GetComponent<SullivanFirstChaseEnd>().lindaPanting = l.player.GetComponent<AudioSource>();
		l.cam.AddComponent<ImageSequence>().enabled = false;
		l.cam.GetComponent<ImageSequence>().theScreen = new GameObject("Static").AddComponent<GUITexture>();
		// The note is on the chase controller's notify list; the tests expect its HaspsPrompt off
		// during the chase and on again once the chase ends.
		note = new GameObject("Note", typeof(HaspsPrompt));
		GameObject chased = new GameObject("Chase Controller");
		chased.AddComponent<BeingChasedController>().isExtendedScene = true;
		chased.GetComponent<BeingChasedController>().objectsToNotify = new[] { note };

		sullivan = new GameObject("Sullivan") { tag = "Sullivan" };
		sullivan.transform.position = new Vector3(0, 1, away);
		// Speed 1 is only a start; the tests expect the chase to set 3.6, then 2.6 up close, or
		// maxChargeSpeed when he charges.
		sullivan.AddComponent<NavMeshAgent>().speed = 1;
		// Unity sends trigger events only when one of the objects has a Rigidbody; kinematic keeps
		// physics from moving him.
		sullivan.AddComponent<Rigidbody>().isKinematic = true;
		sullivan.AddComponent<Animation>();
		sullivan.AddComponent<AudioSource>();
		CarrieAI_2 ai = sullivan.AddComponent<CarrieAI_2>();
		ai.target = l.player.transform; ai.carrie = sullivan; ai.spotLight = l.flashlight;
		GameObject zone = new GameObject("Kill Zone", typeof(AudioSource));
		// Parented with local zero, so the kill zone stays on Sullivan wherever the agent takes
		// him.
		zone.transform.SetParent(sullivan.transform, false);
		zone.AddComponent<SphereCollider>().isTrigger = true;
		kill = zone.AddComponent<SullivanGameOver>();
		kill.player = l.player; kill.sullivan = sullivan; kill.flashlight = l.flashlight; kill.gameOverScene = "gameover";
		kill.killPosition = new GameObject("Kill Spot").transform; kill.killPosition.position = new Vector3(5, 1, 5);
		kill.bloodCamera = new GameObject("Blood Camera").AddComponent<Camera>(); kill.bloodCamera.enabled = false;
		kill.neckSnapAndScream = Clip("neck_snap");
		// Off at the start; the first test expects it enabled once the chase begins.
		kill.enabled = false;
		GameObject rear = new GameObject("Rear") { tag = "Sullivan Rear" };
		rear.transform.SetParent(sullivan.transform, false);
		rear.AddComponent<BoxCollider>();

		timer = sullivan.AddComponent<SullivanTimer>();
		timer.player = l.player; timer.flashlight = l.flashlight.GetComponent<Light>(); timer.killZone = zone;
		// chargeInterval is set high; the charge test lowers it to 1 and then expects the charge
		// sound.
		timer.beingChasedControllerObj = chased; timer.timeActive = timeActive; timer.chargeInterval = 1000;
		// When his time is up he is expected at this point, z 110, before he disappears.
		timer.distantPoint = new GameObject("Far Away").transform; timer.distantPoint.position = new Vector3(0, 1, 110);
		// The card starts hidden and without gravity; the time-out test expects it shown along
		// with the usable reader.
		keyCard = new GameObject("Key Card", typeof(Rigidbody)); keyCard.SetActive(false);
		keyCard.GetComponent<Rigidbody>().useGravity = false;
		timer.keyCard = keyCard.transform; timer.keyCardPos = new GameObject("Key Card Spot").transform;
		timer.cardReaderUsable = new GameObject("Reader"); timer.cardReaderUsable.SetActive(false);
		timer.cardReaderUnusable = new GameObject("Broken Reader");
		timer.afterChaseAmbience = new GameObject("After Chase", typeof(AudioSource), typeof(Animation));
		timer.afterChaseAmbience.AddComponent<FadeMusic>().musicToFade = timer.afterChaseAmbience.GetComponent<AudioSource>();
		timer.chaseMusicFadeObj = new GameObject("Chase Music Fade");
		FadeOutChaseMusic fade = timer.chaseMusicFadeObj.AddComponent<FadeOutChaseMusic>();
		fade.chaseMusic = l.chaseMusic.GetComponent<AudioSource>(); fade.chaseTrains = fade.chaseMusic;
		timer.staticHUD = new GameObject("Static HUD").AddComponent<GUITexture>();
		timer.fog = new GameObject("Fog");
		// ScoreCalculator's distance, which the first test waits on, is measured to this chaser.
		l.player.GetComponent<ScoreCalculator>().chaser = sullivan.transform;

		GameObject exit = new GameObject("V Room Exit");
		exit.transform.position = new Vector3(0, 1, away - 1.5f);
		exit.AddComponent<BoxCollider>().isTrigger = true;
		VRoomExitTrigger trigger = exit.AddComponent<VRoomExitTrigger>();
		trigger.sullivan = sullivan; trigger.player = l.player;
		trigger.vRoomDoor = new GameObject("V Room Door", typeof(AudioSource), typeof(Animation));
		trigger.vRoomDoor.AddComponent<OpenableDoorEXTENDED>().player = l.player;
		new GameObject("door", typeof(BoxCollider)).transform.SetParent(trigger.vRoomDoor.transform, false);
		trigger.vRoomDoorHaspsTrigger = new GameObject("V Room Hasps", typeof(HaspsPrompt));
		trigger.vRoomAmbienceObject = new GameObject("V Room Ambience");
		return l;
	}

	[Fact]
	public void Leaving_the_v_room_he_chases_paced_by_distance_and_catches_the_player()
	{
		// 400 seconds of timeActive outlast the test, so only the catch can end it.
		Level l = VRoom(10, 400);
		Host.Step(2);
		Assert.False(note.GetComponent<HaspsPrompt>().enabled);
		Assert.True(kill.enabled);
		Host.Seconds(1);
		Assert.True(timer.runTimer);
		Assert.True(l.player.GetComponent<ScoreCalculator>().beingChased);
		Assert.Contains("door_slam", Host.animations);
		Assert.Equal(3.6f, sullivan.GetComponent<NavMeshAgent>().speed);
		// Within 4 units the agent is expected to drop from 3.6 to 2.6.
		Assert.True(Host.Until(() => l.player.GetComponent<ScoreCalculator>().distance < 4, 5));
		Host.Step(2);
		Assert.Equal(2.6f, sullivan.GetComponent<NavMeshAgent>().speed);
		SeeMyrtleEXTENDED score = Camera.main.GetComponent<SeeMyrtleEXTENDED>();
		LindaControls1 controls = l.player.GetComponent<LindaControls1>();
		DynamicCharController fit = l.player.GetComponent<DynamicCharController>();
		CameraBob1 bob = l.cam.GetComponent<CameraBob1>();
		Assert.True(Host.Until(() => Application.loadedLevelName == "gameover", 5));
		Assert.True(score.closeFloat > 0); // close calls while he closed in
		// The catch is expected to move the player to the kill spot, disable all three movement
		// scripts and play neck_snap.
		Assert.Equal(kill.killPosition.position, l.player.transform.position);
		Assert.False(controls.enabled || fit.enabled || bob.enabled);
		Assert.Contains("neck_snap", Host.played);
	}

	[Fact]
	public void After_his_time_he_disappears_for_good_and_leaves_the_key_card()
	{
		// A 2-second chase at 3.6 covers about 7.2 units, short of the 16 he starts away, so the
		// time runs out first.
		Level l = VRoom(16, 2);
		Host.Seconds(3.1f);
		Assert.False(timer.runTimer);
		Assert.False(l.player.GetComponent<ScoreCalculator>().beingChased);
		Assert.True(note.GetComponent<HaspsPrompt>().enabled);
		Assert.True(keyCard.activeSelf && timer.cardReaderUsable.activeSelf);
		Host.Seconds(0.2f);
		Assert.False(Camera.main.GetComponent<GlobalFog>().enabled);
		Assert.Equal(0, sullivan.GetComponent<NavMeshAgent>().speed);
		Assert.True(note.GetComponent<HaspsPrompt>().enabled);
		// He is expected at the far point, stopped, with the fog off; 1.3 seconds later he is
		// inactive while the timer script stays enabled.
		Assert.Equal(110, sullivan.transform.position.z, 0.5);
		Host.Seconds(1.3f);
		Assert.False(sullivan.activeSelf);
		Assert.True(timer.enabled);
		Host.Seconds(3);
		BarrierEXTENDED prompt = l.player.GetComponent<SullivanFirstChaseEnd>().promptObject.GetComponent<BarrierEXTENDED>();
		Assert.True(prompt.collided);
		// The test itself fills in the prompt and sets pressedA before the A tap; the tap should
		// then enable the hasps prompt with iDontWantToGoBack.
		prompt.player = l.player; prompt.firstChaseEnd = true; prompt.pressedA = true;
		prompt.haspsPromptObj = new GameObject("Hasps", typeof(HaspsPrompt));
		prompt.haspsPromptObj.GetComponent<HaspsPrompt>().enabled = false;
		prompt.enabled = true;
		Host.Tap("360_AButton");
		Assert.True(prompt.haspsPromptObj.GetComponent<HaspsPrompt>().enabled);
		Assert.True(prompt.haspsPromptObj.GetComponent<HaspsPrompt>().iDontWantToGoBack);
	}

	[Fact]
	public void Clicking_the_ladder_starts_the_ladder_scene_where_his_catch_takes_the_ladder_path()
	{
		Level l = VRoom(10, 400);
		GameObject ladder = Ahead("Ladder");
		StartLadderScene scene = ladder.AddComponent<StartLadderScene>();
		scene.ladderObject = ladder; scene.player = l.player; scene.mainCam = l.cam; scene.flashlight = l.flashlight;
		scene.sullivanNormal = sullivan; scene.sullivanNormalKillZone = kill.gameObject;
		scene.blackFadeIn = Make("Black Fade In").AddComponent<GUITexture>();
		scene.sullivanOnLadder = Zone("Sullivan On Ladder", ladder.transform.position);
		SullivanGameOver onLadder = scene.sullivanOnLadder.AddComponent<SullivanGameOver>();
		onLadder.ladderSullivan = true; onLadder.player = l.player; onLadder.sullivan = scene.sullivanOnLadder; onLadder.mainCam = l.cam;
		onLadder.flashlight = l.flashlight; onLadder.bloodCamera = kill.bloodCamera; onLadder.gameOverScene = "gameover";
		scene.sullivanOnLadder.SetActive(false);
		// Wire names each clip after its field, which is why the played list is expected to hold
		// "ladderMusic" after the click.
		Wire(scene);
		scene.ladderCamera.SetActive(false);
		Wire(onLadder);
		// This replaces any ladderCamera that Wire(onLadder) made, so both scripts use the one
		// camera the scene turns on.
		onLadder.ladderCamera = scene.ladderCamera;
		Host.Step(2);
		Host.Tap("mouse0");
		Host.Step();
		Assert.Contains("ladderMusic", Host.played);
		Assert.True(scene.blackFadeIn.enabled && scene.ladderCamera.activeSelf);
		// The click is expected to hide the normal Sullivan and the main camera; the ladder
		// Sullivan's catch then loads gameover with diedOn set to "SullivanLadder".
		Assert.False(sullivan.activeSelf || l.cam.activeSelf);
		LindaControls1 controls = l.player.GetComponent<LindaControls1>();
		DynamicCharController fit = l.player.GetComponent<DynamicCharController>();
		Assert.True(Host.Until(() => Application.loadedLevelName == "gameover", 10));
		Assert.Equal("SullivanLadder", onLadder.diedOn);
		Assert.False(controls.enabled || fit.enabled);
	}

	[Fact]
	public void His_charge_sounds_its_warning_before_he_speeds_up()
	{
		VRoom(60, 400);
		timer.chargeInterval = 1; timer.chargeSound = Clip("charge", 3);
		// The speed is still 3.6 at 1.5 seconds after the warning and is expected to be
		// maxChargeSpeed by 3.5 seconds.
		Assert.True(Host.Until(() => Host.played.Contains("charge"), 4));
		Host.Seconds(1.5f);
		Assert.Equal(3.6f, sullivan.GetComponent<NavMeshAgent>().speed);
		Host.Seconds(2);
		Assert.Equal(timer.maxChargeSpeed, sullivan.GetComponent<NavMeshAgent>().speed);
	}

	[Fact]
	public void The_v_room_ambience_follows_the_player_in_and_out_turns_down_and_the_climax_static_rises()
	{
		Level l = Level.Build(true);
		l.myrtle.SetActive(false);
		VRoomAmbience amb = Make("V Room Ambience").AddComponent<VRoomAmbience>();
		// Wire fills the inside and outside ambience sources and the static object, which the
		// lines below set up and read.
		Wire(amb);
		UseLightmap maps = amb.gameObject.AddComponent<UseLightmap>();
		maps.lightmapsFar = maps.lightmapsNear = new[] { new Texture2D(1, 1) };
		amb.staticSequenceHUD = Make("Static").AddComponent<GUITexture>();
		amb.staticSequenceObj.SetActive(false);
		amb.innerAmbVol = 0.9f; amb.outerAmbVol = 0.6f; amb.audioFadeSpeed = 1; amb.climaxStaticFadeSpeed = 0.5f;
		amb.insideAmbience.volume = 0; amb.outsideAmbience.volume = 0.6f;
		foreach (bool inner in new[] { true, false })
		{
			// Inner at z 10 and outer at z 5, each a 2-unit cube, so the two triggers do not
			// overlap.
			VRoomTrigger zone = Zone(inner ? "Inner" : "Outer", new Vector3(0, 1, inner ? 10 : 5)).AddComponent<VRoomTrigger>();
			zone.inTrigger = inner; zone.outTrigger = !inner; zone.ambCtrlr = amb.gameObject;
		}
		Host.Step(2);
		Assert.Equal(0, amb.insideAmbience.volume);
		l.player.transform.position = new Vector3(0, 1, 10);
		Host.Seconds(1);
		// With audioFadeSpeed 1, one second inside is expected to bring the inner volume to 0.9
		// and the outer one to 0.
		Assert.Equal(0.9f, amb.insideAmbience.volume);
		Assert.Equal(0, amb.outsideAmbience.volume);
		amb.turnDownVRoomAmbience = true; amb.vol1 = 0.2f;
		Host.Seconds(1);
		Assert.Equal(0.2f, amb.insideAmbience.volume, 0.001);
		l.player.transform.position = new Vector3(0, 1, 5);
		Host.Seconds(1);
		Assert.Equal(0.6f, amb.outsideAmbience.volume);
		amb.climaxScene = true;
		Host.Seconds(1);
		Assert.True(amb.staticSequenceObj.activeSelf);
		// A climax fade speed of 0.5 over one second puts the static's alpha near 0.5.
		Assert.InRange(amb.staticSequenceHUD.color.a, 0.4f, 0.6f);
	}

	[Fact]
	public void The_v_room_switches_floors_lightmaps_lights_and_sounds_and_its_key_opens_its_door()
	{
		Level l = VRoom(30, 400);
		GameObject amb = Make("V Room Ambience", typeof(VRoomAmbience));
		Wire(amb.GetComponent<VRoomAmbience>());
		UseLightmap lightmaps = amb.AddComponent<UseLightmap>();
		lightmaps.lightmapsFar = new[] { new Texture2D(1, 1) { name = "v_room_far" } };
		lightmaps.lightmapsNear = new[] { new Texture2D(1, 1) { name = "v_room_near" } };
		GameObject doorway = Make("Doorway");
		doorway.transform.position = new Vector3(0, 1, 15);
		doorway.AddComponent<BoxCollider>().isTrigger = true;
		VRoomTrigger inside = doorway.AddComponent<VRoomTrigger>();
		inside.inTrigger = true; inside.ambCtrlr = amb;
		Footsteps3 floor = l.cam.GetComponent<Footsteps3>();
		floor.onCarpet = false; floor.onHardFloor = true;
		Host.Step(2);
		// Entering the doorway sets enteredIn; walking back to the origin is expected to switch
		// footsteps to carpet and, within three seconds, the far lightmap to v_room_far.
		l.player.transform.position = doorway.transform.position;
		Host.Step(2);
		Assert.True(amb.GetComponent<VRoomAmbience>().enteredIn);
		l.player.transform.position = new Vector3(0, 1, 0);
		Host.Step(2);
		Assert.True(floor.onCarpet && !floor.onHardFloor);
		Host.Seconds(3);
		Assert.Equal("v_room_far", LightmapSettings.lightmaps[0].lightmapFar.name);

		ChangeLightsBack lights = Make("Lights Back").AddComponent<ChangeLightsBack>();
		lights.player = l.player; lights.sullivan = sullivan; lights.flashlight = l.flashlight.GetComponent<Light>();
		Wire(lights);
		// Sullivan is hidden first, so the check after TriggerSullivan shows that it turned him
		// back on and started the chase.
		sullivan.SetActive(false);
		lights.SendMessage("ChangeBack", 1);
		lights.SendMessage("TriggerSullivan", 1);
		Assert.Equal(36, lights.flashlight.range);
		Assert.Equal(0, Camera.main.GetComponent<ColorCorrectionCurves>().saturation);
		Assert.True(sullivan.activeSelf && l.player.GetComponent<ScoreCalculator>().beingChased);
		DoorSlamSounds door = Make("Slam Door", typeof(AudioSource)).AddComponent<DoorSlamSounds>();
		door.swoosh = Clip("swoosh"); door.slam = Clip("slam");
		door.SendMessage("SwooshSound", 0); door.SendMessage("SlamSound", 0);
		DevinLaughQuiet laugh = Make("Laugh").AddComponent<DevinLaughQuiet>();
		laugh.devinLaughSource = Make("Laugh Source", typeof(AudioSource)).GetComponent<AudioSource>();
		laugh.devinLaughSource.clip = Clip("quiet_laugh");
		laugh.SendMessage("PlaySound", 0);
		// The last three played clips must come in the order the three messages were sent.
		Assert.Equal(new[] { "swoosh", "slam", "quiet_laugh" }, Host.played.GetRange(Host.played.Count - 3, 3).ToArray());

		GameObject vDoor = Make("V Room Door", typeof(AudioSource), typeof(OpenableDoorEXTENDED));
		new GameObject("door", typeof(BoxCollider)).transform.SetParent(vDoor.transform, false);
		vDoor.AddComponent<LockedDoor1EXTENDED>();
		GameObject key = Make("Coffin Key", typeof(AudioSource), typeof(MeshRenderer));
		// The key sits on the spot Ahead uses, at Sight reach, so the click reaches it and is
		// expected to give the door its key and hide the key.
		key.transform.position = new Vector3(0, 1.6f, 1.5f);
		key.AddComponent<BoxCollider>().isTrigger = true;
		key.AddComponent<CoffinKeySullivan>().vRoomDoor = vDoor;
		key.GetComponent<CoffinKeySullivan>().keySound = Clip("key");
		sullivan.AddComponent<SullivanAnimationSettings>().hasWalkAnim = true;
		Host.Step(2);
		Host.Tap("mouse0");
		Assert.True(vDoor.GetComponent<LockedDoor1EXTENDED>().hasKey);
		Assert.False(key.GetComponent<Renderer>().enabled);
		// After the frames that follow, SullivanAnimationSettings is expected to have set these
		// clip speeds and put the kill clip on layer 4.
		Assert.Equal(3, sullivan.GetComponent<Animation>()["sullivan_walk_2"].speed);
		Assert.Equal(1.2f, sullivan.GetComponent<Animation>()["sullivan_drift"].speed);
		Assert.Equal(1.4f, sullivan.GetComponent<Animation>()["sullivan_charge"].speed);
		Assert.Equal(4, sullivan.GetComponent<Animation>()["sullivan_kill"].layer);
	}
}

/*
 * Drives the level's atmosphere scripts in a built level and checks what each leaves behind:
 * objects switched, the ghost shown, flicker, camera effects, music volumes, story scares and the
 * ending's sounds. Most tests place inactive trigger zones on the player, let the level settle for
 * two steps, switch the zones on so the overlap begins only then, and advance time with Host.Step
 * or Host.Seconds before asserting. Results are read back from the objects themselves and from
 * Host's lists of played clips and animations.
 */
using UnityEngine;
using Xunit;

public class AtmosphereTests : Play
{
	// A trigger zone where the player stands, to be switched on when the test walks in.
	static GameObject Zone(string name, Level l, bool on = true)
	{
		// Calls the overload that takes a position and a size; it is not a recursive call, since
		// the arguments differ. The zone sits on the player, so it overlaps the player's collider
		// from its first active step.
		GameObject zone = Zone(name, l.player.transform.position, 1);
		// An inactive zone's collider is left out of the trigger checks, so the overlap, and with
		// it OnTriggerEnter, starts on the first step after the zone is switched on.
		zone.SetActive(on);
		return zone;
	}

	[Fact]
	public void Trigger_zones_bring_objects_the_ghost_and_flicker_and_take_objects_away()
	{
		Level l = Level.Build(false);
		// The ghost starts hidden so that the ghost zone turning it on can be seen.
		l.myrtle.SetActive(false);
		GameObject appear = Make("Appears"), vanish = Make("Vanishes"), doomed = Make("Doomed");
		appear.SetActive(false);
		ActivateObjectsOnTrigger objects = Zone("Objects Zone", l, false).AddComponent<ActivateObjectsOnTrigger>();
		objects.objectsToActivate = new[] { appear }; objects.objectsToDeactivate = new[] { vanish };
		DestroyOnEnter destroy = Zone("Destroy Zone", l, false).AddComponent<DestroyOnEnter>();
		destroy.objectsToDestroy = new[] { doomed };
		ActivateMyrtle1 ghost = Zone("Ghost Zone", l, false).AddComponent<ActivateMyrtle1>();
		ghost.myrtle = l.myrtle; ghost.flashlight = l.flashlight;
		// Two steps pass with every zone still off, so the level's start-up runs before any zone
		// can fire.
		Host.Step(2);
		// All three zones switch on together, and each already overlaps the player.
		objects.gameObject.SetActive(true); destroy.gameObject.SetActive(true); ghost.gameObject.SetActive(true);
		Host.Step(3);
		Assert.True(appear.activeSelf);
		Assert.False(vanish.activeSelf);
		// DestroyOnEnter is expected to remove both the listed object and its own script, and a
		// destroyed Object compares equal to null.
		Assert.True(doomed == null && destroy == null);
		Assert.True(l.myrtle.activeSelf);
		Assert.True(l.flashlight.GetComponent<ActivateFlicker>().flicker);
		bool wentOut = false;
		// The light may be back on by any given frame, so thirty frames are ORed together; one
		// dark frame is enough to pass.
		for (int i = 0; i < 30; i++) { Host.Step(); wentOut |= !l.flashlight.GetComponent<Light>().enabled; }
		Assert.True(wentOut);
		Host.Seconds(0.2f);
		Assert.True(ghost == null);
		// With flicker cleared, a single step must leave the light on again.
		l.flashlight.GetComponent<ActivateFlicker>().flicker = false;
		Host.Step();
		Assert.True(l.flashlight.GetComponent<Light>().enabled);
	}

	[Fact]
	public void Blockers_memories_and_static_change_the_camera()
	{
		Level l = Level.Build(true);
		l.myrtle.SetActive(false);
		// With fadeSpeed 1, the blur texture's alpha is expected near 0.7 on entry and below 0.5 a
		// second later.
		MemoryBlur blur = l.cam.AddComponent<MemoryBlur>();
		blur.theGUITex = Make("Memory").AddComponent<GUITexture>();
		blur.fadeSpeed = 1;
		// The static effect starts disabled so that the mourners zone switching it on, and off
		// again, can be checked.
		l.cam.AddComponent<ImageSequence>().enabled = false;
		ImageSequence staticFx = l.cam.GetComponent<ImageSequence>();
		staticFx.theScreen = Make("Static").AddComponent<GUITexture>();
		staticFx.frames = new[] { new Texture2D(1, 1) { name = "static" } };
		staticFx.playing = true;
		ActivateBlocker blocker = Zone("Blocker Zone", l, false).AddComponent<ActivateBlocker>();
		blocker.blocker = Make("Blocker"); blocker.blocker.SetActive(false);
		blocker.changeEffects1 = true;
		TriggerSeeGhostStatic see = Zone("See Ghost", l, false).AddComponent<TriggerSeeGhostStatic>();
		TriggerMourners mourners = Zone("Mourners Zone", l, false).AddComponent<TriggerMourners>();
		mourners.player = l.player; mourners.mournersObj = Make("Mourners", typeof(Animation)); mourners.mournersObj.SetActive(false);
		mourners.whispering = Make("Whispers", typeof(AudioSource)).GetComponent<AudioSource>();
		mourners.staticHUD = staticFx.theScreen; mourners.staticFlashSound = Clip("static_flash", 0.5f); mourners.staticConstant = Clip("static", 2);
		mourners.otherTrigger = Make("Other Trigger"); mourners.seeGhostStaticObject = Make("See Ghost Static");
		Host.Step(2);
		blocker.gameObject.SetActive(true); see.gameObject.SetActive(true); mourners.gameObject.SetActive(true);
		Host.Step(2);
		Assert.True(blocker.blocker.activeSelf);
		// The blocker was given changeEffects1, and the test expects that to play
		// decrease_effects_1.
		Assert.Contains("decrease_effects_1", Host.animations);
		Assert.Contains("see_ghost_in", Host.animations);
		Assert.True(blur.apply);
		// Checked within 0.05 of 0.7, right after entry.
		Assert.Equal(0.7f, blur.theGUITex.color.a, 0.05);
		// The first captured texture is kept so that its replacement by a newer capture can be
		// checked later.
		Texture2D first = blur.damnTexture;
		Assert.True(mourners.mournersObj.activeSelf);
		Assert.True(staticFx.enabled && mourners.staticHUD.enabled);
		Assert.Equal("static", staticFx.theScreen.texture.name);
		// The mourners zone takes control from the player; after 3.5 seconds in all, control must
		// be back and the zone's script destroyed.
		Assert.False(l.player.GetComponent<LindaControls1>().canControl);
		Host.Seconds(1);
		Assert.True(blur.theGUITex.color.a < 0.5f);
		Assert.False(staticFx.enabled);
		Host.Seconds(2.5f);
		Assert.True(first == null && blur.theGUITex.texture != null); // each new capture lets the last go
		Assert.False(mourners.mournersObj.activeSelf);
		Assert.True(l.player.GetComponent<LindaControls1>().canControl);
		Assert.True(mourners == null);
	}

	[Fact]
	public void Music_fades_in_out_and_in_sequence()
	{
		Level l = Level.Build(false);
		l.myrtle.SetActive(false);
		// Each source gets a 100-second clip and starts playing at the given volume, so within the
		// test only the scripts change it.
		AudioSource Music(string name, float volume)
		{
			AudioSource a = Make(name, typeof(AudioSource)).GetComponent<AudioSource>();
			a.clip = Clip(name, 100); a.volume = volume; a.Play();
			return a;
		}
		// This zone is on from the start, so it fires during the first two steps.
		FadeInNewMusic change = Zone("Gramophone", l, true).AddComponent<FadeInNewMusic>();
		// The new music starts stopped at volume 0. After 1.5 seconds it must be playing at 0.6,
		// while old_1 has faded to 0.
		change.oldMusic1 = Music("old_1", 1); change.oldMusic2 = Music("old_2", 0.5f); change.newMusic = Music("new", 0); change.newMusic.Stop();
		FadeOutChaseMusic chase = Make("Chase Fade").AddComponent<FadeOutChaseMusic>();
		chase.chaseMusic = Music("chase", 0.8f); chase.chaseTrains = Music("trains", 0.6f);
		FadeMusic after = Make("After").AddComponent<FadeMusic>();
		after.musicToFade = Music("after", 0); after.newVolume = 0.5f;
		GameObject record = Make("Record", typeof(AudioSource));
		PlayMusicSequence sequence = record.AddComponent<PlayMusicSequence>();
		// Track one's clip lasts 1 second, so by 1.5 seconds the sequence must have moved on to
		// track two.
		sequence.music1 = Music("track_1", 0.8f); sequence.music1.Stop(); sequence.music1.clip.length = 1;
		sequence.music2 = Music("track_2", 0.8f); sequence.music2.Stop();
		sequence.firstClip = sequence.music1.clip;
		RecordMusic player = record.AddComponent<RecordMusic>();
		player.recordObject = Make("Turntable", typeof(Animation)); player.staticLoop = Music("crackle", 0.3f); player.staticLoop.Stop();
		player.firstTrack = sequence.music1; player.secondTrack = sequence.music2; player.skipSound = Clip("skip");
		Host.Step(2);
		Host.Tap("mouse0");
		// Three fades start on the same frame: the chase music fades out, the after music fades in
		// toward 0.5, and the record plays its first track.
		chase.FadeOut();
		after.StartCoroutine(after.FadeIn());
		player.PlayFirst();
		Assert.True(sequence.music1.isPlaying && !sequence.music2.isPlaying);
		Host.Seconds(1.5f);
		Assert.Equal(0, change.oldMusic1.volume, 0.01);
		Assert.Equal(0.6f, change.newMusic.volume, 0.01);
		Assert.True(change.newMusic.isPlaying);
		Assert.Equal(0.5f, after.musicToFade.volume, 0.01);
		Assert.True(sequence.music2.isPlaying);
		Assert.Contains("record_turn", Host.animations);
		Host.Seconds(1.2f);
		// By 2.7 seconds in all, both chase sources must have reached 0.
		Assert.Equal(0, chase.chaseMusic.volume + chase.chaseTrains.volume, 0.01);
		// Within 0.1 seconds of shutting off the record, track two must stop and the skip clip
		// must play.
		player.shutOff1 = true;
		Host.Seconds(0.1f);
		Assert.False(sequence.music2.isPlaying);
		Assert.Contains("skip", Host.played);
	}

	[Fact]
	public void The_camera_shakes_text_fades_and_brightness_follows_the_main_camera()
	{
		Level l = Level.Build(false);
		l.myrtle.SetActive(false);
		CameraShake2 shake = l.cam.GetComponent<CameraShake2>();
		GUIText hint = MenuScene.Text("Hint", "Press A", 0.5f);
		hint.enabled = true;
		FadeOutText fade = hint.gameObject.AddComponent<FadeOutText>();
		fade.startColor = new Color32(255, 255, 255, 255); fade.endColor = new Color32(255, 255, 255, 0); fade.fadeSpeed = 1;
		// A second camera object whose brightness follows the main camera. Camera.main is the
		// enabled camera on an active object tagged MainCamera.
		GameObject other = Make("Ladder Camera", typeof(ScreenBrightness), typeof(KeepMainCamBrightness));
		Host.Step(2);
		// The rest rotation is taken after start-up, so any later change is the shake's.
		Quaternion still = l.cam.transform.localRotation;
		shake.shake_intensity = 0.3f;
		shake.canDecay = true;
		fade.fadeOutTime = true;
		l.cam.GetComponent<ScreenBrightness>().brightness = 1.6f;
		Host.Step();
		// One step of shake at 0.3 must turn the camera by more than a degree.
		Assert.True(Quaternion.Angle(still, l.cam.transform.localRotation) > 1);
		Assert.Equal(1.6f, other.GetComponent<ScreenBrightness>().brightness);
		Host.Seconds(1);
		// With canDecay set, one second must bring the intensity to zero or below.
		Assert.True(shake.shake_intensity <= 0);
		Assert.True(hint.color.a < 0.1f);
		// A Shake message must start the shake again after it has died out.
		shake.SendMessage("Shake");
		still = l.cam.transform.localRotation;
		Host.Step();
		Assert.NotEqual(still, l.cam.transform.localRotation);
		Host.Seconds(1.2f);
		// After 2.2 seconds in all, the faded hint must be disabled.
		Assert.False(hint.enabled);
	}

	[Fact]
	public void Story_triggers_wait_for_the_note_and_padlock_then_bring_the_next_scare()
	{
		Level l = Level.Build(true);
		l.myrtle.SetActive(false);
		l.cam.AddComponent<ImageSequence>().enabled = false;
		l.cam.GetComponent<ImageSequence>().theScreen = Make("Static").AddComponent<GUITexture>();
		// These zones are on from the start. TurnDownTrigger acts at once, while the Miles zone
		// fires too but must do nothing until it is ready.
		TriggerObjects miles = Zone("Miles Zone", l).AddComponent<TriggerObjects>();
		miles.isReady = false; miles.milesTrigger = true; miles.firstOne = true;
		miles.objectsToTrigger = new[] { Make("Miles") }; miles.objectsToTrigger[0].SetActive(false);
		miles.noteAboutDevin = Make("Note About Devin"); miles.noteAboutDevin.SetActive(false);
		miles.musicSequenceObj = Make("Sequence");
		PlayMusicSequence sequence = miles.musicSequenceObj.AddComponent<PlayMusicSequence>();
		sequence.music1 = miles.musicSequenceObj.AddComponent<AudioSource>(); sequence.music1.clip = sequence.firstClip = Clip("miles_theme", 30);
		TurnDownTrigger turnDown = Zone("Turn Down", l).AddComponent<TurnDownTrigger>();
		turnDown.nervousPulse = Make("Pulse", typeof(Animation));
		Host.Step(2);
		Assert.Contains("turn_down_pulse", Host.animations);
		Assert.False(miles.objectsToTrigger[0].activeSelf);
		// Reading the note and unlocking the padlock are the two conditions; one step later the
		// zone must report ready.
		miles.readNote = true; miles.unlockedPadlock = true;
		Host.Step();
		Assert.True(miles.isReady);
		// Moving the zone away for two steps ends the overlap. Moving it back then starts a new
		// one and sends OnTriggerEnter again, now that the zone is ready.
		miles.transform.position = new Vector3(0, 1, 40);
		Host.Step(2);
		miles.transform.position = l.player.transform.position;
		Host.Seconds(0.5f);
		Assert.True(miles.objectsToTrigger[0].activeSelf);
		Assert.Contains("see_ghost_in", Host.animations);
		Assert.True(miles.noteAboutDevin.activeSelf);
		Assert.True(sequence.music1.isPlaying);
		// The Miles zone's script is expected to be gone after firing.
		Assert.True(miles == null);

		// The walker has a plain collider, and the exit trigger is 10 units away; the overlap
		// starts only when the walker is moved onto it, and the message goes to both objects.
		GameObject walker = Make("Miles Walking") ;
		walker.tag = "Miles Walk Past";
		walker.AddComponent<BoxCollider>();
		walker.transform.position = new Vector3(20, 1, 20);
		DisableMiles gone = Make("Miles Exit", typeof(AudioSource)).AddComponent<DisableMiles>();
		gone.gameObject.AddComponent<BoxCollider>().isTrigger = true;
		gone.transform.position = new Vector3(20, 1, 30);
		gone.miles = walker;
		Host.Step();
		walker.transform.position = gone.transform.position;
		Host.Step(2);
		Assert.False(walker.activeSelf);
		Assert.Contains("see_ghost_out", Host.animations);
	}

	[Fact]
	public void The_ending_sounds_play_in_order_and_the_pad_stops()
	{
		Level l = Level.Build(true);
		l.myrtle.SetActive(false);
		c ending = Make("Ending").AddComponent<c>();
		ending.flashlight = l.flashlight;
		AudioSource Source(string name, float length) { AudioSource a = Make(name, typeof(AudioSource)).GetComponent<AudioSource>(); a.clip = Clip(name, length); return a; }
		ending.keyFallSound = Clip("key_fall"); ending.secondSound = Clip("clank");
		ending.leverSound = Source("lever", 1); ending.thirdSound = Source("rumble", 2); ending.gateJamSound = Source("gate_jam", 1);
		ending.crickets = Source("crickets", 60); ending.sullivanNo = Source("no", 1); ending.climaxAudio = Source("climax", 60);
		ending.gate = Make("Gate"); ending.gate.SetActive(false);
		// The motor is set to 0.3, so reading 0 after 0.6 seconds shows that the vibration
		// coroutine has run.
		l.flashlight.GetComponent<XInputTestCS>().rightMotor = 0.3f;
		// The flicker script is disabled so that its being enabled again can be checked.
		l.flashlight.GetComponent<ActivateFlickerEXTENDED>().enabled = false;
		// Both coroutines are started by name; the first gets 1 as its argument.
		ending.StartCoroutine("PlayKeyFallSound", 1);
		ending.StartCoroutine("VibrationDelay");
		Host.Seconds(0.6f);
		Assert.Contains("key_fall", Host.played);
		Assert.Equal(0, l.flashlight.GetComponent<XInputTestCS>().rightMotor);
		Assert.True(l.flashlight.GetComponent<ActivateFlickerEXTENDED>().enabled);
		// By 16.6 seconds the gate and gate_jam must have come. By 34.6 seconds the no clip must
		// have played, and the climax must still be playing, since its 60-second clip cannot have
		// ended yet.
		Host.Seconds(16);
		Assert.True(ending.gate.activeSelf);
		Assert.Contains("gate_jam", Host.played);
		Host.Seconds(18);
		Assert.Contains("no", Host.played);
		Assert.True(ending.climaxAudio.isPlaying);
	}
}

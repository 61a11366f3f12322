/*
 * Plays through three story-level set pieces with simulated clicks and waits. The fuse hunt runs
 * from the fuse-box prompt through six collected fuses to the lever. The table scene runs from the
 * prompt to the note. The cabinet and fan scenes end with the carnage being shot. Each test builds
 * its objects with Make and Ahead from the base class, then asserts on texts, animations, sounds,
 * particle systems, controller rumble and destroyed components.
 */
using UnityEngine;
using Xunit;

public class FinalSceneTests : Play
{
	[Fact]
	public void The_fuse_box_starts_the_scene_six_fuses_finish_it_and_the_lever_lights()
	{
		Level l = Level.Build(true);
		l.myrtle.SetActive(false);
		l.cam.AddComponent<MemoryBlur>().enabled = false;
		FinalScene final = new GameObject("Final Scene", typeof(AudioSource)).AddComponent<FinalScene>();
		final.player = l.player; final.flashlight = l.flashlight;
		final.fusesText = MenuScene.Text("Fuses", "", 0.9f);
		final.gramophoneTrack = Make("Gramophone", typeof(AudioSource)).GetComponent<AudioSource>();
		final.gramophoneTrack.clip = Clip("gramophone", 60);
		// climaxAudio and nervousStrings share one AudioSource.
		final.climaxAudio = final.nervousStrings = Make("Climax", typeof(AudioSource)).GetComponent<AudioSource>();
		final.collectedOneSound = Clip("fuse"); final.collectedAllSound = Clip("all_fuses");
		final.fuseBoxFinishObject = Ahead("Fuse Box");
		// The fuse box's finish object stays inactive until all six fuses are in; the test checks
		// it turns on after the sixth.
		final.fuseBoxFinishObject.SetActive(false);
		FinishFuses finish = final.fuseBoxFinishObject.AddComponent<FinishFuses>();
		finish.fuseText = final.fusesText; finish.fusesReplaceSound = Clip("fuses_in");
		finish.fusesObject = Make("Fuses In"); finish.fusesObject.SetActive(false);
		finish.activeLever = Make("Lever", typeof(Animation)); finish.activeLever.SetActive(false);
		final.fuses = new GameObject[6];
		for (int i = 0; i < 6; i++)
		{
			final.fuses[i] = Make("Fuse " + i);
			// The fuses are spread along x from 10 to 60 at z 10, so none starts where the player
			// clicks. Their CollectFuse scripts start disabled, and the prompt is checked to
			// enable the first one.
			final.fuses[i].transform.position = new Vector3(i * 10 + 10, 1, 10);
			final.fuses[i].AddComponent<BoxCollider>().isTrigger = true;
			final.fuses[i].AddComponent<CollectFuse>().finalSceneObject = final.gameObject;
			final.fuses[i].GetComponent<CollectFuse>().enabled = false;
		}
		BarrierEXTENDED prompt = Ahead("Fuse Box Prompt").AddComponent<BarrierEXTENDED>();
		// With twoPrompts set, the two messages each need a Continue; after the second, the prompt
		// destroys itself and the hunt begins.
		prompt.player = l.player; prompt.clickOn = true; prompt.twoPrompts = true; prompt.fuseBoxPrompt = true;
		prompt.finalSceneObject = final.gameObject; prompt.theMessage = "The fuses are gone."; prompt.theMessage2 = "I need to find six.";
		Host.Step(2);
		Host.Tap("mouse0");
		Assert.True(Host.Shows("The fuses are gone."));
		Host.Click("Continue");
		Host.Step();
		Assert.True(Host.Shows("I need to find six."));
		Host.Click("Continue");
		Host.Seconds(0.5f);
		Assert.True(prompt == null);
		Assert.True(final.fusesText.enabled);
		Assert.True(final.fuses[0].GetComponent<CollectFuse>().enabled);
		Assert.True(final.gramophoneTrack.isPlaying);

		foreach (GameObject fuse in final.fuses)
		{
			// Each fuse in turn is moved in front of the player and clicked. The loop passes only
			// if every click collects the fuse there and deactivates it.
			fuse.transform.position = new Vector3(0, 1.6f, 1.5f);
			Host.Step(2);
			Host.Tap("mouse0");
			Assert.False(fuse.activeSelf);
		}
		Assert.Equal("6/6", final.fusesText.text);
		Assert.Contains("fuse", Host.played);
		Assert.Contains("all_fuses", Host.played);
		Assert.True(final.fuseBoxFinishObject.activeSelf);
		Host.Seconds(0.1f);
		Assert.False(final.fusesText.enabled); // the count blinks
		Host.Seconds(0.5f);
		Assert.True(final.fusesText.enabled);

		// Clicking the finished fuse box shows the fuses and lever and hides the count. The box is
		// then destroyed, so the next tap reaches only the lever.
		Host.Tap("mouse0");
		Assert.True(finish.fusesObject.activeSelf && finish.activeLever.activeSelf);
		Assert.False(final.fusesText.enabled);
		Object.Destroy(final.fuseBoxFinishObject);
		GameObject lever = Ahead("Lever Switch");
		LeverActivate pull = lever.AddComponent<LeverActivate>();
		pull.lever = finish.activeLever; pull.finalSceneObject = final.gameObject;
		pull.redLight = Make("Red Light").AddComponent<Light>();
		// The lamp holds two materials; pulling the lever is checked to name the second one
		// "unlit" and to switch off the red light.
		pull.lightObject = Make("Lamp"); pull.lightObject.AddComponent<MeshRenderer>().materials = new[] { new Material(), new Material() };
		pull.unlitMaterial = new Material { name = "unlit" };
		Host.Step(2);
		Host.Tap("mouse0");
		Host.Seconds(0.4f);
		Assert.Contains("lever_down_activate", Host.animations);
		Assert.Equal("unlit", pull.lightObject.GetComponent<Renderer>().materials[1].name);
		Assert.False(pull.redLight.enabled);
	}

	[Fact]
	public void The_table_scene_plays_under_the_table_and_ends_on_the_note()
	{
		Level l = Level.Build(true);
		l.myrtle.SetActive(false);
		GameObject table = Ahead("Table");
		table.AddComponent<BoxCollider>();
		BarrierEXTENDED prompt = table.AddComponent<BarrierEXTENDED>();
		prompt.player = l.player; prompt.clickOn = true; prompt.isTableScene = true; prompt.theMessage = "Something is under the table.";
		TableScene scene = table.AddComponent<TableScene>();
		scene.linda = l.player.transform; scene.newPos = Make("Under Table").transform; scene.flashlight = l.flashlight;
		scene.gavin = Make("Gavin"); scene.nervousBass = scene.paperSound = Make("Bass", typeof(AudioSource)).GetComponent<AudioSource>();
		scene.horrorSoundSuspense = Clip("suspense"); scene.horrorSoundSting = Clip("sting");
		scene.noteObject = Ahead("Note");
		scene.noteObject.transform.position = new Vector3(20, 1, 20);
		scene.noteObject.AddComponent<Note1EXTENDED>().noteHUD = Make("Page").AddComponent<GUITexture>();
		// The note's page starts hidden, so the later check shows that the table scene opened it.
		scene.noteObject.GetComponent<Note1EXTENDED>().noteHUD.enabled = false;
		scene.noteObject.GetComponent<Note1EXTENDED>().player = l.player;
		scene.noteObject.GetComponent<Note1EXTENDED>().myrtle = l.myrtle;
		scene.padlocksObject = Make("Padlocks", typeof(HaspsPrompt));
		Host.Step(2);
		Host.Tap("mouse0");
		Assert.True(Host.Click("Look Under"));
		// Half a second after "Look Under", the table shakes, the suspense sound plays and the
		// flashlight flickers. Seven seconds later the sting plays, Gavin is gone, the note is
		// open and hasKey2 is set.
		Host.Seconds(0.5f);
		Assert.Contains("vibrate_table_scene", Host.animations);
		Assert.Contains("suspense", Host.played);
		Assert.True(l.flashlight.GetComponent<ActivateFlickerEXTENDED>().flicker);
		Host.Seconds(7);
		Assert.Contains("sting", Host.played);
		Assert.False(scene.gavin.activeSelf);
		Assert.True(scene.noteObject.GetComponent<Note1EXTENDED>().noteHUD.enabled);
		Assert.True(scene.padlocksObject.GetComponent<HaspsPrompt>().hasKey2);
		// Both the scene and the prompt have destroyed themselves, and the rumble is back to 0.
		Assert.True(scene == null && prompt == null);
		Assert.Equal(0, l.flashlight.GetComponent<XInputTestCS>().rightMotor);
	}

	[Fact]
	public void The_cabinet_opens_the_blood_sprays_the_fan_screams_and_the_carnage_flies()
	{
		Level l = Level.Build(true);
		l.myrtle.SetActive(false);
		GameObject cabinet = Make("Cabinet", typeof(Animation));
		GameObject zone = Make("Cabinet Zone");
		zone.transform.position = l.player.transform.position;
		zone.AddComponent<BoxCollider>().isTrigger = true;
		CabinetOpenTrigger open = zone.AddComponent<CabinetOpenTrigger>();
		// With triggerTime 1, the cabinet opens within 1.2 seconds and activates the blood zone.
		// That zone also sits on the player, so it fires as soon as it is active.
		open.cabinetDoor = cabinet; open.triggerTime = 1;
		open.bloodTrigger = Make("Blood Zone");
		open.bloodTrigger.SetActive(false);
		open.bloodTrigger.transform.position = l.player.transform.position;
		open.bloodTrigger.AddComponent<BoxCollider>().isTrigger = true;
		BloodFountainTrigger blood = open.bloodTrigger.AddComponent<BloodFountainTrigger>();
		blood.cabinetDoor = cabinet; blood.fountain = Make("Fountain").AddComponent<ParticleSystem>();
		blood.spraySound = Make("Spray", typeof(AudioSource)).GetComponent<AudioSource>(); blood.spraySound.clip = Clip("spray");
		Host.Seconds(1.2f);
		Assert.Contains("cabinet_open", Host.animations);
		Assert.True(open.bloodTrigger.activeSelf);
		Host.Seconds(1.2f);
		Assert.True(blood.fountain.isPlaying);
		Assert.Contains("spray", Host.played);

		GameObject fan = Make("Fan");
		fan.AddComponent<BoxCollider>().isTrigger = true;
		fan.transform.position = new Vector3(0, 1, 30);
		CarnageFanTrigger carnage = fan.AddComponent<CarnageFanTrigger>();
		carnage.blood = Make("Fan Blood").AddComponent<ParticleSystem>(); carnage.flashlight = l.flashlight;
		carnage.screaming = Make("Screams", typeof(AudioSource)).GetComponent<AudioSource>(); carnage.screaming.clip = Clip("screams");
		// The fan zone waits a frame at z 30 before being moved onto the player. Entering it
		// starts the blood and sets the rumble to 0.24, and 2.4 seconds later the rumble is back
		// to 0.
		Host.Step();
		fan.transform.position = l.player.transform.position;
		Host.Step(2);
		Assert.True(carnage.blood.isPlaying);
		Assert.Equal(0.24f, l.flashlight.GetComponent<XInputTestCS>().rightMotor);
		Assert.False(l.flashlight.GetComponent<ActivateFlickerEXTENDED>().enabled);
		Host.Seconds(2.4f);
		Assert.Equal(0, l.flashlight.GetComponent<XInputTestCS>().rightMotor);

		ShootCarnage shoot = Make("Carnage").AddComponent<ShootCarnage>();
		shoot.referenceObject = Make("Aim").transform;
		shoot.thrust = 100;
		Transform[] parts = new Transform[10];
		for (int i = 0; i < 10; i++)
		{
			parts[i] = Make("Part " + i, typeof(Rigidbody)).transform;
			parts[i].position = new Vector3(0, 5, 0);
			parts[i].GetComponent<Rigidbody>().useGravity = false;
			parts[i].gameObject.SetActive(false);
			// The parts go into public fields part1 to part10 by name: parts[0] fills part1 and
			// parts[9] fills part10.
			typeof(ShootCarnage).GetField("part" + (i + 1)).SetValue(shoot, parts[i]);
		}
		shoot.startShooting = true;
		Host.Seconds(3);
		// Three seconds after startShooting, every part is active and has moved past z 1 from its
		// start at z 0. Gravity has been turned on for the first part.
		Assert.All(parts, p => Assert.True(p.gameObject.activeSelf && p.position.z > 1));
		Assert.True(parts[0].GetComponent<Rigidbody>().useGravity);
	}
}

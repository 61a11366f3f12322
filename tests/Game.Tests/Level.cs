// A level as its scene holds it: the player "Linda" with her controls, look and pause menu, the
// main camera with the look, bob, gaze and effect scripts, the flashlight with the pad's rumble,
// the ghost with her spawn points, the exit zone and the cheat object. Timed mode uses the plain
// scripts, story mode their EXTENDED twins.
using UnityEngine;

/// <summary>
/// Holds the built objects so tests can move, disable or read them; story records which script set
/// Build chose.
/// </summary>
public class Level
{
	public GameObject player, cam, flashlight, myrtle, eyes, exitZone, cheat, chaseMusic, scoreGUI;
	public bool story;

	public static Level Build(bool story)
	{
		var l = new Level { story = story };
		l.player = new GameObject("Linda") { tag = "Player" };
		l.player.transform.position = new Vector3(0, 1, 0);
		CharacterController controller = l.player.AddComponent<CharacterController>();
		controller.radius = 0.4f;
		l.player.AddComponent<AudioSource>();
		MouseLook playerLook = l.player.AddComponent<MouseLook>();
		// The body turns only on the mouse's X axis and the child camera on Y, so yaw and pitch
		// are split between the two.
		playerLook.axes = MouseLook.RotationAxes.MouseX;
		l.player.AddComponent<LindaControls1>().runSpeed = 4.3f;
		l.player.GetComponent<LindaControls1>().canControl = true;
		l.player.AddComponent<Footsteps1>().walkSounds = new[] { new AudioClip("step_wood", 0.3f) };

		l.cam = new GameObject("MainCamera") { tag = "MainCamera" };
		// Parented keeping its local values, then raised 0.6 above the player's origin, the same
		// value given as CameraBob1's midpoint.
		l.cam.transform.SetParent(l.player.transform, false);
		l.cam.transform.localPosition = new Vector3(0, 0.6f, 0);
		l.cam.AddComponent<Camera>();
		l.cam.AddComponent<AudioListener>();
		l.cam.AddComponent<AudioSource>();
		l.cam.AddComponent<Animation>();
		l.cam.AddComponent<MouseLook>().axes = MouseLook.RotationAxes.MouseY;
		l.cam.AddComponent<CameraBob1>().player = l.player;
		l.cam.GetComponent<CameraBob1>().midpoint = 0.6f;
		// FadeInOut starts disabled in a level; the fade tests build their own cameras with it.
		l.cam.AddComponent<FadeInOut>().enabled = false;
		l.cam.AddComponent<ScreenBrightness>();
		l.cam.AddComponent<VignetteAndChromaticAberration>();
		l.cam.AddComponent<MotionBlur>();
		l.cam.AddComponent<NoiseAndGrain>();
		l.cam.AddComponent<GlobalFog>();
		l.cam.AddComponent<ColorCorrectionCurves>();
		l.cam.AddComponent<CameraShake2>().camPos = l.cam.transform;
		l.cam.AddComponent<Footsteps3>().player = l.player;

		// Sight is a trigger on layer 2, Unity's Ignore Raycast layer, reaching from 0.2 to 2.8
		// ahead of the camera (centre 1.5, depth 2.6).
		GameObject sight = new GameObject("Sight") { tag = "Sight", layer = 2 };
		sight.transform.SetParent(l.cam.transform, false);
		sight.AddComponent<BoxCollider>().center = new Vector3(0, 0, 1.5f);
		sight.GetComponent<BoxCollider>().size = new Vector3(0.3f, 0.3f, 2.6f);
		sight.GetComponent<BoxCollider>().isTrigger = true;

		l.flashlight = new GameObject("Flashlight");
		l.flashlight.transform.SetParent(l.cam.transform, false);
		l.flashlight.AddComponent<Light>();
		l.flashlight.AddComponent<Animation>();
		l.flashlight.AddComponent<AudioSource>();
		l.flashlight.AddComponent<XInputTestCS>();
		l.cam.GetComponent<CameraBob1>().flashLight = l.flashlight.transform;
		GameObject ambience = new GameObject("Ambience", typeof(AudioSource));

		l.myrtle = new GameObject("Myrtle") { tag = "Myrtle" };
		l.myrtle.transform.position = new Vector3(30, 1, 30); // out of sight
		l.myrtle.AddComponent<CapsuleCollider>();
		l.myrtle.AddComponent<Animation>();
		l.myrtle.AddComponent<AudioSource>();
		// AIPath targets the player but starts off; the ghost tests check when it is turned on.
		l.myrtle.AddComponent<AIPath>().target = l.player.transform;
		l.myrtle.GetComponent<AIPath>().enabled = false;
		l.eyes = new GameObject("Eyes") { tag = "Myrtle Eyes" };
		l.eyes.transform.SetParent(l.myrtle.transform, false);
		// The eyes sit 0.6 above her origin, the camera's height above the player's, so with both
		// origins at y 1 they are level.
		l.eyes.transform.localPosition = new Vector3(0, 0.6f, 0);
		l.eyes.AddComponent<BoxCollider>().size = new Vector3(0.6f, 0.3f, 1.4f); // her face, ahead of her body
		GameObject distant = new GameObject("Distant Point");
		distant.transform.position = new Vector3(0, 1, 100);
		Transform front = new GameObject("Front Point").transform, side = new GameObject("Side Point").transform;
		// Front and Side points ride on the camera, 1 ahead and 1 to the right, and are handed to
		// SeeMyrtle.
		front.SetParent(l.cam.transform, false); front.localPosition = new Vector3(0, 0, 1);
		side.SetParent(l.cam.transform, false); side.localPosition = new Vector3(1, 0, 0);

		foreach (Vector3 wall in new[] { new Vector3(60, 1, 0), new Vector3(-60, 1, 0), new Vector3(0, 1, 120), new Vector3(0, 1, -60) })
		{
			GameObject w = new GameObject("Wall");
			w.transform.position = wall;
			// The walls enclose x from -60 to 60 and z from -60 to 120: those at x ±60 run 240
			// long in z, and those at z 120 and -60 span 120 in x.
			w.AddComponent<BoxCollider>().size = wall.x != 0 ? new Vector3(1, 10, 240) : new Vector3(120, 10, 1);
		}
		l.chaseMusic = new GameObject("Chase Music", typeof(AudioSource));
		l.scoreGUI = new GameObject("Score", typeof(GUIText));
		l.exitZone = new GameObject("Exit Zone");
		// The exit trigger lies 20 behind the player's start.
		l.exitZone.transform.position = new Vector3(0, 1, -20);
		l.exitZone.AddComponent<BoxCollider>().isTrigger = true;
		l.exitZone.AddComponent<AudioSource>();
		l.cheat = new GameObject("Cheat", typeof(AudioSource));
		// FluidCheat gets its own Fluid object; the pause tests check it is usable only while
		// unpaused.
		l.cheat.AddComponent<FluidCheat>().fluid = new GameObject("Fluid");
		GUIText pausedText = new GameObject("Paused Text").AddComponent<GUIText>();
		pausedText.enabled = false;
		GUITexture background = new GameObject("Pause Background").AddComponent<GUITexture>();
		background.enabled = false;
		ParticleSystem rightEye = new GameObject("Right Eye").AddComponent<ParticleSystem>(), leftEye = new GameObject("Left Eye").AddComponent<ParticleSystem>();
		AudioSource eyeLoop = new GameObject("Eye Contact Loop").AddComponent<AudioSource>();
		GameObject finalRam = new GameObject("Final Door");

		// The plain scripts in timed mode, their EXTENDED twins in story mode.
		string twin = story ? "EXTENDED" : "";
		// AddComponent by name returns a plain Component, so each script's fields are set through
		// Set.
		Set(l.player.AddComponent("PauseMenu" + twin), "player", l.player, "myrtle", l.myrtle, "exitZone", l.exitZone, "cheatObject", l.cheat,
			"mainCam", l.cam, "flashlight", l.flashlight, "pausedText", pausedText, "backgroundScreen", background,
			"kongObj", new GameObject("Kongregate API", typeof(Initiation2)));
		Set(l.flashlight.AddComponent("ActivateFlicker" + twin), "ambience2", ambience, "myrtle", l.myrtle, "flashlight", l.flashlight);
		Set(l.myrtle.AddComponent("Myrtle" + twin), "player", l.player);
		Set(l.myrtle.AddComponent("MyrtleSpawn" + twin), "player", l.player.transform, "distantPoint", distant.transform);
		Set(l.cam.AddComponent("SeeMyrtle" + twin), "myrtle", l.myrtle, "player", l.player, "frontPoint", front, "sidePoint", side,
			"chaseMusic", l.chaseMusic, "scoreGUI", l.scoreGUI, "rightEyeGlow", rightEye, "leftEyeGlow", leftEye, "eyeContactLoop", eyeLoop,
			"flashlight", story ? (object)l.flashlight.GetComponent<Light>() : l.flashlight, "finalRam", finalRam, "killDist", 1,
			"myrtleScream", new AudioClip("scream", 2), "stinger", new AudioClip("stinger", 2), "reverse", new AudioClip("reverse", 1));
		Set(l.exitZone.AddComponent("WinGame" + twin), "player", l.player, "myrtle", l.myrtle, "chaseMusic", l.chaseMusic);
		// These typed lookups find the EXTENDED scripts added by name above; the story game over
		// goes to gameover_extended, the scene the story tests wait for.
		if (story)
		{
			l.exitZone.GetComponent<WinGameEXTENDED>().flashlight = l.flashlight;
			l.player.AddComponent<ScoreCalculator>().chaser = l.myrtle.transform;
			l.cam.GetComponent<SeeMyrtleEXTENDED>().gameOverScene = "gameover_extended";
		}
		return l;
	}

	/// <summary>
	/// Reads the array as name, value pairs: names must be strings and the count even, or the last
	/// i + 1 runs past the end.
	/// </summary>
	static void Set(Component script, params object[] fieldsAndValues)
	{
		for (int i = 0; i < fieldsAndValues.Length; i += 2)
			Boo.Lang.Runtime.RuntimeServices.SetProperty(script, (string)fieldsAndValues[i], fieldsAndValues[i + 1]);
	}

	/// <summary>Turns the player and camera to face a point, as the mouse would.</summary>
	public void LookAt(Vector3 point)
	{
		// The target's y is replaced by the player's own, so the body turns only about the
		// vertical and pitch goes to the camera.
		player.transform.LookAt(new Vector3(point.x, player.transform.position.y, point.z));
		cam.transform.LookAt(point);
	}
}

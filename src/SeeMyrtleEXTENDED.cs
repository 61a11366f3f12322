/*
 * Each frame a ray is cast forward from this camera to judge whether the player meets the chaser's
 * gaze. Outside the final chase, holding her eyes freezes her path and counts lookTimer up, and
 * looking away counts it down and lets her walk again. Either staring past 60 frames or letting
 * her reach killDist sets gameOver and starts Delay or KillDelay, and both of those end by loading
 * gameOverScene. A vignette effect, found by name, eases toward targets chosen by isLooking and
 * finalChase. Points gather in closeFloat, which ScoreCalculator also adds to, and are shown
 * rounded on scoreGUI.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[Serializable]
public class SeeMyrtleEXTENDED : MonoBehaviour
{
	/// <summary>
	/// Counted in frames, not seconds: it rises by one per frame the eyes are held and falls by one
	/// per frame otherwise. Above 60 the stare ends the game, which is about one second at 60 fps.
	/// </summary>
	public int lookTimer;
	/// <summary>
	/// Length of both raycasts in world units.
	/// </summary>
	public int crosshairRange;

	/// <summary>
	/// Once set, it blocks the stare and kill checks and makes each later frame disable the
	/// player's look and controls again.
	/// </summary>
	public bool gameOver;

	public AudioClip myrtleScream;

	// The story's game-over scene, named by the level as SullivanGameOver's is.
	public string gameOverScene;

	public GameObject myrtle;

	/// <summary>
	/// Shared by both raycasts; the second cast overwrites what the first found.
	/// </summary>
	private RaycastHit hit;
	
	public Transform frontPoint;

	public AudioClip stinger;

	public GameObject player;

	public float moveSpeed;

	/// <summary>
	/// Compared with !(distance &gt; killDist), so standing exactly at killDist also counts as
	/// caught.
	/// </summary>
	public int killDist;

	public Transform sidePoint;

	public AudioClip reverse;

	public Vector3 sidePos;

	public GameObject chaseMusic;

	public bool finalChase;

	public bool isLooking;

	public bool paused;

	public GameObject finalRam;

	public int closePoints;

	/// <summary>
	/// Running score: it gains 10 per second while the eyes are held and 20 per second within
	/// closeDist. ScoreCalculator adds to it from outside.
	/// </summary>
	public float closeFloat;

	public int scoreSpeed;

	/// <summary>
	/// While true, the score text on scoreGUI is no longer rewritten.
	/// </summary>
	public bool triggered;

	public GameObject scoreGUI;

	/// <summary>
	/// While true, it blocks the kill check and keeps pausing from being restored.
	/// </summary>
	public bool clickedAtPotion;

	public float distance;

	public int closeDist;

	public bool rammingFinalDoor;

	/// <summary>
	/// Edge flag, so the eye glow colours change only on the frame contact starts or ends, not
	/// every frame.
	/// </summary>
	public bool startedEyeContact;

	public ParticleSystem rightEyeGlow;

	public ParticleSystem leftEyeGlow;

	public Light flashlight;

	public AudioSource eyeContactLoop;

	/// <summary>
	/// These defaults apply at construction; values serialized on the component replace them when
	/// it loads.
	/// </summary>
	public SeeMyrtleEXTENDED()
	{
		crosshairRange = 200;
		scoreSpeed = 4;
		closeDist = 3;
	}
	
	public virtual IEnumerator Start()
	{
		// FadeInOut is enabled only after a 0.2 s wait.
		yield return new WaitForSeconds(0.2f);
		((FadeInOut)GetComponent(typeof(FadeInOut))).enabled = true;
	}
	
	public virtual void Update()
	{
		// Camera forward in world space, used as the direction of both raycasts.
		Vector3 vector = transform.TransformDirection(new Vector3(0f, 0f, 1f));
		distance = Vector3.Distance(player.transform.position, myrtle.transform.position);
		sidePos = sidePoint.transform.position;
		// Rounded each frame, so for example a closeFloat of 12.6 shows as 13.
		closePoints = Mathf.RoundToInt(closeFloat);
		// This branch eases the vignette toward blur 4 while the eyes are held outside the final chase.
		if (isLooking && myrtle.gameObject.active && !finalChase)
		{
			if (!startedEyeContact)
			{
				startedEyeContact = true;
				rightEyeGlow.startColor = Color.red;
				leftEyeGlow.startColor = Color.red;
			}
			// The effect is reached by reflection on the component name. Each frame it lerps the
			// current value toward its target with t = deltaTime × rate. At 60 fps blur closes
			// 10/60, about 17%, of the gap to 4. Mathf.Lerp clamps t at 1, so chromaticAberration
			// at rate 46 snaps to 46 whenever a frame is longer than 1/46 s.
			RuntimeServices.SetProperty(GetComponent("VignetteAndChromaticAberration"), "blur", Mathf.Lerp(RuntimeServices.UnboxSingle(UnityRuntimeServices.GetProperty(GetComponent("VignetteAndChromaticAberration"), "blur")), 4f, Time.deltaTime * 10));
			RuntimeServices.SetProperty(GetComponent("VignetteAndChromaticAberration"), "chromaticAberration", Mathf.Lerp(RuntimeServices.UnboxSingle(UnityRuntimeServices.GetProperty(GetComponent("VignetteAndChromaticAberration"), "chromaticAberration")), 46f, Time.deltaTime * 46));
			RuntimeServices.SetProperty(GetComponent("VignetteAndChromaticAberration"), "intensity", Mathf.Lerp(RuntimeServices.UnboxSingle(UnityRuntimeServices.GetProperty(GetComponent("VignetteAndChromaticAberration"), "intensity")), 2.5f, Time.deltaTime * 2.5f));
			eyeContactLoop.volume = Mathf.Lerp(eyeContactLoop.volume, 0.6f, Time.deltaTime * 1.4f);
		}
		// In the final chase the stronger blur of 10 applies whether or not she is looked at, and
		// the eye-contact loop volume is left alone.
		if (finalChase && myrtle.gameObject.active)
		{
			if (!startedEyeContact)
			{
				startedEyeContact = true;
				rightEyeGlow.startColor = Color.red;
				leftEyeGlow.startColor = Color.red;
			}
			RuntimeServices.SetProperty(GetComponent("VignetteAndChromaticAberration"), "blur", Mathf.Lerp(RuntimeServices.UnboxSingle(UnityRuntimeServices.GetProperty(GetComponent("VignetteAndChromaticAberration"), "blur")), 10f, Time.deltaTime * 10));
			RuntimeServices.SetProperty(GetComponent("VignetteAndChromaticAberration"), "chromaticAberration", Mathf.Lerp(RuntimeServices.UnboxSingle(UnityRuntimeServices.GetProperty(GetComponent("VignetteAndChromaticAberration"), "chromaticAberration")), 46f, Time.deltaTime * 46));
			RuntimeServices.SetProperty(GetComponent("VignetteAndChromaticAberration"), "intensity", Mathf.Lerp(RuntimeServices.UnboxSingle(UnityRuntimeServices.GetProperty(GetComponent("VignetteAndChromaticAberration"), "intensity")), 2.5f, Time.deltaTime * 2.5f));
		}
		// With neither gaze nor final chase, every effect value and the loop volume ease back
		// toward 0 and the glow returns to white.
		if (!isLooking && !finalChase)
		{
			if (startedEyeContact)
			{
				startedEyeContact = false;
				rightEyeGlow.startColor = Color.white;
				leftEyeGlow.startColor = Color.white;
			}
			RuntimeServices.SetProperty(GetComponent("VignetteAndChromaticAberration"), "blur", Mathf.Lerp(RuntimeServices.UnboxSingle(UnityRuntimeServices.GetProperty(GetComponent("VignetteAndChromaticAberration"), "blur")), 0f, Time.deltaTime * 8));
			RuntimeServices.SetProperty(GetComponent("VignetteAndChromaticAberration"), "chromaticAberration", Mathf.Lerp(RuntimeServices.UnboxSingle(UnityRuntimeServices.GetProperty(GetComponent("VignetteAndChromaticAberration"), "chromaticAberration")), 0f, Time.deltaTime * 26));
			RuntimeServices.SetProperty(GetComponent("VignetteAndChromaticAberration"), "intensity", Mathf.Lerp(RuntimeServices.UnboxSingle(UnityRuntimeServices.GetProperty(GetComponent("VignetteAndChromaticAberration"), "intensity")), 0f, Time.deltaTime * 2.2f));
			eyeContactLoop.volume = Mathf.Lerp(eyeContactLoop.volume, 0f, Time.deltaTime * 1);
		}
		// This cast runs only in the final chase. Hitting the "Myrtle" tag or anything else sets
		// isLooking either way, but both branches keep her path and walk on, so a look does not
		// stop her here. If the ray hits nothing, isLooking keeps its last value.
		if (Physics.Raycast(transform.position, vector, out hit, (float)crosshairRange) && finalChase)
		{
			if (hit.collider.gameObject.CompareTag("Myrtle") && !gameOver && finalChase && !paused)
			{
				isLooking = true;
				((AIPath)myrtle.GetComponent(typeof(AIPath))).enabled = true;
				((Animation)myrtle.GetComponent(typeof(Animation))).CrossFade("jillison_walk");
			}
			else if (!paused && finalChase && !gameOver)
			{
				isLooking = false;
				((AIPath)myrtle.GetComponent(typeof(AIPath))).enabled = true;
				((Animation)myrtle.GetComponent(typeof(Animation))).CrossFade("jillison_walk");
			}
		}
		// If this ray hits nothing, neither branch runs, so isLooking and lookTimer keep their
		// last values.
		if (Physics.Raycast(transform.position, vector, out hit, (float)crosshairRange))
		{
			if (hit.collider.gameObject.CompareTag("Myrtle Eyes") && !gameOver && !finalChase && !paused)
			{
				isLooking = true;
				// Net frames of gaze. After 40 frames looking and 10 away the count is 30, so 31
				// more looking frames pass 60.
				lookTimer++;
				closeFloat += 10 * Time.deltaTime;
				((AIPath)myrtle.GetComponent(typeof(AIPath))).enabled = false;
				((Animation)myrtle.GetComponent(typeof(Animation))).CrossFade("idle");
				((PauseMenuEXTENDED)player.GetComponent(typeof(PauseMenuEXTENDED))).canPause = false;
			}
			else
			{
				// Walking resumes at speed 1, undoing any slower speed set on the walk animation.
				if (myrtle.activeInHierarchy && !gameOver && !finalChase)
				{
					isLooking = false;
					((AIPath)myrtle.GetComponent(typeof(AIPath))).enabled = true;
					((Animation)myrtle.GetComponent(typeof(Animation)))["jillison_walk"].speed = 1f;
					((Animation)myrtle.GetComponent(typeof(Animation))).CrossFade("jillison_walk");
				}
				// The count never drops below zero.
				if (lookTimer > 0)
				{
					lookTimer--;
				}
			}
		}
		// Pausing is restored only when every condition holds: she is visible, farther than 3
		// units (a fixed 3, not closeDist), not being looked at, and neither door ramming nor the
		// potion click is under way.
		if (!((PauseMenuEXTENDED)player.GetComponent(typeof(PauseMenuEXTENDED))).canPause && !(distance <= 3) && myrtle.activeInHierarchy && !isLooking && !rammingFinalDoor && !clickedAtPotion)
		{
			((PauseMenuEXTENDED)player.GetComponent(typeof(PauseMenuEXTENDED))).canPause = true;
		}
		// Game over by staring. She screams from frontPoint, chase music is muted, her spawning
		// stops and the player's look and controls are turned off before Delay runs.
		if (lookTimer > 60 && !gameOver && !finalChase)
		{
			((PauseMenuEXTENDED)player.GetComponent(typeof(PauseMenuEXTENDED))).canPause = false;
			gameOver = true;
			((Animation)myrtle.GetComponent(typeof(Animation))).Play("scream");
			((AudioSource)chaseMusic.GetComponent(typeof(AudioSource))).mute = true;
			((AudioSource)GetComponent(typeof(AudioSource))).PlayOneShot(myrtleScream);
			((AudioSource)GetComponent(typeof(AudioSource))).PlayOneShot(stinger);
			((MyrtleSpawnEXTENDED)myrtle.GetComponent(typeof(MyrtleSpawnEXTENDED))).enabled = false;
			myrtle.transform.position = frontPoint.transform.position;
			((MouseLook)Camera.main.GetComponent(typeof(MouseLook))).enabled = false;
			((MouseLook)player.GetComponent(typeof(MouseLook))).enabled = false;
			((CameraBob1)Camera.main.GetComponent(typeof(CameraBob1))).enabled = false;
			((LindaControls1)player.GetComponent(typeof(LindaControls1))).canControl = false;
			((AudioSource)player.GetComponent(typeof(AudioSource))).mute = true;
			StartCoroutine(Delay());
		}
		// Repeated every frame after game over, so anything that turns these back on is undone.
		if (gameOver)
		{
			((MouseLook)Camera.main.GetComponent(typeof(MouseLook))).enabled = false;
			((MouseLook)player.GetComponent(typeof(MouseLook))).enabled = false;
			((CameraBob1)Camera.main.GetComponent(typeof(CameraBob1))).enabled = false;
			((LindaControls1)player.GetComponent(typeof(LindaControls1))).canControl = false;
			((AudioSource)player.GetComponent(typeof(AudioSource))).mute = true;
		}
		// Caught: she is within killDist and her spawn script allows a kill. The ending differs by
		// whether the player is looking at her.
		if (!(distance > killDist) && myrtle.activeInHierarchy && !gameOver && ((MyrtleSpawnEXTENDED)myrtle.GetComponent(typeof(MyrtleSpawnEXTENDED))).canKill && !clickedAtPotion)
		{
			if (!isLooking)
			{
				// Not looking: she is moved to sidePoint, stops walking and plays the peek
				// animation, and KillDelay supplies the sounds and fade.
				myrtle.transform.position = sidePoint.position;
				myrtle.transform.rotation = sidePoint.transform.rotation;
				((PauseMenuEXTENDED)player.GetComponent(typeof(PauseMenuEXTENDED))).canPause = false;
				gameOver = true;
				((MyrtleSpawnEXTENDED)myrtle.GetComponent(typeof(MyrtleSpawnEXTENDED))).enabled = false;
				((MyrtleEXTENDED)myrtle.GetComponent(typeof(MyrtleEXTENDED))).enabled = false;
				((AIPath)myrtle.GetComponent(typeof(AIPath))).enabled = false;
				((Animation)myrtle.GetComponent(typeof(Animation))).Stop("jillison_walk");
				((Animation)myrtle.GetComponent(typeof(Animation))).Play("peek");
				// The final ram object may carry no RammableDoor2EXTENDED, so it is disabled only
				// when present.
				if ((RammableDoor2EXTENDED)finalRam.GetComponent(typeof(RammableDoor2EXTENDED)) != null)
				{
					((RammableDoor2EXTENDED)finalRam.GetComponent(typeof(RammableDoor2EXTENDED))).enabled = false;
				}
				StartCoroutine(KillDelay());
			}
			else
			{
				((PauseMenuEXTENDED)player.GetComponent(typeof(PauseMenuEXTENDED))).canPause = false;
				// Looking: the same front scream and control lock as the stare ending.
				gameOver = true;
				((Animation)myrtle.GetComponent(typeof(Animation))).Play("scream");
				((AudioSource)chaseMusic.GetComponent(typeof(AudioSource))).mute = true;
				((AudioSource)GetComponent(typeof(AudioSource))).PlayOneShot(myrtleScream);
				((AudioSource)GetComponent(typeof(AudioSource))).PlayOneShot(stinger);
				((MyrtleSpawnEXTENDED)myrtle.GetComponent(typeof(MyrtleSpawnEXTENDED))).enabled = false;
				myrtle.transform.position = frontPoint.transform.position;
				((MouseLook)Camera.main.GetComponent(typeof(MouseLook))).enabled = false;
				((MouseLook)player.GetComponent(typeof(MouseLook))).enabled = false;
				((CameraBob1)Camera.main.GetComponent(typeof(CameraBob1))).enabled = false;
				((LindaControls1)player.GetComponent(typeof(LindaControls1))).canControl = false;
				((AudioSource)player.GetComponent(typeof(AudioSource))).mute = true;
				StartCoroutine(Delay());
			}
		}
		// Close range blocks pausing and adds 20 points per second, so 2 s within closeDist adds
		// 40. ScoreCalculator can add its own points in the same frames.
		if (myrtle.activeInHierarchy && !paused && !(distance > closeDist))
		{
			((PauseMenuEXTENDED)player.GetComponent(typeof(PauseMenuEXTENDED))).canPause = false;
			closeFloat += 20 * Time.deltaTime;
		}
		if (!triggered)
		{
			((GUIText)scoreGUI.GetComponent(typeof(GUIText))).text = "Score: " + closePoints;
		}
	}
	
	/// <summary>
	/// Short pause lets the scream start before the fade, then stops controller rumble and waits 5
	/// s before loading the story's game-over scene.
	/// </summary>
	public virtual IEnumerator Delay()
	{
		yield return new WaitForSeconds(0.4f);
		((FadeInOut)GetComponent(typeof(FadeInOut))).fadeOut();
		((ActivateFlickerEXTENDED)flashlight.GetComponent(typeof(ActivateFlickerEXTENDED))).gameOver = true;
		// Controller rumble is cleared by reflection on the flashlight's XInputTestCS component.
		RuntimeServices.SetProperty(flashlight.GetComponent("XInputTestCS"), "rightMotor", 0);
		RuntimeServices.SetProperty(flashlight.GetComponent("XInputTestCS"), "leftMotor", 0);
		yield return new WaitForSeconds(5f);
		// Loads about 5.4 s after Delay starts (0.4 + 5).
		Application.LoadLevel(gameOverScene);
	}
	
	/// <summary>
	/// Plays the reverse sound and mutes the chase music at once. After 1.7 s come the scream and
	/// stinger, then the fade, with the load about 6.7 s after the start.
	/// </summary>
	public virtual IEnumerator KillDelay()
	{
		((AudioSource)GetComponent(typeof(AudioSource))).PlayOneShot(reverse);
		((AudioSource)chaseMusic.GetComponent(typeof(AudioSource))).mute = true;
		yield return new WaitForSeconds(1.7f);
		((AudioSource)GetComponent(typeof(AudioSource))).PlayOneShot(myrtleScream);
		((AudioSource)GetComponent(typeof(AudioSource))).PlayOneShot(stinger);
		((ActivateFlickerEXTENDED)flashlight.GetComponent(typeof(ActivateFlickerEXTENDED))).gameOver = true;
		RuntimeServices.SetProperty(flashlight.GetComponent("XInputTestCS"), "rightMotor", 0);
		RuntimeServices.SetProperty(flashlight.GetComponent("XInputTestCS"), "leftMotor", 0);
		((FadeInOut)GetComponent(typeof(FadeInOut))).fadeOut();
		yield return new WaitForSeconds(5f);
		Application.LoadLevel(gameOverScene);
	}

	/// <summary>
	/// Puts the peek animation on layer 20, above the default layer 0, so it takes priority over
	/// the walk when both play.
	/// </summary>
	public virtual void Main()
	{
		((Animation)myrtle.GetComponent(typeof(Animation)))["peek"].layer = 20;
	}
}

/*
 * Runs a one-time scripted scare when the Player enters this trigger. OnTriggerEnter runs as a
 * timed coroutine. It locks the player's movement, look, bob, pausing and footstep audio, and
 * moves otherTrigger to myrtlePos. It then sets the lookForward, lookBehind and fadeOut flags in
 * stages. Update reads those flags every frame to turn the player toward forwardObject or myrtle,
 * level the camera and fade eerieLoop. After 2 + 0.6 + 0.4 + 0.6 + 0.6 = 4.2 seconds the coroutine
 * restores every control it disabled, parks otherTrigger at distantPos and removes this component
 * so the scene cannot replay.
 */
using System;
using System.Collections;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class FirstAppearanceEXTENDED : MonoBehaviour
{
	public GameObject otherTrigger;

	public GameObject otherTrigger2;

	public GameObject player;

	public bool lookBehind;

	public Transform myrtle;

	public AudioClip slam;

	public bool lookForward;

	public GameObject flashlight;

	public Transform myrtlePos;

	public Transform distantPos;

	public AudioClip scream;

	public GameObject theKey;

	public AudioSource eerieLoop;

	public bool fadeOut;

	public GameObject thatWomanPrompt;

	public GameObject forwardObject;

	public float forwardSpeed;

	public FirstAppearanceEXTENDED()
	{
	}

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		// Identity rotation used as the camera's local target, so the slerps below ease the
		// camera's pitch back to level while the body turns.
		Quaternion quaternion = Quaternion.Euler(0f, 0f, 0f);
		// The volume drops by 1 per second, so a loop at full volume 1 fades out in about one
		// second of frames.
		if (fadeOut && eerieLoop.volume > 0)
		{
			eerieLoop.volume = eerieLoop.volume - 1f * Time.deltaTime;
		}
		if (lookBehind)
		{
			// Points from the player toward myrtle. Zeroing the x and z quaternion parts keeps
			// only the y and w parts, so the body turns about the vertical axis. A rate of
			// deltaTime * 4 eases in, covering about 7% of the remaining angle per frame at 60
			// fps.
			Quaternion quaternion2 = Quaternion.LookRotation(-player.transform.position + myrtle.transform.position, Vector3.forward);
			quaternion2.x = 0f;
			quaternion2.z = 0f;
			player.transform.rotation = Quaternion.Slerp(player.transform.rotation, quaternion2, Time.deltaTime * 4f);
			Camera.main.transform.localRotation = Quaternion.Slerp(Camera.main.transform.localRotation, quaternion, Time.deltaTime * 4f);
		}
		if (lookForward)
		{
			Quaternion quaternion3 = Quaternion.LookRotation(forwardObject.transform.position - player.transform.position, Vector3.forward);
			quaternion3.x = 0f;
			quaternion3.z = 0f;
			// The turn speed comes from forwardSpeed, which is set in the inspector for the first
			// phase and forced to 6 for the final turn.
			player.transform.rotation = Quaternion.Lerp(player.transform.rotation, quaternion3, Time.deltaTime * forwardSpeed);
			Camera.main.transform.localRotation = Quaternion.Slerp(Camera.main.transform.localRotation, quaternion, Time.deltaTime * 4f);
		}
	}

	/// <summary>
	/// Unity runs an OnTriggerEnter that returns IEnumerator as a coroutine, so the waits below
	/// spread the scene over several seconds.
	/// </summary>
	public virtual IEnumerator OnTriggerEnter(Collider other)
	{
		if (other.CompareTag("Player"))
		{
			((ActivateFlickerEXTENDED)flashlight.GetComponent(typeof(ActivateFlickerEXTENDED))).firstAppearance = true;
			thatWomanPrompt.SetActive(true);
			lookForward = true;
			((PauseMenuEXTENDED)player.GetComponent(typeof(PauseMenuEXTENDED))).canPause = false;
			((SeeMyrtleEXTENDED)Camera.main.GetComponent(typeof(SeeMyrtleEXTENDED))).enabled = false;
			// otherTrigger is moved into place while still inactive and is only shown at the 2
			// second mark.
			otherTrigger.transform.position = myrtlePos.transform.position;
			((MyrtleEXTENDED)otherTrigger.GetComponent(typeof(MyrtleEXTENDED))).firstAppearance = true;
			((MouseLook)Camera.main.GetComponent(typeof(MouseLook))).enabled = false;
			((MouseLook)player.GetComponent(typeof(MouseLook))).enabled = false;
			((CameraBob1)Camera.main.GetComponent(typeof(CameraBob1))).enabled = false;
			((LindaControls1)player.GetComponent(typeof(LindaControls1))).canControl = false;
			((AudioSource)player.GetComponent(typeof(AudioSource))).mute = true;
			// The player is turned toward forwardObject for 2 seconds before the turn toward
			// myrtle.
			yield return new WaitForSeconds(2f);
			otherTrigger.SetActive(true);
			lookForward = false;
			lookBehind = true;
			yield return new WaitForSeconds(0.6f);
			// The component is looked up by name and rightMotor is set dynamically. It stays at
			// 0.3 through the slam and scream and is zeroed 1 second later.
			RuntimeServices.SetProperty(flashlight.GetComponent("XInputTestCS"), "rightMotor", 0.3f);
			((AudioSource)GetComponent(typeof(AudioSource))).PlayOneShot(slam);
			yield return new WaitForSeconds(0.4f);
			((AudioSource)GetComponent(typeof(AudioSource))).PlayOneShot(scream);
			fadeOut = true;
			yield return new WaitForSeconds(0.6f);
			RuntimeServices.SetProperty(flashlight.GetComponent("XInputTestCS"), "rightMotor", 0);
			// Speeds up the final turn back toward forwardObject.
			forwardSpeed = 6f;
			lookBehind = false;
			lookForward = true;
			((MouseLook)Camera.main.GetComponent(typeof(MouseLook))).rotationY = 0f;
			yield return new WaitForSeconds(0.6f);
			((SeeMyrtleEXTENDED)Camera.main.GetComponent(typeof(SeeMyrtleEXTENDED))).enabled = true;
			otherTrigger.SetActive(false);
			// otherTrigger is parked at distantPos once hidden, ready for later use.
			otherTrigger.transform.position = distantPos.transform.position;
			eerieLoop.Stop();
			eerieLoop.mute = true;
			((ActivateFlickerEXTENDED)flashlight.GetComponent(typeof(ActivateFlickerEXTENDED))).flicker = false;
			((MouseLook)Camera.main.GetComponent(typeof(MouseLook))).enabled = true;
			((MouseLook)player.GetComponent(typeof(MouseLook))).enabled = true;
			((CameraBob1)Camera.main.GetComponent(typeof(CameraBob1))).enabled = true;
			((LindaControls1)player.GetComponent(typeof(LindaControls1))).canControl = true;
			((AudioSource)player.GetComponent(typeof(AudioSource))).mute = false;
			((MyrtleEXTENDED)otherTrigger.GetComponent(typeof(MyrtleEXTENDED))).firstAppearance = false;
			((PauseMenuEXTENDED)player.GetComponent(typeof(PauseMenuEXTENDED))).canPause = true;
			((ActivateFlickerEXTENDED)flashlight.GetComponent(typeof(ActivateFlickerEXTENDED))).firstAppearance = false;
			// Only this component is destroyed, not its GameObject, so the trigger cannot fire the
			// scene again.
			UnityEngine.Object.Destroy(this);
		}
	}

	public virtual void Main()
	{
	}
}

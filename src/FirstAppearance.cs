/*
 * Plays a scripted scare when the Player enters this trigger. OnTriggerEnter runs as a coroutine.
 * It first disables pausing, mouse look, camera bob, movement and the player's AudioSource. Then,
 * across timed waits, it shows otherTrigger, turns the player toward it and back, pulses the
 * controller motor, plays the slam and scream and fades the loop. Update does the turning and
 * fading, driven by the flags the coroutine sets. At the end everything that was disabled is
 * restored, and the component destroys itself.
 */
using System.Collections;
using Boo.Lang.Runtime;
using System;
using UnityEngine;

[Serializable]
public class FirstAppearance : MonoBehaviour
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

	public FirstAppearance()
	{
	}

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		// This is the identity rotation. Easing the camera's local rotation toward it levels the
		// view while the body turns.
		Quaternion quaternion = Quaternion.Euler(0f, 0f, 0f);
		// The volume drops one unit per second, so from full volume 1 it reaches 0 in about a
		// second. The check stops the subtraction at zero.
		if (fadeOut && !(eerieLoop.volume <= 0f))
		{
			eerieLoop.volume = eerieLoop.volume - 1f * Time.deltaTime;
		}
		if (lookBehind)
		{
			Quaternion rotation = Quaternion.LookRotation(-player.transform.position + myrtle.transform.position, Vector3.forward);
			// Zeroing the x and z components keeps the turn roughly about the vertical axis.
			rotation.x = 0f;
			rotation.z = 0f;
			// With t = deltaTime * 4, each frame at 60 fps covers about 4/60 of the remaining
			// angle, an ease-out that keeps closing in on the target.
			player.transform.rotation = Quaternion.Slerp(player.transform.rotation, rotation, Time.deltaTime * 4f);
			Camera.main.transform.localRotation = Quaternion.Slerp(Camera.main.transform.localRotation, quaternion, Time.deltaTime * 4f);
		}
		if (lookForward)
		{
			Quaternion rotation2 = Quaternion.LookRotation(forwardObject.transform.position - player.transform.position, Vector3.forward);
			rotation2.x = 0f;
			rotation2.z = 0f;
			// The rate comes from forwardSpeed, which the coroutine raises to 6 for the turn back
			// after the scream.
			player.transform.rotation = Quaternion.Lerp(player.transform.rotation, rotation2, Time.deltaTime * forwardSpeed);
			Camera.main.transform.localRotation = Quaternion.Slerp(Camera.main.transform.localRotation, quaternion, Time.deltaTime * 4f);
		}
	}

	/// <summary>
	/// Unity runs an IEnumerator OnTriggerEnter across frames, so the waits below pace the scene,
	/// about 4.2 seconds in total.
	/// </summary>
	public virtual IEnumerator OnTriggerEnter(Collider other)
	{
		if (other.CompareTag("Player"))
		{
			((ActivateFlicker)flashlight.GetComponent(typeof(ActivateFlicker))).firstAppearance = true;
			thatWomanPrompt.SetActive(true);
			lookForward = true;
			((PauseMenu)player.GetComponent(typeof(PauseMenu))).canPause = false;
			((SeeMyrtle)Camera.main.GetComponent(typeof(SeeMyrtle))).enabled = false;
			// otherTrigger is parked at myrtlePos two seconds before it is shown, and it is moved
			// to distantPos once it is hidden again.
			otherTrigger.transform.position = myrtlePos.transform.position;
			((Myrtle)otherTrigger.GetComponent(typeof(Myrtle))).firstAppearance = true;
			((MouseLook)Camera.main.GetComponent(typeof(MouseLook))).enabled = false;
			((Behaviour)player.GetComponent(typeof(MouseLook))).enabled = false;
			((CameraBob1)Camera.main.GetComponent(typeof(CameraBob1))).enabled = false;
			((LindaControls1)player.GetComponent(typeof(LindaControls1))).canControl = false;
			((AudioSource)player.GetComponent(typeof(AudioSource))).mute = true;
			yield return new WaitForSeconds(2f);
			otherTrigger.SetActive(true);
			lookForward = false;
			// The turn toward myrtle replaces the turn toward forwardObject.
			lookBehind = true;
			yield return new WaitForSeconds(0.6f);
			// The motor property is set by name because the component is looked up by string. It
			// is 0.3 here and goes back to 0 about a second later (0.4 + 0.6).
			RuntimeServices.SetProperty(flashlight.GetComponent("XInputTestCS"), "rightMotor", 0.3f);
			((AudioSource)GetComponent(typeof(AudioSource))).PlayOneShot(slam);
			yield return new WaitForSeconds(0.4f);
			((AudioSource)GetComponent(typeof(AudioSource))).PlayOneShot(scream);
			fadeOut = true;
			yield return new WaitForSeconds(0.6f);
			RuntimeServices.SetProperty(flashlight.GetComponent("XInputTestCS"), "rightMotor", 0);
			forwardSpeed = 6f;
			lookBehind = false;
			lookForward = true;
			((MouseLook)Camera.main.GetComponent(typeof(MouseLook))).rotationY = 0f;
			yield return new WaitForSeconds(0.6f);
			((SeeMyrtle)Camera.main.GetComponent(typeof(SeeMyrtle))).enabled = true;
			otherTrigger.SetActive(false);
			otherTrigger.transform.position = distantPos.transform.position;
			// This stops and mutes the loop outright, whatever volume the fade has reached.
			eerieLoop.Stop();
			eerieLoop.mute = true;
			((ActivateFlicker)flashlight.GetComponent(typeof(ActivateFlicker))).flicker = false;
			((MouseLook)Camera.main.GetComponent(typeof(MouseLook))).enabled = true;
			((Behaviour)player.GetComponent(typeof(MouseLook))).enabled = true;
			((CameraBob1)Camera.main.GetComponent(typeof(CameraBob1))).enabled = true;
			((LindaControls1)player.GetComponent(typeof(LindaControls1))).canControl = true;
			((AudioSource)player.GetComponent(typeof(AudioSource))).mute = false;
			((Myrtle)otherTrigger.GetComponent(typeof(Myrtle))).firstAppearance = false;
			((PauseMenu)player.GetComponent(typeof(PauseMenu))).canPause = true;
			((ActivateFlicker)flashlight.GetComponent(typeof(ActivateFlicker))).firstAppearance = false;
			// Only this component is destroyed, not the GameObject, so Update stops applying the
			// look flags.
			UnityEngine.Object.Destroy(this);
		}
	}

	public virtual void Main()
	{
	}
}

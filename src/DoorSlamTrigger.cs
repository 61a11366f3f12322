/*
 * Runs a one-time scripted scare when the player first enters this trigger: the door slams and
 * locks, the flashlight flickers, the room lights and coffin come alive, the room surges and
 * shakes, and finally sullivan is activated and the chase music starts. OnTriggerEnter starts the
 * slam and three helper coroutines, then hands off to Delay, which holds the whole timeline as a
 * chain of WaitForSeconds steps. Delay also starts Delay2, Delay3 and VibrationDelay2 for
 * overlapping beats. Update reads flags that Delay sets: shakeTime jitters the main camera, and
 * timeToVibrate1/timeToVibrate2 with increaseMotor ramp the right controller motor through
 * increaseValue.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class DoorSlamTrigger : MonoBehaviour
{
	public GameObject door;

	public AudioSource gasp;

	public Light[] coffinLights1;

	public Light[] coffinLights2;

	public Light[] tableLights;

	public GameObject coffin;

	public GameObject coffinLid;

	public AudioSource funeralMusicSource;

	public AudioSource speechSource;

	public Cloth curtainLeft;

	public Cloth[] curtainsRight;

	public Cloth[] curtainsForward;

	public GameObject lampShade1;

	public GameObject lampShade2;

	public Material lampUnlitMaterial;

	public Material lampLitMaterial;

	public GameObject sullivan;

	public AudioSource sullivanMoanSource;

	public GameObject ambienceCtrlr;

	public AudioSource chaseMusic;

	public AudioSource trainSounds;

	public Light flashlight;

	public AudioSource lightsOnSound;

	public AudioSource coffinOpenSound;

	/// <summary>
	/// Set on the first player entry, so later entries into the trigger do nothing.
	/// </summary>
	public bool entered;

	public AudioSource climaxAudio;

	/// <summary>
	/// While true, Update jitters the main camera every frame and keeps its Animation disabled.
	/// </summary>
	public bool shakeTime;

	public GameObject exitDoor;

	public AudioSource lockSound;

	public GameObject sullivanInCoffin;

	public AudioClip lindaScream;

	public Material eyeMaterial;

	public AudioClip lindaWhimper;

	public AudioSource horrorSlam;

	public AudioSource horrorSting;

	public GameObject keyInCoffin;

	public GameObject[] ambienceTriggers;

	public GameObject theDoor;

	public GameObject player;

	public AudioSource lightSurgeSound;

	public AudioClip flashlightFlickerSound;

	public float shakeAmount;

	public float vibrationInterval1;

	public float vibrationInterval2;

	public float increaseRate1;

	public float increaseRate2;

	public float vibrationLow1;

	public float vibrationHigh1;

	public float vibrationLow2;

	public float vibrationHigh2;

	/// <summary>
	/// Shared by Vibrate1, Vibrate2 and Update: true makes Update raise increaseValue, false makes
	/// it lower it.
	/// </summary>
	public bool increaseMotor;

	/// <summary>
	/// Blend factor kept in 0..1 by Mathf.Clamp01 in Update; 0 gives the low motor strength and 1
	/// the high one.
	/// </summary>
	private float increaseValue;

	public bool timeToVibrate1;

	public bool timeToVibrate2;

	/// <summary>
	/// Field defaults only; serialized Inspector values replace them when Unity loads the
	/// component. Fields not set here, such as vibrationLow1 and both intervals, start at 0.
	/// </summary>
	public DoorSlamTrigger()
	{
		shakeAmount = 0.7f;
		increaseRate1 = 0.6f;
		increaseRate2 = 1f;
		vibrationHigh1 = 0.22f;
		vibrationLow2 = 0.2f;
		vibrationHigh2 = 0.26f;
	}

	public virtual void Start()
	{
		// Both shades start unlit and the eyes black; Delay lights the shades and later unlights
		// them, and turns the eyes white at the end.
		lampShade1.GetComponent<Renderer>().material = lampUnlitMaterial;
		lampShade2.GetComponent<Renderer>().material = lampUnlitMaterial;
		// eyeMaterial is a shared Material reference, so this colour applies to every renderer
		// that uses it.
		eyeMaterial.color = Color.black;
	}

	public virtual void Main()
	{
		// Sets the door_slam state to play 1.4 times as fast when this method runs.
		door.GetComponent<Animation>()["door_slam"].speed = 1.4f;
	}

	public virtual void Update()
	{
		if (shakeTime == true)
		{
			// The camera Animation is turned off while shaking, so only this code sets the camera
			// position.
			if (Camera.main.GetComponent<Animation>().enabled == true)
			{
				Camera.main.GetComponent<Animation>().enabled = false;
			}
			// x is set absolutely, not added to the old value, so the camera jitters around local
			// x = 0 instead of drifting.
			float offsetX = UnityEngine.Random.insideUnitSphere.x * shakeAmount;
			Vector3 position = Camera.main.transform.localPosition;
			position.x = offsetX;
			Camera.main.transform.localPosition = position;
			// The shake is centred on a local height of 1.78. With shakeAmount 0.7 the y value
			// stays within about 1.08 to 2.48. After Delay lowers shakeAmount to 0.23, it stays
			// within 1.55 to 2.01.
			float offsetY = UnityEngine.Random.insideUnitSphere.y * shakeAmount + 1.78f;
			position = Camera.main.transform.localPosition;
			position.y = offsetY;
			Camera.main.transform.localPosition = position;
		}
		// While a vibrate phase runs, the right motor swells toward its high strength while
		// increaseMotor is set and sinks back toward its low one while it is not.
		if (timeToVibrate1 || timeToVibrate2)
		{
			// Example with timeToVibrate2 set: increaseRate2 is 1, so at 50 fps increaseValue
			// moves by 0.02 per frame and takes 1 second to go from 0 to 1.
			increaseValue = Mathf.Clamp01(increaseValue + (increaseMotor ? 1 : -1) * (timeToVibrate1 ? increaseRate1 : increaseRate2) * Time.deltaTime);
			// Example: with increaseValue 0.5 in phase 2, rightMotor = Lerp(0.2, 0.26, 0.5) =
			// 0.23.
			flashlight.gameObject.GetComponent<XInputTestCS>().rightMotor = timeToVibrate1 ? Mathf.Lerp(vibrationLow1, vibrationHigh1, increaseValue) : Mathf.Lerp(vibrationLow2, vibrationHigh2, increaseValue);
		}
		// Restores the camera animation once shaking stops. After sullivan is activated, this
		// branch no longer runs, so the camera Animation is left as it is.
		if (!shakeTime && !sullivan.active && Camera.main != null && !Camera.main.GetComponent<Animation>().enabled)
		{
			Camera.main.GetComponent<Animation>().enabled = true;
		}
	}

	public virtual IEnumerator OnTriggerEnter(Collider other)
	{
		// Only an object tagged Player can start the sequence, and only once.
		if (other.CompareTag("Player") && !entered)
		{
			entered = true;
			// Passing false turns collision between the door and the player back on.
			Physics.IgnoreCollision((Collider)theDoor.GetComponent(typeof(Collider)), (Collider)player.GetComponent(typeof(Collider)), false);
			((OpenableDoorEXTENDED)door.GetComponent(typeof(OpenableDoorEXTENDED))).enabled = false;
			((Animation)door.GetComponent(typeof(Animation))).Play("door_slam");
			// These three coroutines run alongside this one; Vibrate1 and Vibrate2 never exit
			// their loops.
			StartCoroutine(DoorSlamVibration());
			StartCoroutine(Vibrate1());
			StartCoroutine(Vibrate2());
			// The gasp comes 0.48 seconds after the slam, and Delay starts right after it.
			yield return new WaitForSeconds(0.48f);
			gasp.Play();
			StartCoroutine(Delay());
		}
	}

	public virtual IEnumerator Delay()
	{
		// Every ambience trigger object is deactivated here; nothing in this class turns them back
		// on.
		foreach (GameObject ambienceTrigger in ambienceTriggers)
		{
			ambienceTrigger.SetActive(false);
		}
		((ActivateFlickerEXTENDED)flashlight.gameObject.GetComponent(typeof(ActivateFlickerEXTENDED))).enabled = false;
		// The lock sound plays 0.3 seconds into Delay, and the locked-door component is enabled at
		// the same moment.
		yield return new WaitForSeconds(0.3f);
		lockSound.Play();
		((LockedDoor1EXTENDED)door.GetComponent(typeof(LockedDoor1EXTENDED))).enabled = true;
		yield return new WaitForSeconds(3.6f);
		((AudioSource)GetComponent(typeof(AudioSource))).volume = 0.7f;
		flashlight.enabled = false;
		// Three off/on flickers of about 0.28 seconds in total, each with a click. The light is
		// left off when they end.
		yield return new WaitForSeconds(0.03f);
		((AudioSource)GetComponent(typeof(AudioSource))).PlayOneShot(flashlightFlickerSound);
		flashlight.enabled = true;
		yield return new WaitForSeconds(0.06f);
		flashlight.enabled = false;
		yield return new WaitForSeconds(0.03f);
		((AudioSource)GetComponent(typeof(AudioSource))).PlayOneShot(flashlightFlickerSound);
		flashlight.enabled = true;
		yield return new WaitForSeconds(0.06f);
		flashlight.enabled = false;
		yield return new WaitForSeconds(0.07f);
		((AudioSource)GetComponent(typeof(AudioSource))).PlayOneShot(flashlightFlickerSound);
		flashlight.enabled = true;
		yield return new WaitForSeconds(0.03f);
		flashlight.enabled = false;
		((AudioSource)GetComponent(typeof(AudioSource))).PlayOneShot(lindaWhimper);
		((VRoomAmbience)ambienceCtrlr.GetComponent(typeof(VRoomAmbience))).turnDownVRoomAmbience = true;
		((VRoomAmbience)ambienceCtrlr.GetComponent(typeof(VRoomAmbience))).vol1 = 0;
		// After 1.4 seconds of darkness the lamp shades, coffin lights and table lights all come
		// on together.
		yield return new WaitForSeconds(1.4f);
		lightsOnSound.Play();
		lampShade1.GetComponent<Renderer>().material = lampLitMaterial;
		lampShade2.GetComponent<Renderer>().material = lampLitMaterial;
		foreach (Light coffinLight in coffinLights1)
		{
			coffinLight.enabled = true;
			print("turned on coffin lights");
		}
		foreach (Light coffinLight in coffinLights2)
		{
			coffinLight.enabled = true;
			print("turned on coffin lights 2");
		}
		foreach (Light tableLight in tableLights)
		{
			tableLight.enabled = true;
			print("turned on table lights");
		}
		yield return new WaitForSeconds(0.8f);
		coffinOpenSound.Play();
		coffinLid.GetComponent<Animation>().Play("coffin_lid_open");
		coffin.GetComponent<Animation>().Play("coffin_bump");
		// The wait is the coffin_bump clip length plus 0.8 seconds. Changing that clip shifts
		// every later step.
		yield return new WaitForSeconds(coffin.GetComponent<Animation>()["coffin_bump"].length + 0.8f);
		funeralMusicSource.Play();
		speechSource.Play();
		climaxAudio.Play();
		// Once the music starts, the scene holds for 20 seconds before the surge builds.
		yield return new WaitForSeconds(20f);
		flashlight.gameObject.GetComponent<Animation>().CrossFade("vibrate_pulse_1");
		// Only one axis of each acceleration is changed and the others are kept. The left curtain
		// is pushed along +x, the right curtains along -x and the forward curtains along -z.
		Vector3 acceleration = curtainLeft.externalAcceleration;
		acceleration.x = 2f;
		curtainLeft.externalAcceleration = acceleration;
		acceleration = curtainLeft.randomAcceleration;
		acceleration.x = 4f;
		curtainLeft.randomAcceleration = acceleration;
		foreach (Cloth curtain in curtainsRight)
		{
			acceleration = curtain.externalAcceleration;
			acceleration.x = -2f;
			curtain.externalAcceleration = acceleration;
			acceleration = curtain.randomAcceleration;
			acceleration.x = -4f;
			curtain.randomAcceleration = acceleration;
		}
		foreach (Cloth curtain in curtainsForward)
		{
			acceleration = curtain.externalAcceleration;
			acceleration.z = -2f;
			curtain.externalAcceleration = acceleration;
			acceleration = curtain.randomAcceleration;
			acceleration.z = -4f;
			curtain.randomAcceleration = acceleration;
		}
		foreach (Light coffinLight in coffinLights1)
		{
			coffinLight.gameObject.GetComponent<Animation>().CrossFade("vroom_light_surge_small", 0.4f);
		}
		foreach (Light coffinLight in coffinLights2)
		{
			coffinLight.gameObject.GetComponent<Animation>().CrossFade("vroom_light_surge_small_3", 0.4f);
		}
		foreach (Light tableLight in tableLights)
		{
			tableLight.gameObject.GetComponent<Animation>().CrossFade("vroom_light_surge_small_2", 0.4f);
		}
		// NoiseAndGrain is found by name, and its property is set by name through the Boo runtime.
		RuntimeServices.SetProperty(Camera.main.GetComponent("NoiseAndGrain"), "generalIntensity", 4.8f);
		// VibrationDelay2 swaps vibrate_pulse_1 for vibrate_pulse_2 after 5.8 seconds, 0.2 seconds
		// before the wait below ends.
		StartCoroutine(VibrationDelay2());
		yield return new WaitForSeconds(6f);
		// These flags drive Vibrate1/Vibrate2, started with the slam. increaseValue restarts the
		// rumble that Update ramps from the low to the high strength.
		timeToVibrate1 = false;
		timeToVibrate2 = true;
		increaseValue = 0;
		// Shaking starts at shakeAmount 0.7, and the camera Animation is switched off on the next
		// Update.
		shakeTime = true;
		RuntimeServices.SetProperty(Camera.main.GetComponent("MotionBlur"), "blurAmount", 0.43f);
		RuntimeServices.SetProperty(Camera.main.GetComponent("MotionBlur"), "enabled", true);
		// This is the second, stronger push on the curtains (4.3/6 sideways, 11/13 forward). The
		// next stage raises it to 23/60 and 16/20.
		acceleration = curtainLeft.externalAcceleration;
		acceleration.x = 4.3f;
		curtainLeft.externalAcceleration = acceleration;
		acceleration = curtainLeft.randomAcceleration;
		acceleration.x = 6f;
		curtainLeft.randomAcceleration = acceleration;
		foreach (Cloth curtain in curtainsRight)
		{
			acceleration = curtain.externalAcceleration;
			acceleration.x = -4.3f;
			curtain.externalAcceleration = acceleration;
			acceleration = curtain.randomAcceleration;
			acceleration.x = -6f;
			curtain.randomAcceleration = acceleration;
		}
		foreach (Cloth curtain in curtainsForward)
		{
			acceleration = curtain.externalAcceleration;
			acceleration.z = -11f;
			curtain.externalAcceleration = acceleration;
			acceleration = curtain.randomAcceleration;
			acceleration.z = -13f;
			curtain.randomAcceleration = acceleration;
		}
		// After 4 seconds of shaking, all lights switch from the small surge clips to the full
		// surge clips.
		yield return new WaitForSeconds(4f);
		foreach (Light coffinLight in coffinLights1)
		{
			coffinLight.gameObject.GetComponent<Animation>().CrossFade("vroom_light_surge");
		}
		foreach (Light coffinLight in coffinLights2)
		{
			coffinLight.gameObject.GetComponent<Animation>().CrossFade("vroom_light_surge_3");
		}
		foreach (Light tableLight in tableLights)
		{
			tableLight.gameObject.GetComponent<Animation>().CrossFade("vroom_light_surge_2");
		}
		lightSurgeSound.Play();
		// The shake gets weaker during the surge. Clearing timeToVibrate2 stops Update from
		// writing rightMotor.
		shakeAmount = 0.23f;
		timeToVibrate2 = false;
		// vibrate_pulse_2 was started by VibrationDelay2 about 4.2 seconds earlier.
		flashlight.gameObject.GetComponent<Animation>().Stop("vibrate_pulse_2");
		flashlight.gameObject.GetComponent<Animation>().Play("vibrate_pulse_3");
		acceleration = curtainLeft.externalAcceleration;
		acceleration.x = 23f;
		curtainLeft.externalAcceleration = acceleration;
		acceleration = curtainLeft.randomAcceleration;
		acceleration.x = 60f;
		curtainLeft.randomAcceleration = acceleration;
		foreach (Cloth curtain in curtainsRight)
		{
			acceleration = curtain.externalAcceleration;
			acceleration.x = -23f;
			curtain.externalAcceleration = acceleration;
			acceleration = curtain.randomAcceleration;
			acceleration.x = -60f;
			curtain.randomAcceleration = acceleration;
		}
		foreach (Cloth curtain in curtainsForward)
		{
			acceleration = curtain.externalAcceleration;
			acceleration.z = -16f;
			curtain.externalAcceleration = acceleration;
			acceleration = curtain.randomAcceleration;
			acceleration.z = -20f;
			curtain.randomAcceleration = acceleration;
		}
		RuntimeServices.SetProperty(Camera.main.GetComponent("MotionBlur"), "blurAmount", 0.5f);
		((VRoomAmbience)ambienceCtrlr.GetComponent(typeof(VRoomAmbience))).climaxScene = true;
		// The surge lasts 8.7 seconds. After it, both motors are zeroed and the coffin figure
		// starts to sit up.
		yield return new WaitForSeconds(8.7f);
		flashlight.GetComponent<Animation>().Stop("vibrate_pulse_3");
		RuntimeServices.SetProperty(flashlight.gameObject.GetComponent("XInputTestCS"), "leftMotor", 0);
		RuntimeServices.SetProperty(flashlight.gameObject.GetComponent("XInputTestCS"), "rightMotor", 0);
		RuntimeServices.SetProperty(Camera.main.GetComponent("MotionBlur"), "blurAmount", 0.56f);
		sullivanMoanSource.Play();
		sullivanInCoffin.GetComponent<Animation>()["sullivan_sit_up"].speed = 0.9f;
		sullivanInCoffin.GetComponent<Animation>().CrossFade("sullivan_sit_up");
		// Each light's Animation is disabled before the light is, so the surge clips stop and the
		// lights stay off.
		foreach (Light coffinLight in coffinLights1)
		{
			coffinLight.gameObject.GetComponent<Animation>().enabled = false;
			coffinLight.enabled = false;
		}
		foreach (Light coffinLight in coffinLights2)
		{
			coffinLight.gameObject.GetComponent<Animation>().enabled = false;
			coffinLight.enabled = false;
		}
		foreach (Light tableLight in tableLights)
		{
			tableLight.gameObject.GetComponent<Animation>().enabled = false;
			tableLight.enabled = false;
		}
		lampShade1.GetComponent<Renderer>().material = lampUnlitMaterial;
		lampShade2.GetComponent<Renderer>().material = lampUnlitMaterial;
		// Shaking ends here; while sullivan is still inactive, Update turns the camera Animation
		// back on.
		shakeTime = false;
		// Both run alongside the 2.9-second wait below. Delay2's flicker and Delay3's sting
		// overlap the sit-up.
		StartCoroutine(Delay2());
		StartCoroutine(Delay3());
		yield return new WaitForSeconds(2.9f);
		// The sitting figure is replaced by the active sullivan. From then on Update no longer
		// re-enables the camera animation.
		sullivanInCoffin.SetActive(false);
		sullivan.SetActive(true);
		horrorSlam.Play();
		chaseMusic.Play();
		trainSounds.Play();
		eyeMaterial.color = Color.white;
		RuntimeServices.SetProperty(Camera.main.GetComponent("MotionBlur"), "blurAmount", 0.7f);
		RuntimeServices.SetProperty(Camera.main.GetComponent("NoiseAndGrain"), "generalIntensity", 8);
		RuntimeServices.SetProperty(Camera.main.GetComponent("ColorCorrectionCurves"), "saturation", 0);
		((CoffinKeySullivan)keyInCoffin.GetComponent(typeof(CoffinKeySullivan))).enabled = true;
		flashlight.range = 36f;
	}

	public virtual IEnumerator Delay2()
	{
		((AudioSource)GetComponent(typeof(AudioSource))).PlayOneShot(flashlightFlickerSound);
		// Two quick flickers that leave the flashlight on. ActivateFlickerEXTENDED, which Delay
		// turned off, is turned back on.
		flashlight.enabled = true;
		yield return new WaitForSeconds(0.06f);
		flashlight.enabled = false;
		yield return new WaitForSeconds(0.07f);
		((AudioSource)GetComponent(typeof(AudioSource))).PlayOneShot(flashlightFlickerSound);
		flashlight.enabled = true;
		((ActivateFlickerEXTENDED)flashlight.gameObject.GetComponent(typeof(ActivateFlickerEXTENDED))).enabled = true;
	}

	public virtual IEnumerator Delay3()
	{
		// The sting plays 0.3 seconds after Delay3 starts, and the scream 3.3 seconds after, 0.4
		// seconds after sullivan is activated.
		yield return new WaitForSeconds(0.3f);
		horrorSting.Play();
		yield return new WaitForSeconds(3f);
		((AudioSource)GetComponent(typeof(AudioSource))).PlayOneShot(lindaScream);
	}

	/// <summary>
	/// Loops forever and toggles increaseMotor every vibrationInterval1 seconds while
	/// timeToVibrate1 is set. Otherwise it polls each frame. Vibrate2 does the same with interval
	/// 2. Both start with the slam.
	/// </summary>
	public virtual IEnumerator Vibrate1()
	{
		while (true)
		{
			if (timeToVibrate1 == true)
			{
				increaseMotor = true;
				yield return new WaitForSeconds(vibrationInterval1);
				increaseMotor = false;
				yield return new WaitForSeconds(vibrationInterval1);
			}
			else
			{
				yield return null;
			}
		}
	}

	public virtual IEnumerator Vibrate2()
	{
		while (true)
		{
			if (timeToVibrate2 == true)
			{
				increaseMotor = true;
				yield return new WaitForSeconds(vibrationInterval2);
				increaseMotor = false;
				yield return new WaitForSeconds(vibrationInterval2);
			}
			else
			{
				yield return null;
			}
		}
	}

	public virtual IEnumerator DoorSlamVibration()
	{
		// 0.3 seconds after the slam, both motors run at 0.2 for 0.3 seconds, then both are set to
		// 0.
		yield return new WaitForSeconds(0.3f);
		RuntimeServices.SetProperty(flashlight.gameObject.GetComponent("XInputTestCS"), "leftMotor", 0.2f);
		RuntimeServices.SetProperty(flashlight.gameObject.GetComponent("XInputTestCS"), "rightMotor", 0.2f);
		yield return new WaitForSeconds(0.3f);
		RuntimeServices.SetProperty(flashlight.gameObject.GetComponent("XInputTestCS"), "leftMotor", 0);
		RuntimeServices.SetProperty(flashlight.gameObject.GetComponent("XInputTestCS"), "rightMotor", 0);
	}

	public virtual void VibrationDelay()
	{
	}

	public virtual IEnumerator VibrationDelay2()
	{
		// The pulse swap is timed against the 6-second wait in Delay that comes right after this
		// coroutine starts.
		yield return new WaitForSeconds(5.8f);
		flashlight.gameObject.GetComponent<Animation>().Stop("vibrate_pulse_1");
		flashlight.gameObject.GetComponent<Animation>().Play("vibrate_pulse_2");
	}
}

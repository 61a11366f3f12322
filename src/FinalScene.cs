/*
 * Runs a timed final sequence. StartScene turns on fuse pickups and music, then starts Delay,
 * which runs StartChase after about 38.5 seconds unless startedChase is already set. StartChase
 * flickers the lights and freezes the player, places both sullivan objects at the room point
 * nearest the player, then swaps them and starts the chase effects before arming the kill zone.
 * Update reads shakeTime every frame to either jitter the cameras and ladder or restore their
 * animations. CollectFuse counts pickups up to six, and SetMember writes members on components
 * looked up by name.
 */
using System;
using System.Collections;
using System.Reflection;
using UnityEngine;

[System.Serializable]
public class FinalScene : MonoBehaviour {
	
	public GameObject sullivan1;
	public GameObject sullivan2;
	public GameObject sullivan2KillZone;
	
	public AudioSource climaxAudio;

	public AudioSource gramophoneTrack;

	public GameObject flashlight; 

	public AudioClip flashlightFlickerSound;
	
	public GameObject player;

	public AudioSource horrorSlam; 

	public AudioSource panicMusic;
	public AudioSource chaseMusic;
	public AudioSource chaseVoices;
	public AudioSource screeching;

	/// <summary>
	/// Only CollectFuse increments this, and the text shows it as "n/6".
	/// </summary>
	public int fusesCollected;
	public GUIText fusesText;
	public AudioSource nervousStrings;
	public AudioClip collectedOneSound;
	public AudioClip collectedAllSound;

	public GameObject fuseBoxFinishObject;

	public Light redLight;
	public Material redMaterial;

	public ParticleSystem earthquakeDust;

	public AudioSource earthquakeLoop;

	public GameObject ladderObject;

	public GameObject mainCam;

	public GameObject bloodCamera; 

	/// <summary>
	/// Delay sets this before it starts the chase, so the chase starts once from here at most.
	/// </summary>
	public bool startedChase;

	public Transform ladderPoint;

	public AudioSource recordStatic;

	public GameObject[] fuses;

	/// <summary>
	/// Set at the sixth fuse, so later CollectFuse calls change nothing.
	/// </summary>
	private bool doneCollecting = false;
	
	/// <summary>
	/// GetNearestTaggedObject searches these points; an empty array gives a null target.
	/// </summary>
	public GameObject[] allRoomPoints;

	private bool runTimer = false;

	public float timer;

	public float maxTime = 53;

	/// <summary>
	/// StartChase clears this while the player is frozen and sets it again when control returns.
	/// </summary>
	public bool canPickupFuses = true;

	private Transform targetPoint;

	public bool shakeTime;
	/// <summary>
	/// StartChase lowers this jitter radius from 0.12 to 0.08.
	/// </summary>
	public float shakeAmount = 0.12f;
	private float randomPointX;
	private float randomPointY;
	private float randomPointZ;
	
	public GUITexture staticHUD;

	public LayerMask GUIVisibleMask;
	public LayerMask GUIInvisibleMask;
	
	void Start () {
		if (mainCam == null) mainCam = Camera.main.gameObject;
	}
	
	void Update() {
		if (Input.GetButtonDown("Right")) {
			print("Pressed RIGHT");
		}
		if (Input.GetButtonDown("Left")) {
			print("Pressed LEFT");
		}
		
		// The Animation components are turned off while shaking so they don't drive the camera
		// transforms that are written below.
		if (shakeTime == true) {
			if (mainCam.GetComponent<Animation>().enabled == true) 	mainCam.GetComponent<Animation>().enabled = false;
			if (bloodCamera.GetComponent<Animation>().enabled == true) 	bloodCamera.GetComponent<Animation>().enabled = false;
			
			// Each axis takes its own insideUnitSphere sample, and y is centred on 1.78. With
			// shakeAmount 0.12, local x stays in -0.12..0.12 and y in 1.66..1.90, while local z is
			// left unchanged.
			randomPointX = UnityEngine.Random.insideUnitSphere.x * shakeAmount;
	    	randomPointY = UnityEngine.Random.insideUnitSphere.y * shakeAmount + 1.78f;
			randomPointZ = UnityEngine.Random.insideUnitSphere.z * shakeAmount;
	
			// The ladder moves up to 0.04 from ladderPoint on x and z only, and its y stays put.
			Vector3 ladderShakePoint = new Vector3(ladderPoint.position.x, ladderPoint.position.y, ladderPoint.position.z) + (UnityEngine.Random.insideUnitSphere * 0.04f);
			
			Vector3 camPosition = mainCam.transform.localPosition;
	    	camPosition.x = randomPointX;
	    	camPosition.y = randomPointY;
			mainCam.transform.localPosition = camPosition;
			
			Vector3 bloodPosition = bloodCamera.transform.localPosition;
			bloodPosition.x = randomPointX;
	    	bloodPosition.y = randomPointY;
			bloodCamera.transform.localPosition = bloodPosition;
	    	
	    	Vector3 ladderPosition = ladderObject.transform.position;
	    	ladderPosition.x = ladderShakePoint.x;
	    	ladderPosition.z = ladderShakePoint.z;
			ladderObject.transform.position = ladderPosition;
	    	
		}
		// Turns the animations back on once shaking stops.
		if (shakeTime == false) {
			if (Camera.main != null && mainCam.GetComponent<Animation>().enabled == false) 	mainCam.GetComponent<Animation>().enabled = true;
			if (bloodCamera != null && bloodCamera.GetComponent<Animation>().enabled == false) 	bloodCamera.GetComponent<Animation>().enabled = true;
		}
	}
	
	public IEnumerator StartScene() {
		fusesText.enabled = true;
		for (int i = 0; i < fuses.Length; i++) {
			((Behaviour)fuses[i].GetComponent("CollectFuse")).enabled = true;
		}
		// Delay starts at about 0.24 s, so the chase begins at about 38.72 s (0.24 + 38.476) and
		// the shake at about 29.54 s (0.24 + 29.30).
		yield return new WaitForSeconds(0.24f);
		
		gramophoneTrack.Play();
		climaxAudio.Play();
		
		nervousStrings.Stop();
		
		StartCoroutine(Delay());
		
		yield return new WaitForSeconds(29.30f);
		
		// StopCoroutine with a string only stops a coroutine that was started by name on that same
		// MemoryBlur component.
		Camera.main.GetComponent<MemoryBlur>().StopCoroutine("BlurLoop2");
		Camera.main.GetComponent<MemoryBlur>().StartCoroutine("BlurLoop3");
		Camera.main.GetComponent<Animation>().Play("decrease_effects_3");
		shakeTime = true;
		// SetMember converts 0.12 to whatever type the leftMotor member has.
		SetMember(flashlight.GetComponent("XInputTestCS"), "leftMotor", 0.12f);
	}

	public IEnumerator StartChase() {
		canPickupFuses = false;
		SetMember(flashlight.GetComponent("XInputTestCS"), "leftMotor", 0);
		shakeTime = false;
		flashlight.SetActive(false);
		redLight.enabled = false;
		yield return new WaitForSeconds(0.03f);
		GetComponent<AudioSource>().PlayOneShot(flashlightFlickerSound);
		flashlight.SetActive(true);
		redLight.enabled = true;
		yield return new WaitForSeconds(0.06f);
		flashlight.SetActive(false);
		redLight.enabled = false;
		
		Camera.main.GetComponent<CameraBob1>().enabled = false;
		player.GetComponent<LindaControls1>().canControl = false;
		SetMember(player.GetComponent("MouseLook"), "canControl", false);
		SetMember(Camera.main.GetComponent("MouseLook"), "canControl", false);
		player.GetComponent<AudioSource>().mute = true;
		
		// The point is chosen from where the player stands while controls are frozen and the
		// screen is dark.
		targetPoint = GetNearestTaggedObject();
		
		yield return new WaitForSeconds(0.03f);
		GetComponent<AudioSource>().PlayOneShot(flashlightFlickerSound);
		flashlight.SetActive(true);
		redLight.enabled = true;
		yield return new WaitForSeconds(0.06f);
		flashlight.SetActive(false);
		redLight.enabled = false;
		yield return new WaitForSeconds(0.07f);
		GetComponent<AudioSource>().PlayOneShot(flashlightFlickerSound);
		flashlight.SetActive(true);
		redLight.enabled = true;
		yield return new WaitForSeconds(0.03f);
		flashlight.SetActive(false);
		redLight.enabled = false;
		
		
		
		// Both objects are placed at the point before sullivan1 appears 0.10 s later, so the later
		// swap shows no jump.
		sullivan1.transform.position = targetPoint.position;
		sullivan2.transform.position = targetPoint.position;
		
		sullivan1.transform.rotation = targetPoint.rotation;
		sullivan2.transform.rotation = targetPoint.rotation;
		
		yield return new WaitForSeconds(0.10f);
		
		sullivan1.SetActive(true);
		
		yield return new WaitForSeconds(2.6f);
		
		player.GetComponent<PauseMenuEXTENDED>().canPause = false;
		
		GetComponent<AudioSource>().PlayOneShot(flashlightFlickerSound);
		flashlight.SetActive(true);
		redLight.enabled = true;
		yield return new WaitForSeconds(0.06f);
		flashlight.SetActive(false);
		redLight.enabled = false;
		yield return new WaitForSeconds(0.06f);
		flashlight.SetActive(true);
		redLight.enabled = true;
		GetComponent<AudioSource>().PlayOneShot(flashlightFlickerSound);
		yield return new WaitForSeconds(0.06f);
		flashlight.SetActive(false);
		redLight.enabled = false;
		yield return new WaitForSeconds(0.07f);
		GetComponent<AudioSource>().PlayOneShot(flashlightFlickerSound);
		flashlight.SetActive(true);
		redLight.enabled = true ;
		yield return new WaitForSeconds(0.12f);
		
		// Control comes back about 2.9 s after the freeze, while sullivan1 stays visible.
		Camera.main.GetComponent<CameraBob1>().enabled = true;
		player.GetComponent<LindaControls1>().canControl = true;
		SetMember(player.GetComponent("MouseLook"), "canControl", true);
		SetMember(Camera.main.GetComponent("MouseLook"), "canControl", true);
		player.GetComponent<AudioSource>().mute = false;
		
		
	
		canPickupFuses = true;
		
		yield return new WaitForSeconds(1.40f);
		
		
		
		horrorSlam.Play();
		
		yield return new WaitForSeconds(0.2217f);

		SetMember(flashlight.GetComponent("XInputTestCS"), "leftMotor", 0.12f);
		shakeAmount = 0.08f;
		shakeTime = true;
		
		// The chase body sullivan2 replaces sullivan1 about 1.6 s after control returns, together
		// with the slam and the new shake.
		sullivan1.SetActive(false);
		sullivan2.SetActive(true);
		
		player.GetComponent<ScoreCalculator>().beingChased = true;

		chaseMusic.Play();
		
		
		screeching.Play();
		chaseVoices.Play();
		
		
		earthquakeLoop.Play();
		
		earthquakeDust.Play();
		
		
		recordStatic.Stop();

		// Convert.ChangeType turns the int 8 and 0 into each member's own type, such as float.
		SetMember(Camera.main.GetComponent("MotionBlur"), "blurAmount", 0.7f);
		SetMember(Camera.main.GetComponent("NoiseAndGrain"), "generalIntensity", 8);
		SetMember(Camera.main.GetComponent("ColorCorrectionCurves"), "saturation", 0);
		flashlight.GetComponent<Light>().range = 40;
		((Behaviour)bloodCamera.GetComponent("MotionBlur")).enabled = true;

		// Each camera gets the other's mask from here on.
		bloodCamera.GetComponent<Camera>().cullingMask = GUIVisibleMask;
		bloodCamera.GetComponent<Camera>().enabled = true;
		Camera.main.cullingMask = GUIInvisibleMask;
		
		player.GetComponent<PauseMenuEXTENDED>().canPause = true;
		
		yield return new WaitForSeconds(0.70f);
		
		// The kill zone is armed 0.70 s after the chase starts.
		sullivan2KillZone.GetComponent<SullivanGameOver>().canKill = true;
		
	}
	
	public IEnumerator Delay() {
		  // If startedChase is already true when this wait ends, the chase is not started again.
		  yield return new WaitForSeconds(38.476f);
		  if (startedChase == false) {
		  	startedChase = true;
		  	StartCoroutine(StartChase());
		  }
	}
	
	/// <summary>
	/// Compares squared distances, which sort the same as true distances but need no square root. A
	/// tie keeps the first point in the array, and an empty array returns null.
	/// </summary>
	public Transform GetNearestTaggedObject() {
		float nearest = Mathf.Infinity;
    	Transform nearestObject = null;
    	
    	foreach (GameObject distanceOfPoint in allRoomPoints) {
    		float distance = (distanceOfPoint.transform.position - player.transform.position).sqrMagnitude;
    		if (distance < nearest) {
    			nearestObject = distanceOfPoint.transform;
    			nearest = distance;
    		}
    	}
    	return nearestObject;
	}

	/// <summary>
	/// Each call adds one fuse. The sixth call plays collectedAllSound, enables the finish object
	/// and blinks the counter three times over 0.48 s, leaving it visible.
	/// </summary>
	public IEnumerator CollectFuse() {
		if (doneCollecting == false) {
			fusesCollected += 1;
			fusesText.text = fusesCollected + "/6";
			if (fusesCollected == 6) {
				doneCollecting = true;
				GetComponent<AudioSource>().PlayOneShot(collectedAllSound);
				fuseBoxFinishObject.SetActive(true);
				yield return new WaitForSeconds(0.08f);
				fusesText.enabled = false;
				yield return new WaitForSeconds(0.08f);
				fusesText.enabled = true;
				yield return new WaitForSeconds(0.08f);
				fusesText.enabled = false;
				yield return new WaitForSeconds(0.08f);
				fusesText.enabled = true;
				yield return new WaitForSeconds(0.08f);
				fusesText.enabled = false;
				yield return new WaitForSeconds(0.08f);
				fusesText.enabled = true;
			}
			else {
				GetComponent<AudioSource>().PlayOneShot(collectedOneSound);
			}	
		}
	}

	/// <summary>
	/// Tries a public instance field first, then a public property. If neither exists, nothing
	/// happens, and the value is converted to the member's type before it is written.
	/// </summary>
	private static void SetMember(Component target, string memberName, object value) {
		Type targetType = target.GetType();
		FieldInfo field = targetType.GetField(memberName, BindingFlags.Public | BindingFlags.Instance);
		if (field != null) {
			field.SetValue(target, Convert.ChangeType(value, field.FieldType));
			return;
		}
		PropertyInfo property = targetType.GetProperty(memberName, BindingFlags.Public | BindingFlags.Instance);
		if (property != null) {
			property.SetValue(target, Convert.ChangeType(value, property.PropertyType), null);
		}
	}
}

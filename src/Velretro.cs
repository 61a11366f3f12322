/*
 * Drives scripted horror events and camera motion. CabinetOpenTrigger times how long the player
 * stays in its trigger; after triggerTime it plays cabinet_open and activates bloodTrigger.
 * BloodFountainTrigger waits out that clip's length from its own Start, then fires its sound and
 * particles once when the player is inside. CameraBob1 moves its transform vertically from the
 * player's Footsteps1 state, CarnageFanTrigger plays a one-off blood, scream and rumble effect,
 * and CarrieAI_2 steers a NavMeshAgent and swaps animations by distance.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class BloodFountainTrigger : MonoBehaviour {
	public ParticleSystem fountain;
	public AudioSource spraySound;
	public GameObject cabinetDoor;
	private bool canTrigger = false;
	private bool enter = false;
	private bool done = false;

	public virtual void Start () {
		// StartDelay counts from this component's Start, so the fountain can only fire once the
		// cabinet_open clip length has passed since then.
		StartCoroutine(StartDelay());
	}
	
	public virtual void Update () {
		// Fires once, because done stays true; the player must still be inside the trigger once
		// canTrigger is set.
		if (((canTrigger && enter) && (!done))) {
			canTrigger = false;
			spraySound.Play();
			fountain.Play();
			done = true;
		}
	}
	
	public virtual void OnTriggerEnter ( Collider other  ) {
		if (other.CompareTag("Player")) {
			enter = true;
		}
	}
	
	public virtual void OnTriggerExit ( Collider other  ) {
		if (other.CompareTag("Player")) {
			enter = false;
		}
	}
	
	public virtual IEnumerator StartDelay () {
		yield return new WaitForSeconds (((Animation)(cabinetDoor.GetComponent(typeof(Animation))))["cabinet_open"].length);
		canTrigger = true;
	}
	
}

[System.Serializable]
public class CabinetOpenTrigger : MonoBehaviour {
	public GameObject cabinetDoor;
	public float timer = 0.0f;
	public float triggerTime = 0.0f;
	public GameObject bloodTrigger;
	private bool enter = false;
	private bool done = false;

	public virtual void Start () {
	}
	
	public virtual void Update () {
		// timer grows only while the player stays inside, and leaving resets it to 0. With
		// triggerTime 2, for example, the player must stay 2 s in a single visit.
		if (((enter && (!(timer>=triggerTime))) && (!done))) {
			timer = timer + Time.deltaTime;
		}
		// Runs in the same frame as the increment, so the cabinet opens on the frame timer reaches
		// triggerTime; with triggerTime 0 it opens on the first frame inside.
		if (((enter && (!(timer<triggerTime))) && (!done))) {
			enter = false;
			((Animation)(cabinetDoor.GetComponent(typeof(Animation)))).Play("cabinet_open");
			bloodTrigger.SetActive(true);
			done = true;
		}
	}
	
	public virtual void OnTriggerEnter ( Collider other  ) {
		if (other.CompareTag("Player")) {
			enter = true;
		}
	}
	
	public virtual void OnTriggerExit ( Collider other  ) {
		if (other.CompareTag("Player")) {
			enter = false;
			timer = 0;
		}
	}
	
}

[System.Serializable]
public class CameraBob1 : MonoBehaviour {
	private bool inScope = false;
	private float timer = 0.0f;
	public float bobbingSpeed = 0.02f;
	public float bobbingAmount = 0.2f;
	public float bobbingAmountLight = 0.2f;
	public float midpoint = 1.0f;
	public float midpoint2 = 0;
	public GameObject player;
	public bool soundPlaying = false;
	public bool canDecrease = true;
	/// <summary>
	/// Step counter that, multiplied by bobbingAmount, gives the height above midpoint.
	/// </summary>
	public float waveslice = 0.0f;
	public Transform flashLight;
	public bool scriptEnabled = false;

	public virtual void Update () {
		if (scriptEnabled) {
			Vector3 pos = transform.localPosition;
			Quaternion rot = (flashLight as Component).transform.localRotation;
			// Each frame that footsteps play, this picks an amplitude and starts a coroutine that
			// holds soundPlaying: idle 0.01 for 0.24 s, running 0.004 for 0.1 s, walking 0.001 for
			// 0.24 s.
			if (((((Footsteps1)(player.GetComponent(typeof(Footsteps1)))).playingSound) && (((Footsteps1)(player.GetComponent(typeof(Footsteps1)))).running==false)) 
			&& (((Footsteps1)(player.GetComponent(typeof(Footsteps1)))).walking==false)) {
				bobbingAmount = 0.01f;
				StartCoroutine(Sound());
			}
			if ((((Footsteps1)(player.GetComponent(typeof(Footsteps1)))).playingSound) && (((Footsteps1)(player.GetComponent(typeof(Footsteps1)))).running)) {
				bobbingAmount = 0.004f;
				StartCoroutine(Sound2());
			}
			if (((((Footsteps1)(player.GetComponent(typeof(Footsteps1)))).playingSound) && (((Footsteps1)(player.GetComponent(typeof(Footsteps1)))).running==false)) 
			&& (((Footsteps1)(player.GetComponent(typeof(Footsteps1)))).walking)) {
				bobbingAmount = 0.001f;
				StartCoroutine(Sound());
			}
			// waveslice rises by 1 on each frame that soundPlaying is true. It falls by 1, or by 2
			// when also idle, while canDecrease holds. canDecrease switches off once waveslice is
			// 0 or below, so it can settle at -1.
			if ((((((Footsteps1)(player.GetComponent(typeof(Footsteps1)))).running==false) && (((Footsteps1)(player.GetComponent(typeof(Footsteps1)))).walking==false)) && canDecrease)) {
				waveslice = waveslice - 1;
			}
			if (soundPlaying) {
				waveslice = waveslice + 1;
			}
			if ((((soundPlaying==false) && canDecrease))) {
				waveslice = waveslice - 1;
			}
			if (!(waveslice>0)) {
				canDecrease = false;
			}
			else {
				canDecrease = true;
			}
			// With waveslice 10, bobbingAmount 0.01 and midpoint 1, the local y becomes 1.1.
			pos.y = midpoint + waveslice * bobbingAmount;
			transform.localPosition = pos;
		}
	}
	
	public virtual IEnumerator Sound () {
		soundPlaying = true;
		yield return new WaitForSeconds (0.24f);
		soundPlaying = false;
	}
	
	public virtual IEnumerator Sound2 () {
		soundPlaying = true;
		yield return new WaitForSeconds (0.1f);
		soundPlaying = false;
	}
	
}

[System.Serializable]
public class CarnageFanTrigger : MonoBehaviour {
	public ParticleSystem blood;
	public AudioSource screaming;
	public GameObject finalSceneObj;
	public GameObject mainCam;
	public GameObject bloodCamera;
	public GameObject flashlight;
	public bool going = false;
	private bool done = false;

	public virtual void Start () {
	}
	
	public virtual void Update () {
	}
	
	/// <summary>
	/// As a coroutine, this handler runs across frames. The XInputTestCS rightMotor is set by name
	/// to 0.24 for 2.3 s, then zeroed, and flicker is restored; done makes the effect one-shot.
	/// </summary>
	public virtual IEnumerator OnTriggerEnter ( Collider other  ) {
		if ((other.CompareTag("Player") && (!done))) {
			done = true;
			screaming.Play();
			blood.Play();
			((ActivateFlickerEXTENDED)(flashlight.GetComponent(typeof(ActivateFlickerEXTENDED)))).enabled = false;
			Boo.Lang.Runtime.RuntimeServices.SetProperty(flashlight.GetComponent("XInputTestCS"), "rightMotor", 0.24f);
			yield return new WaitForSeconds (2.3f);
			Boo.Lang.Runtime.RuntimeServices.SetProperty(flashlight.GetComponent("XInputTestCS"), "rightMotor", 0);
			((ActivateFlickerEXTENDED)(flashlight.GetComponent(typeof(ActivateFlickerEXTENDED)))).enabled = true;
			yield return new WaitForSeconds (2f);
		}
	}
	
}

[System.Serializable]
public class CarrieAI_2 : MonoBehaviour {
	public Transform target;
	public GameObject carrie;
	public float attackRange = 1.4f;
	public float minVelocity = 0.4f;
	public GameObject spotLight;
	public bool hasChanged = false;
	public Transform movingTarget;
	public System.Object vel;
	public float distance = 0;
	private Component flashLight;

	public virtual void Update () {
		((NavMeshAgent)(GetComponent(typeof(NavMeshAgent)))).destination = target.position;
		distance = Vector3.Distance(target.position, transform.position);
		vel = ((Rigidbody)(GetComponent(typeof(Rigidbody)))).velocity.magnitude;
		flashLight = (Light)(spotLight.GetComponent(typeof(Light)));
		// The two range checks are complementary, so exactly one runs each frame. Outside
		// attackRange, walk is on layer 3 above attack2; at or inside it the layers swap and
		// attack2 cross-fades in. With range 1.4, a distance of 1.5 walks and 1.4 attacks.
		if (!(distance<=attackRange)) {
			((Animation)(carrie.GetComponent(typeof(Animation))))["attack2"].layer = 2;
			((Animation)(carrie.GetComponent(typeof(Animation))))["walk"].layer = 3;
			((Animation)(carrie.GetComponent(typeof(Animation)))).Stop("attack2");
			((Animation)(carrie.GetComponent(typeof(Animation)))).CrossFade("walk");
		}
		if (!(distance>attackRange)) {
			((Animation)(carrie.GetComponent(typeof(Animation))))["walk"].layer = 2;
			((Animation)(carrie.GetComponent(typeof(Animation))))["attack2"].layer = 3;
			((Animation)(carrie.GetComponent(typeof(Animation)))).Stop("walk");
			((Animation)(carrie.GetComponent(typeof(Animation)))).CrossFade("attack2");
		}
	}
	
}

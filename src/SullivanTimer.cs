/*
 * Runs a chasing enemy's timed chase and then its vanishing. While runTimer is set, Update
 * advances activeTimer and chargeTimer. Each time chargeTimer reaches chargeInterval, Update
 * starts the Charge coroutine, and the player's ScoreCalculator distance (threshold 4) picks the
 * NavMeshAgent's walking or charging speed. Outside the final scene, reaching timeActive ends the
 * chase once: it resets the shared state, unlocks the key card after the first chase, and runs
 * Disappear, which finally deactivates the GameObject. In the final scene, speed instead steps up
 * with elapsed time and the timer never ends the chase.
 */
using UnityEngine;
using System.Collections;

public class SullivanTimer : MonoBehaviour
{
	public GameObject beingChasedControllerObj;
	/// <summary>
	/// Seconds of chase elapsed while runTimer is set. It is reset to 0 when the chase ends, and in
	/// the final scene it also selects the speed stage.
	/// </summary>
	public float activeTimer;
	public float timeActive = 400;
	public float maxTime = 90;
	public Light flashlight;
	
	public float regNormSpeed = 2.6f;
	public float maxNormSpeed = 4.8f;
	
	public float regChargeSpeed = 6.2f;
	public float maxChargeSpeed = 8.3f;
	/// <summary>
	/// Counts up to chargeInterval and then holds there until Charge resets it to 0 at the end of a
	/// charge.
	/// </summary>
	public float chargeTimer;
	public float chargeInterval;
	public GameObject player;
	public bool runTimer;
	public Transform distantPoint;
	public GameObject killZone;
	
	/// <summary>
	/// Stays true until the first non-final chase ends, and it selects a 2.4 s or 3 s charge in
	/// Charge.
	/// </summary>
	public bool firstChase = true;
	
	public Transform keyCard;
	public Transform keyCardPos;
	bool changedNotes;
	
	public bool canCharge = true;
	
	public bool isFinalScene;
	

	public GameObject cardReaderUsable;
	public GameObject cardReaderUnusable;
	
	public GameObject afterChaseAmbience;
	
	public GameObject coffin;
	
	public GameObject chaseMusicFadeObj;
	
	public GUITexture staticHUD;
	
	public AudioClip chargeSound;
	
	public GameObject fog;
	
	public bool activateObjectAfter;
	
	public GameObject objectToActivate;
	
	public bool secondChase;
	
	void Start()
	{

		// Cached once so Disappear can hide every skinned mesh under this object.
		renderers = GetComponentsInChildren(typeof(SkinnedMeshRenderer));
	}

	void Update()
	{
		if (gameObject.activeInHierarchy)	
		{
			if (Camera.main != null) 
			{
				// Keeps the camera's GlobalFog on for as long as the chase is still running,
				// because Disappear turns it off.
				if (((Behaviour)Camera.main.GetComponent("GlobalFog")).enabled == false && (activeTimer < timeActive)) 
				{
					((Behaviour)Camera.main.GetComponent("GlobalFog")).enabled = true;
				}
			}
		
			if (runTimer && (chargeTimer < chargeInterval))
			{
				chargeTimer+= 1 * Time.deltaTime;
			}
		
			// startedCharge stays true through the whole Charge coroutine, so later frames cannot
			// start a second one. canCharge can block charges entirely.
			if (runTimer && 
			    (chargeTimer >= chargeInterval) &&
			    !startedCharge &&
			    canCharge)	
			{
				startedCharge = true;
				StartCoroutine(Charge());
			}

			// Walking pace by distance: at 4 or more, speed is 3.6 (angular 80, acceleration 10);
			// below 4, speed is regNormSpeed (angular 60, acceleration 5). This is skipped during
			// any charge, including its 3.3 s warning, so Charge's settings survive, and in the
			// final scene, where time rules instead.
			if (player.GetComponent<ScoreCalculator>().distance >= 4 &&
			    GetComponent<NavMeshAgent>().speed != 3.6f &&
			    !startedCharge &&
			    !isFinalScene)
			{
				GetComponent<NavMeshAgent>().speed = 3.6f;
				GetComponent<NavMeshAgent>().angularSpeed = 80;
				GetComponent<NavMeshAgent>().acceleration = 10;
			}
			
			if (player.GetComponent<ScoreCalculator>().distance < 4 &&
					GetComponent<NavMeshAgent>().speed != regNormSpeed &&
					!startedCharge &&
					!isFinalScene)
			{
				GetComponent<NavMeshAgent>().speed = regNormSpeed;
				GetComponent<NavMeshAgent>().angularSpeed = 60;
				GetComponent<NavMeshAgent>().acceleration = 5;
			}
			
			
			
			// From the speed-up on, after the charge sound's warning, a far player gets
			// maxChargeSpeed (8.3) and a near one regChargeSpeed (6.2). This overrides the speed
			// Charge() sets on the next frame.
			if (charging &&
			    player.GetComponent<ScoreCalculator>().distance >= 4 &&
			    GetComponent<NavMeshAgent>().speed != maxChargeSpeed)
			{
				GetComponent<NavMeshAgent>().speed = maxChargeSpeed;
			}
			
			if (charging &&
					player.GetComponent<ScoreCalculator>().distance < 4 &&
					GetComponent<NavMeshAgent>().speed != regChargeSpeed)
			{
				GetComponent<NavMeshAgent>().speed = regChargeSpeed;
			}
			
			// Runs on the first active frame of each chase: it notifies the controller with 0 and
			// arms the kill zone. It is cleared again at chase end, so a reactivated object
			// repeats it.
			if (changedNotes == false)
			{
				changedNotes = true;
				beingChasedControllerObj.GetComponent<BeingChasedController>().NotifyObjects(0);
				killZone.GetComponent<SullivanGameOver>().enabled = true;

			}
			
			if (runTimer)
			{
				activeTimer+= 1 * Time.deltaTime;
			}
		}
		
		// Final-scene stages: from 5 to 10 s the speed is 3.6 (walk animation 3.36), from 10 to 20
		// s it is 4, and above 20 s it is 4.4. For example, activeTimer 12 gives speed 4 and
		// animation 3.38. Below 5 s nothing is changed.
		if (isFinalScene == true && runTimer == true)
		{
			if (activeTimer > 5 && activeTimer <= 10 && GetComponent<NavMeshAgent>().speed != 3.6f)
			{
				GetComponent<NavMeshAgent>().speed = 3.6f;
				GetComponent<Animation>()["sullivan_walk_2"].speed = 3.36f;
			}
			
			
			if (activeTimer > 10 && activeTimer <= 20 && GetComponent<NavMeshAgent>().speed != 4)
			{
				GetComponent<NavMeshAgent>().speed = 4;
				
				GetComponent<Animation>()["sullivan_walk_2"].speed = 3.38f;
			}
			
			
			if (activeTimer > 20 && GetComponent<NavMeshAgent>().speed != 4.4f)
			{
				GetComponent<NavMeshAgent>().speed = 4.4f;
				
				GetComponent<Animation>()["sullivan_walk_2"].speed = 3.44f;
			}				
			
		}
		
		// Clearing runTimer in this block means it fires only once per chase. It then disarms the
		// kill, clears beingChased, stops the agent and notifies the controller with 1.
		if (gameObject.activeInHierarchy &&
			(activeTimer >= timeActive) && 
			(runTimer) && 
			!isFinalScene) 
		{
			runTimer = false;
			killZone.GetComponent<SullivanGameOver>().canKill = false;
			player.GetComponent<ScoreCalculator>().beingChased = false;
			activeTimer = 0;
			GetComponent<NavMeshAgent>().speed = 0;
			beingChasedControllerObj.GetComponent<BeingChasedController>().NotifyObjects(1);
			
			changedNotes = false;
			

			// After the first chase, the key card appears at keyCardPos, the card reader swaps to
			// its usable object, and the player's prompt coroutine starts.
			if (firstChase)
			{
				firstChase = false;
				keyCard.position = keyCardPos.position;
				keyCard.gameObject.SetActive(true);
				
				cardReaderUnusable.SetActive(false);
			
				cardReaderUsable.SetActive(true);
				
				player.GetComponent<SullivanFirstChaseEnd>().StartCoroutine("ShowPrompt");
			}
			
			
			StartCoroutine(Disappear());


		}
		
	}
	
	
	IEnumerator Disappear()
	{
		// The chase is over: Update stays off while he vanishes, or it would bring back his fog
		// and his pace.
		enabled = false;
		
		chaseMusicFadeObj.GetComponent<FadeOutChaseMusic>().FadeOut();
		
		// secondChase picks the ambience: a fade-in, or an immediate play with the pulse
		// animation.
		if (!secondChase)
		{
			StartCoroutine(afterChaseAmbience.GetComponent<FadeMusic>().FadeIn());
		}
		
		else
		{
			afterChaseAmbience.GetComponent<AudioSource>().Play();
			afterChaseAmbience.GetComponent<Animation>().Play("turn_up_pulse");
		}

		
		staticHUD.enabled = true;
		Camera.main.GetComponent<ImageSequence>().enabled = true;
		
		yield return new WaitForSeconds(0.02f);
		
		GetComponent<AudioSource>().volume = 0;
		// He is silenced and moved to distantPoint while the static is on screen.
		transform.position = distantPoint.position;
		
		if (secondChase) 
		{
			coffin.SetActive(false);
		}
		
		yield return new WaitForSeconds(0.02f);
		
		Camera.main.GetComponent<ImageSequence>().enabled = false;
		staticHUD.enabled = false;
		
		yield return new WaitForSeconds(0.04f);
		
		flashlight.GetComponent<XInputTestCS>().rightMotor = 0;
		
		staticHUD.enabled = true;
		Camera.main.GetComponent<ImageSequence>().enabled = true;
		

		
		yield return new WaitForSeconds(0.02f);
		// Camera effects go back to no grain, saturation 1 and no motion blur, with fog off.
		Camera.main.GetComponent<NoiseAndGrain>().generalIntensity = 0;
		Camera.main.GetComponent<ColorCorrectionCurves>().saturation = 1;
		Camera.main.GetComponent<MotionBlur>().blurAmount = 0;
		Camera.main.GetComponent<GlobalFog>().enabled = false;
		
		foreach (SkinnedMeshRenderer e in renderers) 
		{
			e.enabled = false;
		}
		
		fog.SetActive(false);
		
		yield return new WaitForSeconds(0.02f);
		Camera.main.GetComponent<ImageSequence>().enabled = false;
		staticHUD.enabled = false;
		
		if (activateObjectAfter)
		{
			objectToActivate.SetActive(true);
		}
			
		yield return new WaitForSeconds(1.2f);
		if (firstChase) keyCard.GetComponent<Rigidbody>().isKinematic = true;
		// The component is re-enabled before the object is deactivated, so Update runs again the
		// next time the object is activated.
		enabled = true;
		gameObject.SetActive(false);
		

	}
	
	bool startedCharge;
	/// <summary>
	/// Set only during the fast phase of Charge, after the 3.3 s warning.
	/// </summary>
	bool charging;
	
	Component[] renderers;
	
	
	/// <summary>
	/// Timeline of a charge: charge sound, a 3.3 s wait, then high turning (angular 380,
	/// acceleration 17) for 2.4 s on the first chase or 3 s after it. A charge therefore lasts 5.7
	/// s or 6.3 s in total. The walking settings then return and the flags clear, so the next
	/// countdown can begin.
	/// </summary>
	IEnumerator Charge()
	{
		GetComponent<AudioSource>().PlayOneShot(chargeSound);
		yield return new WaitForSeconds(3.3f);
		GetComponent<Animation>().CrossFade("sullivan_charge");
		GetComponent<NavMeshAgent>().speed = regChargeSpeed;	
		GetComponent<NavMeshAgent>().angularSpeed = 380;
		GetComponent<NavMeshAgent>().acceleration = 17;
		charging = true;
		
		if (firstChase)
		{
			yield return new WaitForSeconds(2.4f);
		}
		
		else
		{
			yield return new WaitForSeconds(3);
		}
		
		// On the next frame, Update's distance rule may raise this to 3.6 if the player is 4 or
		// more away.
		GetComponent<NavMeshAgent>().speed = regNormSpeed;
		GetComponent<NavMeshAgent>().angularSpeed = 60;
		GetComponent<NavMeshAgent>().acceleration = 5;
		GetComponent<Animation>().CrossFade("sullivan_drift");
		chargeTimer = 0;
		startedCharge = false;
		charging = false;
	}
	

}

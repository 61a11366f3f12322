/*
 * Plays a one-time scripted scare through the StartScene coroutine. It vibrates and flickers the
 * flashlight, takes control away from linda, and sets flags that make Update ease her toward
 * newPos and fade the nervous bass. It then flashes gavin, restores the camera, opens the note
 * HUD, marks the padlocks' key, and destroys this component and BarrierEXTENDED so the scene
 * cannot run again.
 */
using UnityEngine;
using System.Collections;

public class TableScene : MonoBehaviour {
	
	public AudioClip horrorSoundSuspense;
	
	public AudioClip horrorSoundSting;
	
	public AudioSource gavinLaugh;
	
	bool lookUnderTime;
	
	bool canPlayLookUnder = true;
	
	public GameObject noteObject;
	
	public GameObject padlocksObject;
	
	public Transform linda;
	
	public Transform newPos;
	
	public float damping = 2;
	
	public GameObject gavin;
	
	public bool testTime;
	
	public AudioSource nervousBass;
	
	public GameObject flashlight;
	
	public float nervousBassFadeSpeed = 1f;
	
	public AudioSource paperSound;
	
	public AudioSource ambience;
		
	void Start () {
	
	}
	
	bool turnDownNervousBass;
	float fadeTime;
	
	void Update () {

		if (lookUnderTime == true)
		{
			if (canPlayLookUnder == true) 
			{
				Camera.main.GetComponent<Animation>().CrossFade("look_under", 2);
			}
			
			// Lerping by deltaTime*damping moves her a fraction of the remaining gap each frame,
			// so she slows as she nears newPos.
			linda.position = Vector3.Lerp(linda.position, newPos.position, Time.deltaTime*damping);
			linda.eulerAngles = Vector3.Lerp(linda.eulerAngles, newPos.eulerAngles, Time.deltaTime*damping);
		}
		
		if (testTime == true)
		{
		}
		
		
		if (turnDownNervousBass == true)
		{
			// Lerp clamps fadeTime at 1, so the volume falls from 0.26 to 0 over
			// 1/nervousBassFadeSpeed seconds. At speed 1, StartScene stops the bass 0.88 s in,
			// when the volume is about 0.03.
			fadeTime+= Time.deltaTime * nervousBassFadeSpeed;
			nervousBass.volume = Mathf.Lerp(0.26f, 0f, fadeTime);
			
		}
		
		if (Input.GetKeyDown("k")) 
		{
		}
	
	}
	
	public IEnumerator StartScene()
	{
		flashlight.GetComponent<Animation>().Play("vibrate_table_scene");
		
		StartCoroutine(FlashlightDelay());
		
		linda.GetComponent<LindaControls1>().enabled = false;
		
		Camera.main.GetComponent<Animation>().CrossFade("idlefiller");
		
		lookUnderTime = true;
		
		GetComponent<AudioSource>().PlayOneShot(horrorSoundSuspense);
		
		yield return new WaitForSeconds(2.4f);
		
		// Falls back to the clip's own wrap mode in place of any loop set elsewhere.
		Camera.main.GetComponent<Animation>()["look_under"].wrapMode = WrapMode.Default;
		
		lookUnderTime = false;
		canPlayLookUnder = false;
		turnDownNervousBass = true;
		

		
		GetComponent<AudioSource>().PlayOneShot(horrorSoundSting);
		
		StartCoroutine(VibrateDelay());
		
		yield return new WaitForSeconds(0.6f);
		

		// Gavin blinks off, on and off at 0.04 s gaps, and stays hidden afterwards.
		gavin.SetActive(false);
		yield return new WaitForSeconds(0.04f);
		gavin.SetActive(true);	
		yield return new WaitForSeconds(0.04f);	
		gavin.SetActive(false);
		
		yield return new WaitForSeconds(0.2f);
		
		turnDownNervousBass = false;
		nervousBass.Stop();
		
		flashlight.GetComponent<ActivateFlickerEXTENDED>().flicker = false;
		
		Camera.main.GetComponent<Animation>().Play("see_ghost_out");
		
		yield return new WaitForSeconds(1f);
		
		Camera.main.GetComponent<Animation>().Stop("look_under");
		
		yield return new WaitForSeconds(2f);
		
		noteObject.GetComponent<Note1EXTENDED>().EnableHUD();
		noteObject.GetComponent<Note1EXTENDED>().collided = true;
		
		padlocksObject.GetComponent<HaspsPrompt>().hasKey2 = true;
		
		GetComponent<AudioSource>().volume = 0.6f;
		paperSound.Play();
		
		Destroy(GetComponent<BarrierEXTENDED>());
		// Destroying this component ends the coroutine and makes the scene impossible to replay.
		Destroy(this);
	}
	
	IEnumerator FlashlightDelay() 
	{
		yield return new WaitForSeconds(0.3f);
		flashlight.GetComponent<ActivateFlickerEXTENDED>().flicker = true;
	}

	void Test()
	{
		
	}
	
	/// <summary>
	/// Waits 0.6 s after the sting, the same delay as gavin's first vanishing, so the vibration and
	/// rumble stop as he disappears.
	/// </summary>
	IEnumerator VibrateDelay() 
	{
		yield return new WaitForSeconds(0.6f);
		
		flashlight.GetComponent<Animation>().Stop("vibrate_table_scene");
		flashlight.GetComponent<XInputTestCS>().rightMotor = 0f;
	}
}

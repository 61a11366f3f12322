using System;
using System.Reflection;
using UnityEngine;
using System.Collections;

/* Currently used in cutscenes
 * 
 * attach to the collider trigger for the ending
 * 
 * This script triggers the final ending scene (disabling of movement, triggering the sad ending cutcene, etc)
 * */

[Serializable]
public class EndMeeting : MonoBehaviour {

	public GameObject player ;
	public GameObject myrtleHolder ;
	public GameObject myrtleBody ;
	public GameObject sullivan ;
	public GameObject sullivanIdle ;
	public GameObject sullivanKillZone ;
	public Transform sullivanNewPos ;
	public GameObject rotateObject ;
	public GUITexture blackOutTexture ;
	public AudioSource chaseMusic ;
	public AudioSource screechingLoop ;
	public AudioSource earthquakeLoop ;
	
	public AudioSource meetAudio ;
	
	public AudioSource[] aSourcesToMute ;
	
	public bool faintTime ;
	public bool testPos ;
	public GameObject finalSceneObj ;
	
	public GameObject scoreKeeper ;
	
	public Light flashlight ;
	
	private bool done ;
	
	public EndMeeting () {
		
	}
	
	// Use this for initialization
	public virtual void Start () {
	
	}
	
	// Update is called once per frame
	public virtual void Update () {
	
		if( faintTime ) {
			Camera.main.GetComponent<Animation>().CrossFade("faint", 0.6f);
		}
		if( testPos ) {
			sullivanIdle.transform.position = sullivanNewPos.position ;
			sullivanIdle.transform.rotation = sullivanNewPos.rotation ;
		}
	
	}
	
	public virtual void OnTriggerEnter ( Collider other  ) {
		// done stops a second entry from restarting the sequence.
		if( other.CompareTag("Player") && !done ) {
			done = true;
			player.GetComponent<PauseMenuEXTENDED>().canPause = false;
			sullivanKillZone.GetComponent<SullivanGameOver>().canKill = false;
			sullivan.GetComponent<NavMeshAgent>().speed = 0 ;
			StartCoroutine_Auto(Delay());
		}		
	}
	
	public virtual IEnumerator Delay () {
		
		foreach ( AudioSource A in aSourcesToMute ) {
			A.mute = true ;
		}
		
		chaseMusic.GetComponent<Animation>().Play("chase_music_out");
		screechingLoop.GetComponent<Animation>().Play("screeching_out");
		
		AudioSource[] sullivanASources = null;
		sullivanASources = sullivan.GetComponents<AudioSource>();
		
		foreach ( AudioSource s in sullivanASources ) {
			s.mute = true ;
		}
		
		earthquakeLoop.GetComponent<Animation>().Play("earthquake_down");
		
		flashlight.range = 38 ;
		flashlight.GetComponent<ActivateFlickerEXTENDED>().flicker = true;
		
		SetMember(Camera.main.GetComponent("MotionBlur"), "blurAmount", 0.82f);
		
		myrtleBody.GetComponent<Animation>().Play("jillison_walk");
		myrtleHolder.GetComponent<Animation>().Play("move_to_meet");
		
		finalSceneObj.GetComponent<FinalScene>().shakeTime = false ;
		
		yield return new WaitForSeconds(0.1f);
		
		Camera.main.GetComponent<SeeMyrtleEXTENDED>().finalChase = true ;
		
		Camera.main.GetComponent<MouseLook>().canControl = false ;
		Camera.main.GetComponent<MouseLook>().enabled = false ;
		Camera.main.GetComponent<CameraBob1>().enabled = false ;
		
		player.GetComponent<LindaControls1>().canControl = false;
		player.GetComponent<MouseLook>().canControl = false;
		player.GetComponent<MouseLook>().enabled = false ;
		player.GetComponent<AudioSource>().mute = true ;
		
		player.GetComponent<ScoreCalculator>().beingChased = false ;
		
		scoreKeeper.GetComponent<ScoreHUD>().rawScore = Camera.main.GetComponent<SeeMyrtleEXTENDED>().closeFloat ;
		
		meetAudio.Play();
		
		StartCoroutine_Auto(Delay2());
		
		StartCoroutine_Auto(Delay3());
		
		StartCoroutine_Auto(VibrationDelay());
		
		rotateObject.GetComponent<EnableFlicker>().rotateTime = true ;
		
		// Waiting the clip length minus 0.04 s starts the idle crossfade just before the walk
		// ends.
		yield return new WaitForSeconds(myrtleHolder.GetComponent<Animation>()["move_to_meet"].length - 0.04f);
		
		myrtleBody.GetComponent<Animation>().CrossFade("idle");
		
		testPos = true ;
		
		sullivan.SetActive(false);
		sullivanIdle.SetActive(true);
		
		yield return new WaitForSeconds(0.6f);
		
		// Swapping rotateTime for rotateTime8 with damping 3 turns the player toward newPlayerRot2
		// for the 1.4 s before the faint.
		rotateObject.GetComponent<EnableFlicker>().rotateTime = false ;
		rotateObject.GetComponent<EnableFlicker>().damping = 3 ;
		rotateObject.GetComponent<EnableFlicker>().rotateTime8 = true ;
		
		player.GetComponent<LindaControls1>().enabled = false ;
		Camera.main.GetComponent<Animation>().enabled = true ;
		Camera.main.GetComponent<Animation>().CrossFade("idle_2");
		
		yield return new WaitForSeconds(1.4f);
		
		rotateObject.GetComponent<EnableFlicker>().rotateTime8 = false ;
		
		faintTime = true ;
		
		blackOutTexture.GetComponent<Animation>().CrossFade("pass_out");
		
	}
	
	public virtual IEnumerator Delay2 () {
		
		// The two waits total 47 s, about 47.1 s after the trigger since Delay2 starts after
		// Delay's first wait.
		yield return new WaitForSeconds(30);
		
		yield return new WaitForSeconds(17);
		
		Application.LoadLevel("outside");
		
	}
	
	public virtual IEnumerator Delay3 () {
		
		yield return new WaitForSeconds(6.447f);
		
		SetMember(flashlight.GetComponent("XInputTestCS"), "leftMotor", 0f);
		
	}
	
	public virtual IEnumerator VibrationDelay () {
		
		// Rumble runs from 36.6 s to 41.4 s at 0.18; Delay3 already zeroed the same member at
		// 6.447 s.
		yield return new WaitForSeconds(36.6f);
		
		SetMember(flashlight.GetComponent("XInputTestCS"), "leftMotor", 0.18f);
		
		yield return new WaitForSeconds(4.8f);
		
		SetMember(flashlight.GetComponent("XInputTestCS"), "leftMotor", 0f);
		
	}
	
	public virtual void Main () {
		
		myrtleHolder.GetComponent<Animation>()["move_to_meet"].speed = 0.8f ;
		myrtleBody.GetComponent<Animation>()["jillison_walk"].speed = 2 ;
		
	}
	
	/// <summary>
	/// Writes a public property of that name if the type has one, else a public field; SetValue
	/// does not convert, so the boxed value must match the member's type, and a null target or
	/// missing member throws.
	/// </summary>
	private static void SetMember ( object target, string memberName, object value ) {
		Type type = target.GetType();
		PropertyInfo property = type.GetProperty(memberName);
		if( property != null ) {
			property.SetValue(target, value, null);
			return;
		}
		type.GetField(memberName).SetValue(target, value);
	}
	
}

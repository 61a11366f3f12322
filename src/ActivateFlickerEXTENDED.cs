using UnityEngine;
using System.Collections;

public class ActivateFlickerEXTENDED : MonoBehaviour
{
	public Transform target;
	public bool  flicker;
	public GameObject  ambience1;
	public GameObject  ambience2;
	public GameObject  myrtle;
	public bool  shakingCamera;
	public AudioSource  followLoop1;
	public AudioSource  followLoop2;
	public AudioSource  followLoop3;
	public AudioSource  followLoop4;
	public bool  wasFlickering;
	public bool  holdOffShaking;
	public bool  firstAppearance;
	public Transform  sullivan;
	public bool  turnedUpAmbience;
	public float  loop1Volume;
	public float  loop2Volume;
	public GameObject  visitationRoomAmbCtrlr;
	public bool  fadeBackIn;
	public float  ambVol   = 0.525f;
	public float  ambVol2;
	public float  staticVolume;
	public bool  fadeIn;
	public bool  fadeOut;
	public bool  fadeIn2;
	public bool  fadeOut2;
	public GameObject  flashlight;
	public bool  gameOver;
	public GameObject  mainCam;
	public bool  myrtleEnd;
	
	
	
	/// <summary>
	/// Audio is muted for 2 seconds as in ActivateFlicker. mainCam is looked up by name only if
	/// unassigned, and only after that delay.
	/// </summary>
	public virtual IEnumerator  Start (){
		((AudioSource)GetComponent(typeof(AudioSource))).mute = true;
		((AudioSource)ambience2.GetComponent(typeof(AudioSource))).mute = true;
	    yield return new WaitForSeconds (2);
	    ((AudioSource)GetComponent(typeof(AudioSource))).mute = false;
		((AudioSource)ambience2.GetComponent(typeof(AudioSource))).mute = false;
		if(mainCam == null)
			mainCam = GameObject.Find("MainCamera");
	}
	
	/// <summary>
	/// fadeBackIn stays true for a 4 second window, so whatever reads it sees a bounded pulse.
	/// </summary>
	public virtual IEnumerator  AmbienceDelay (){
		print("AMBIENCEDELAY");
		fadeBackIn = true;
		yield return new WaitForSeconds (4);
		fadeBackIn = false;
	}
	
	/// <summary>
	/// As in ActivateFlicker: while flicker is set, until the game is over, the flashlight cuts
	/// out at random frames, and the pad starts rumbling through Delay; once it is cleared the
	/// light comes back on.
	/// </summary>
	public virtual void  Update (){
		if (flicker && !gameOver) {
			if (!wasFlickering)
				StartCoroutine(Delay());
			wasFlickering = true;
			((Light)flashlight.GetComponent(typeof(Light))).enabled = Random.value > 0.3f;
		}
		else if (wasFlickering) {
			wasFlickering = false;
			((Light)flashlight.GetComponent(typeof(Light))).enabled = true;
		}
	}
	
	/// <summary>
	/// After 2 seconds, the flashlight's rumble gets 0 on the left motor and 0.4 on the right,
	/// which its XInputTestCS hands to player one's pad while vibration is on. The vibration stays
	/// on until something else changes it.
	/// </summary>
	public virtual IEnumerator  Delay (){
		yield return new WaitForSeconds (2);
		((XInputTestCS)flashlight.GetComponent(typeof(XInputTestCS))).leftMotor = 0;
		((XInputTestCS)flashlight.GetComponent(typeof(XInputTestCS))).rightMotor = 0.4f;
	}
}

/*
 * Holds public state flags and the routines that change them. CanDodge and CannotDodge toggle
 * canDodge, Struggling sets struggle, and the coroutines set or clear a flag after a delay so that
 * other code can poll it.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class LindaControlsAndroid : MonoBehaviour {

	public float runSpeed = 4;
	public bool canDodge;
	public float diveSpeed = 6;
	public Camera mainCamera;
	public Component footStep;
	public Component shoveCollider;
	public Component charMotor;
	public int crouchingCamHeight = 2;
	public bool crouching;
	public float crouchDeltaHeight = 2;
	public float standardCamHeight = 0.9664345f;
	public GameObject Flashlight;
	
	public bool lightOn = true;
	public bool chargeTime;
	public bool isCharging;
	public bool canCharge = true;
	public bool struggle;

	public float runBobbingSpeed = 3;
	
	public bool soundPlaying;
	public bool soundPlaying2;
	public bool running;
	
	public virtual void  Start (){
	}
	
	public virtual void  CanDodge (){
		canDodge = true;
	}
	
	public virtual void  CannotDodge (){
		canDodge = false;
	}
	
	public virtual IEnumerator  LightOn (){
		(Flashlight.GetComponent(typeof(Light)) as Light).enabled = true;
		// The Light changes at once, but lightOn follows 0.4 s later; if LightOn and LightOff
		// overlap, whichever finishes last sets lightOn, which may then disagree with the Light.
		yield return new WaitForSeconds(0.4f);
		lightOn = true;
	}
	
	public virtual IEnumerator  LightOff (){
		(Flashlight.GetComponent(typeof(Light)) as Light).enabled = false;
		yield return new WaitForSeconds(0.4f);
		lightOn = false;
	}
	
	public virtual IEnumerator  Charging (){
		yield return new WaitForSeconds(1.2f);
	}
	
	public virtual void  Struggling (){
		struggle = true;
	}
	
	public virtual IEnumerator  NotStruggling (){
		// A Struggling call made during this 0.2 s wait is undone when the wait ends.
		yield return new WaitForSeconds(0.2f);
		struggle = false;
	}
	
	public virtual IEnumerator  SoundPlaying (){
		yield return new WaitForSeconds(0.2f);
		// This gives a short pulse: soundPlaying is true for 0.08 s, starting 0.2 s after the
		// call.
		soundPlaying = true;
		yield return new WaitForSeconds(0.08f);
		soundPlaying = false;
	}
	
	public virtual IEnumerator  SoundPlaying2 (){
		yield return new WaitForSeconds(0.1f);
		soundPlaying2 = true;
		yield return new WaitForSeconds(0.08f);
		soundPlaying2 = false;
	}
	
	public virtual void  Main (){
	}
}

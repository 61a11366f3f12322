/*
 * Plays a one-time kneel cutscene once both a Sight collider and the player are inside this
 * trigger and the player clicks or presses the A button. Kneel turns off look, camera bob,
 * movement control and linda's audio, waits 2.4 s, then sets kneelTime so Update glides linda
 * toward newPos and turns her while the camera crossfades to kneel_down. After the clip length
 * minus 0.4 s it ends that phase, holds the clip on its last frame, sets collided on
 * promptObject's BarrierEXTENDED and, for mouse input only, frees the cursor.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class KneelDown : MonoBehaviour {
	public Transform linda;
	public Transform newPos;
	public float damping = 1;
	public GameObject promptObject;
	public AudioSource devinCryingSound;
	public AudioSource crawlSound;
	public Vector3 targetAngles;
	public float turnSpeed;
	
	private bool looking = false;
	private bool steppedInRange = false;
	private bool enter = false;
	private bool kneelTime = false;
	private bool clicked = false;
	private float turnValue = 0.0f;
	
	public virtual void  Start (){
		((Camera.main.GetComponent(typeof(Animation))) as Animation)["kneel_down"].wrapMode = WrapMode.Loop;
	}
	
	public virtual void  Update (){
		if(enter == true){
			// clicked is never cleared, so only the first click or A press while enter holds
			// starts Kneel; the argument records which input it was.
			if(Input.GetMouseButtonDown(0) && !clicked){
				clicked = true;
				StartCoroutine(Kneel(1));
			}
			if(Input.GetButtonDown("360_AButton") && !clicked){
				clicked = true;
				StartCoroutine(Kneel(2));
			}
		}
		if(kneelTime == true){
			targetAngles = 0 * Vector3.up;
			turnValue += Time.deltaTime * turnSpeed;
			((Camera.main.GetComponent(typeof(Animation))) as Animation).CrossFade("kneel_down", 2);
			linda.position = Vector3.Lerp(linda.position, newPos.position, Time.deltaTime * damping);
			Vector3 lindaAngles = linda.eulerAngles;
			// turnValue keeps growing while kneeling and LerpAngle clamps t at 1, so yaw reaches 0
			// once turnValue hits 1; with turnSpeed 0.5 that takes 2 s. The position lerp instead
			// closes a fixed fraction of the gap each frame.
			lindaAngles.y = Mathf.LerpAngle(linda.eulerAngles.y, 0, turnValue);
			linda.eulerAngles = lindaAngles;
		}
	}
	
	public virtual void  OnTriggerEnter ( Collider other   ){
		if(other.CompareTag("Sight")){
			looking = true;
		}
		if(other.CompareTag("Player")){
			steppedInRange = true;
		}
		if(looking == true && steppedInRange == true){
			enter = true;
		}
	}
	
	public virtual void  OnTriggerExit ( Collider other   ){
		if(other.CompareTag("Sight")){
			looking = false;
		}
		if(other.CompareTag("Player")){
			steppedInRange = false;
		}
		// Either of the two leaving clears enter; an unrelated collider leaving does not.
		enter = looking && steppedInRange;
	}
	
	public virtual IEnumerator  Kneel ( int theInt   ){
		((devinCryingSound.GetComponent(typeof(Animation))) as Animation).Play("fade_out_fast");
		(Camera.main.GetComponent("MouseLook") as Behaviour).enabled = false;
		(linda.GetComponent("MouseLook") as Behaviour).enabled = false;
		(Camera.main.GetComponent(typeof(CameraBob1)) as CameraBob1).enabled = false;
		(linda.GetComponent(typeof(LindaControls1)) as LindaControls1).canControl = false;
		(linda.GetComponent(typeof(AudioSource)) as AudioSource).mute = true;
		yield return new WaitForSeconds(2.4f);
		kneelTime = true;
		StartCoroutine(PlayCrawl());
		yield return new WaitForSeconds(((Camera.main.GetComponent(typeof(Animation))) as Animation)["kneel_down"].length - 0.4f);
		kneelTime = false;
		((Camera.main.GetComponent(typeof(Animation))) as Animation)["kneel_down"].wrapMode = WrapMode.ClampForever;
		(promptObject.GetComponent(typeof(BarrierEXTENDED)) as BarrierEXTENDED).collided = true;
		if(theInt == 1){
			Screen.lockCursor = false;
			Cursor.visible = true;
		}
	}
	
	public virtual IEnumerator  PlayCrawl (){
		yield return new WaitForSeconds(0.8f);
		crawlSound.Play();
	}
	
	public virtual void  Main (){
		((Camera.main.GetComponent(typeof(Animation))) as Animation)["kneel_down"].layer = 12;
	}
}

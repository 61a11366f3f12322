/*
 * Turns a player object and eases a camera's local rotation each frame, driven by public flags
 * that other scripts switch on and off in sequence. Each flag picks a target and a rate: the
 * player turns about the vertical toward newPlayerRot or newPlayerRot2 at damping speed, or the
 * camera lerps toward one of three stored rotations or back to the one captured when rotateTime2
 * began. Several flags may be on at once, and later blocks then overwrite the camera rotation set
 * earlier in the same frame.
 */
using System;
using UnityEngine;

/* Currently used in cutscenes
 * 
 * attach to player model top-level gameobject
 * 
 * This script rotates/turns the player model to a certain degree/direction for cutscene-controlling purposes
 * EndMeeting.cs, Outside.cs (cutscenes) currently uses this
 * */

[Serializable]
public class EnableFlicker : MonoBehaviour {

	public GameObject player;
	public Transform newPlayerRot;
	public Transform newPlayerRot2;
	
	//camera look rotation
	public Quaternion newCameraRot;
	public Quaternion newCameraRot2;
	public Quaternion newCameraRot3;
	public Transform mainCam;
	public bool rotateTime ;
	public bool rotateTime2 ;
	public bool rotateTime4 ;
	public bool rotateTime6 ;
	public bool rotateTime7 ;
	public bool rotateTime8 ;
	public float damping;
	public Quaternion previousRot;
	public bool rotateTime3 ;
	public bool gotPrevious ;
	
	public EnableFlicker () {
		
	}
	
	// Use this for initialization
	public virtual void Start () {
	
	}
	
	// Update is called once per frame
	public virtual void Update () {
	
		
		if( rotateTime ) {
			
			Quaternion newQ = Quaternion.LookRotation(newPlayerRot.position - player.transform.position);
			
			// Zeroing x and z strips the pitch and roll parts so the player only yaws toward the
			// target; the quaternion is not renormalized here.
			newQ.x = 0;
			newQ.z = 0;
			player.transform.rotation = Quaternion.Slerp(player.transform.rotation,
			                                               newQ,
			                                               Time.deltaTime * damping);
		
			// A per-frame factor makes this an ease-out: at 60 fps each frame closes about 1/60 of
			// the remaining angle.
			mainCam.localRotation = Quaternion.Lerp(mainCam.localRotation, newCameraRot,1*Time.deltaTime);
		}
		// Clearing gotPrevious once rotateTime2 is off lets the next rotateTime2 run capture a
		// fresh previousRot, the rotation rotateTime3 returns to.
		if( !rotateTime2 && gotPrevious ) {
			gotPrevious = false ;
		}
		if( rotateTime2 ) {
			
			if( !gotPrevious ) {
				gotPrevious = true ;
				previousRot = mainCam.localRotation ;
			}
			
			mainCam.localRotation = Quaternion.Lerp(mainCam.localRotation, newCameraRot2,1*Time.deltaTime);
		}
		if( rotateTime3 ) {
			mainCam.localRotation = Quaternion.Lerp(mainCam.localRotation, previousRot,4*Time.deltaTime);
		}
		if( rotateTime4 ) {
			mainCam.localRotation = Quaternion.Lerp(mainCam.localRotation, newCameraRot,0.1f*Time.deltaTime);
		}
		
		//player is facing, camera is letting go
		if( rotateTime6 ) {
			
			Quaternion newQ2 = Quaternion.LookRotation(newPlayerRot.position - player.transform.position);
			
			newQ2.x = 0;
			newQ2.z = 0;
			player.transform.rotation = Quaternion.Slerp(player.transform.rotation,
			                                               newQ2,
			                                               Time.deltaTime * damping);
			
			mainCam.localRotation = Quaternion.Lerp(mainCam.localRotation, newCameraRot,0.1f*Time.deltaTime);
		
		}
		//cam rotate after time
		if( rotateTime7 ) {
			
			mainCam.localRotation = Quaternion.Lerp(mainCam.localRotation, newCameraRot3,2*Time.deltaTime);
		
		}
		if( rotateTime8 ) {
			
			Quaternion newQ3 = Quaternion.LookRotation(newPlayerRot2.position - player.transform.position);
			
			newQ3.x = 0;
			newQ3.z = 0;
			player.transform.rotation = Quaternion.Slerp(player.transform.rotation,
			                                               newQ3,
			                                               Time.deltaTime * damping);
			
		}
	}
	
	public virtual void Main () {
		
	}
}

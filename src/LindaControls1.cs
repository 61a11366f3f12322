/*
 * Moves the player's CharacterController from keyboard buttons or controller stick and trigger
 * axes. It crossfades the main camera to bob at walk or run speed, or to idle_2 when nothing is
 * pressed or control is off. Each frame it first pushes the controller down when no Rigidbody is
 * attached, then tests every movement branch on its own, so diagonal input moves along two axes in
 * one frame. canControl gates all movement; CheckStatus, StatusDelay and changedStatus run a short
 * enable-then-disable handshake, and Cement Steps triggers swap in slower speeds.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class LindaControls1 : MonoBehaviour {
	public float runSpeed;
	public float walkSpeed = 3;
	public bool canControl = false;
	public bool changedStatus = false;
	public GameObject flashlight;
	public bool lowerGravity = false;
	public float gameTimer = 0.0f;
	
	public int minutes = 0;
	public int hours = 0;
	
	public virtual void  Start (){
		// The camera's Animation returns null for a clip it lacks, so each block is limited to the
		// scenes named; layer 10 makes these clips outrank lower-layer clips in blending.
		if(Application.loadedLevelName != "scene_1" && Application.loadedLevelName != "outside"){
			((Camera.main.GetComponent(typeof(Animation))) as Animation)["see_ghost_in"].layer = 10;
			((Camera.main.GetComponent(typeof(Animation))) as Animation)["see_ghost_out"].layer = 10;
		}
		if(Application.loadedLevelName == "scene_3_extended"){
			((Camera.main.GetComponent(typeof(Animation))) as Animation)["sullivan_near"].layer = 10;
		}
		if(Application.loadedLevelName == "scene_4_extended"){
			((Camera.main.GetComponent(typeof(Animation))) as Animation)["decrease_effects_1"].layer = 10;
			((Camera.main.GetComponent(typeof(Animation))) as Animation)["decrease_effects_2"].layer = 10;
		}
	}
	
	public virtual void  Update (){
		CharacterController controller = GetComponent(typeof(CharacterController)) as CharacterController;
		Vector3 forward = transform.TransformDirection(Vector3.forward);
		Vector3 forwardRight = transform.TransformDirection(Vector3.right);
		Vector3 forwardLeft = transform.TransformDirection(Vector3.left);
		Vector3 forwardDown = transform.TransformDirection(Vector3.down);
		
		// Falling runs at runSpeed units per second, for example 4.3 after leaving Cement Steps or
		// 2.3 on them, and lowerGravity slows it to 1.
		if((GetComponent(typeof(Rigidbody)) as Rigidbody) == null){
			if(lowerGravity == false){
				controller.Move(forwardDown * runSpeed * Time.deltaTime);
			}
			else{
				controller.Move(forwardDown * 1 * Time.deltaTime);
			}
		}
		
		// Once StatusDelay has set changedStatus and something enables this component again, the
		// first Update hands control back.
		if(this.enabled == true && changedStatus == true){
			changedStatus = false;
			canControl = true;
		}
		
		// The stick's Y axis reads negative for forward, so < 0 means forward and > 0 back.
		// Keyboard walking needs Run released; controller walking needs the left trigger at 0.
		if((Input.GetButton("Forward") && !Input.GetButton("Run") && Input.GetAxis("360_LeftTrigger") == 0 && canControl == true)
		 || (Input.GetAxis("360_LeftStickY") < 0 && Input.GetAxis("360_LeftTrigger") == 0 && Input.GetAxis("360_LeftTrigger") == 0 && canControl == true)){
			controller.Move(forward * walkSpeed * Time.deltaTime);
			((Camera.main.GetComponent(typeof(Animation))) as Animation)["bob"].speed = 0.9f;
			((Camera.main.GetComponent(typeof(Animation))) as Animation).CrossFade("bob");
		}
		
		if((Input.GetButton("Backward") && !Input.GetButton("Forward") && Input.GetAxis("360_LeftStickY") == 0 && canControl == true)
		 || (Input.GetAxis("360_LeftStickY") > 0 && !Input.GetButton("Forward") && !Input.GetButton("Backward") && canControl == true)){
			controller.Move(-forward * walkSpeed * Time.deltaTime);
			((Camera.main.GetComponent(typeof(Animation))) as Animation)["bob"].speed = 0.9f;
			((Camera.main.GetComponent(typeof(Animation))) as Animation).CrossFade("bob");
		}
		
		// && binds tighter than ||, so idle_2 plays whenever every input is at rest, or whenever
		// control is off whatever is pressed.
		if((!Input.GetButton("Forward") && !Input.GetButton("Backward") && !Input.GetButton("Right") && !Input.GetButton("Left") && Input.GetAxis("360_LeftStickX") == 0 && Input.GetAxis("360_LeftStickY") == 0 || canControl == false)){
			if(Camera.main != null){
				((Camera.main.GetComponent(typeof(Animation))) as Animation).CrossFade("idle_2");
			}
		}
		
		// Running is keyboard Forward plus Run, or stick forward with the left trigger pulled and
		// Run released.
		if((Input.GetButton("Forward") && Input.GetButton("Run") && Input.GetAxis("360_LeftTrigger") == 0 && canControl == true) || (Input.GetAxis("360_LeftStickY") < 0 && Input.GetAxis("360_LeftTrigger") > 0 && !Input.GetButton("Run") && canControl == true)){
			controller.Move(forward * runSpeed * Time.deltaTime);
			((Camera.main.GetComponent(typeof(Animation))) as Animation)["bob"].speed = 1.46f;
			((Camera.main.GetComponent(typeof(Animation))) as Animation).CrossFade("bob");
		}
		
		// Strafing uses fixed speeds of 1 unit/s, or 2 when running, apart from walkSpeed and
		// runSpeed.
		if((Input.GetButton("Right") && !Input.GetButton("Run") && Input.GetAxis("360_LeftTrigger") == 0 && canControl == true) || (Input.GetAxis("360_LeftStickX") > 0 && !Input.GetButton("Run") && Input.GetAxis("360_LeftTrigger") == 0 && canControl == true)){
			controller.Move(forwardRight * 1 * Time.deltaTime);
			((Camera.main.GetComponent(typeof(Animation))) as Animation)["bob"].speed = 0.9f;
			((Camera.main.GetComponent(typeof(Animation))) as Animation).CrossFade("bob");
		}
		
		if((Input.GetButton("Left") && !Input.GetButton("Run") && Input.GetAxis("360_LeftTrigger") == 0 && canControl == true) || (Input.GetAxis("360_LeftStickX") < 0 && !Input.GetButton("Run") && Input.GetAxis("360_LeftTrigger") == 0 && canControl == true)){
			controller.Move(forwardLeft * 1 * Time.deltaTime);
			((Camera.main.GetComponent(typeof(Animation))) as Animation)["bob"].speed = 0.9f;
			((Camera.main.GetComponent(typeof(Animation))) as Animation).CrossFade("bob");
		}
		
		if((Input.GetButton("Right") && Input.GetButton("Run") && Input.GetAxis("360_LeftTrigger") == 0 && canControl == true) || (Input.GetAxis("360_LeftStickX") > 0 && Input.GetAxis("360_LeftTrigger") > 0 && !Input.GetButton("Run") && canControl == true)){
			controller.Move(forwardRight * 2 * Time.deltaTime);
			((Camera.main.GetComponent(typeof(Animation))) as Animation)["bob"].speed = 1.46f;
			((Camera.main.GetComponent(typeof(Animation))) as Animation).CrossFade("bob");
		}
		
		if((Input.GetButton("Left") && Input.GetButton("Run") && Input.GetAxis("360_LeftTrigger") == 0 && canControl == true) || (Input.GetAxis("360_LeftStickX") < 0 && Input.GetAxis("360_LeftTrigger") > 0 && !Input.GetButton("Run") && canControl == true)){
			controller.Move(forwardLeft * 2 * Time.deltaTime);
			((Camera.main.GetComponent(typeof(Animation))) as Animation)["bob"].speed = 1.46f;
			((Camera.main.GetComponent(typeof(Animation))) as Animation).CrossFade("bob");
		}
	}
	
	/// <summary>
	/// This acts only on a disabled component with no pending handshake. It enables the component
	/// for 0.2 s with control off, so Update applies gravity and idle_2 but ignores movement input.
	/// </summary>
	public virtual void  CheckStatus (){
		if(this.enabled == false && changedStatus == false){
			this.enabled = true;
			canControl = false;
			StartCoroutine(StatusDelay());
		}
	}
	
	public virtual IEnumerator  StatusDelay (){
		yield return new WaitForSeconds(0.2f);
		this.enabled = false;
		changedStatus = true;
	}
	
	public virtual void  OnTriggerEnter ( Collider other   ){
		
		if(other.CompareTag("Cement Steps")){
			runSpeed = 2.3f;
			walkSpeed = 1.3f;
		}
	}
	
	public virtual void  OnTriggerExit ( Collider other   ){
		if(other.CompareTag("Cement Steps")){
			// Leaving always sets these fixed values, not the ones held before entering.
			runSpeed = 4.3f;
			walkSpeed = 2;
		}
	}
	
	public virtual void  Main (){
	}
}

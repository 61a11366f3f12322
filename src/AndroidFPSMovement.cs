/*
 * Touch-screen first-person controller. Each frame it sorts new touches into three roles. A touch
 * starting on the jump button is a jump request, one starting on the right half is the look
 * finger, and one on the left half is a virtual stick whose pad and outline GUITextures follow it.
 * Look drags add to a yaw and a clamped pitch that the body and cameraPivot ease toward. The stick
 * vector, gravity and a jump velocity, which allows one extra jump in the air, feed
 * CharacterController.Move.
 */
using UnityEngine;

public class AndroidFPSMovement : MonoBehaviour
{
	public Transform cameraPivot;
	public float speed = 4.0f;
	private Transform thisTransform;
	private CharacterController character;
	private Vector3 cameraVelocity;
	private Vector3 velocity;
	private bool canJump = true;
	
	public float movementOriginX;
	public float movementOriginY;
	
	/// <summary>
	/// These boxed finger ids are compared with object.Equals, and -1 means no finger. Before the
	/// first touch they are null, which matches no fingerId.
	/// </summary>
	public object rightFingerID;
	public object leftFingerID;
	
	public Vector2 leftFingerCenter;
	
	public Vector2 mDiff;
	/// <summary>
	/// This is the drag distance in pixels from the touch-down point at which the stick reaches
	/// full deflection.
	/// </summary>
	public int moveStickDiff = 100;
	
	public Vector2 leftFingerInput;
	public Vector2 rightFingerInput;
	
	public GUITexture moveOutline;
	public GUITexture movePad;
	public GUITexture jumpButton;
	
	public float rotationX;
	public float rotationY;
	public int minimumY = -20;
	public int maximumY = 20;
	
	public float originalRotation;
	
	public Vector3 moveDirection;
	
	public bool jump;
	public bool doubleJump;
	public float jumpSpeed = 25;
	public Vector3 velocityJ;
	public bool doubleJumpingEnabled = true;
	public bool jumpingEnabled = true;
	
	// Use this for initialization
	public virtual void  Start (){		
		thisTransform = (Transform)GetComponent(typeof(Transform));
		character = (CharacterController)GetComponent(typeof(CharacterController));
		originalRotation = transform.rotation.eulerAngles.y;
		// A position of (-1,-1) in normalized screen coordinates keeps the pad and outline off
		// screen until a left-half touch begins.
		movePad.transform.position = new Vector2(-1,-1);
		moveOutline.transform.position = new Vector2(-1,-1);
		
		jump = false;
		doubleJump = false;
	}
	
	// Update is called once per frame
	public virtual void  Update (){		
		float diff;
		// The look input is this frame's drag only, so a finger held still or moved into the left
		// half stops the turn.
		rightFingerInput = new Vector2(0,0);
		foreach(Touch myTouch in Input.touches){
			//Register the initial touch on the screen
			if(myTouch.phase == TouchPhase.Began){
				if (((GUIElement)jumpButton).HitTest(myTouch.position)) {
					jump = true;
				}else if(myTouch.position.x >= Screen.width/2){
					rightFingerID = myTouch.fingerId;
				}
				else{
					leftFingerID = myTouch.fingerId;
					leftFingerCenter = myTouch.position;
					
					// GUITexture positions are fractions of the screen, so pixel coordinates are
					// divided by the screen size.
					var tPosX = myTouch.position.x / Screen.width;
					var outlinePos = moveOutline.transform.position;
					outlinePos.x = tPosX;
					moveOutline.transform.position = outlinePos;
					
					var tPosY = myTouch.position.y / Screen.height;
					outlinePos = moveOutline.transform.position;
					outlinePos.y = tPosY;
					moveOutline.transform.position = outlinePos;
					
					
					tPosX = myTouch.position.x / Screen.width;
					var padPos = movePad.transform.position;
					padPos.x = tPosX;
					movePad.transform.position = padPos;
				
					tPosY = myTouch.position.y / Screen.height;
					padPos = movePad.transform.position;
					padPos.y = tPosY;
					movePad.transform.position = padPos;
				}
			}else if(myTouch.phase == TouchPhase.Moved){
				//Detect movement
				if(myTouch.position.x >= Screen.width/2){
					//Check to make sure we are using this finger
					if(object.Equals(rightFingerID, myTouch.fingerId)){
						//Rotate the camera according to the movement difference
						rightFingerInput = myTouch.deltaPosition *  Time.smoothDeltaTime;	
					}
				}else{
					//Check to make sure we are using this finger
					if(object.Equals(leftFingerID, myTouch.fingerId)){
						//Handle the "Analog Stick" representing the position of this finger 
						mDiff = myTouch.position - leftFingerCenter;
						// With moveStickDiff 100, a 50 px drag gives diff 50 and an input of
						// length 0.5. A 150 px drag is capped at 100, giving length 1.
						diff = (mDiff.magnitude * 100)/moveStickDiff;
						if(diff > 100) diff = 100;
						leftFingerInput = mDiff.normalized * diff/100;
						
					// The pad follows the drag direction but stops at moveStickDiff pixels from
					// the center, converted to screen fractions.
					var padX=(leftFingerCenter.x/Screen.width)+mDiff.normalized.x*diff/100*moveStickDiff/Screen.width;
					var padPos = movePad.transform.position;
					padPos.x = padX;
					movePad.transform.position = padPos;
					
					var padY=(leftFingerCenter.y/Screen.height)+mDiff.normalized.y*diff/100*moveStickDiff/Screen.height;
					var padPos2 = movePad.transform.position;
					padPos2.y = padY;
					movePad.transform.position = padPos2;
					}
				}
				
			}else if(myTouch.phase == TouchPhase.Ended || myTouch.phase == TouchPhase.Canceled){
			   //If the finger is removed from the screen, it is no longer being used to determine input
				if(object.Equals(myTouch.fingerId, leftFingerID)){
					movePad.transform.position = new Vector2(-1,-1);
					moveOutline.transform.position = new Vector2(-1,-1);
					// Releasing the stick finger parks the pad off screen and zeroes the input, so
					// movement stops.
					leftFingerID = -1;
					leftFingerInput = new Vector2(0,0);
				}if(object.Equals(myTouch.fingerId, rightFingerID)){
					rightFingerID = -1;
					rightFingerInput = new Vector2(0,0);
				}
			}
		}
		
		// The drag in pixels times the frame time times 25 becomes degrees. For example, a 20 px
		// drag at 0.02 s adds 10 degrees.
		rotationX += rightFingerInput.x * 25; 
		rotationY += rightFingerInput.y * 25; 
		// Pitch stays between minimumY and maximumY, which is -20 to 20 degrees by default.
		rotationY = Mathf.Clamp (rotationY, minimumY, maximumY);
		
		// Each frame the Slerp by 0.1 covers a tenth of the remaining angle, so the view eases
		// toward the target instead of snapping.
		transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.Euler(0, originalRotation + rotationX, 0), 0.1f);
		cameraPivot.localRotation = Quaternion.Slerp(cameraPivot.localRotation, Quaternion.Euler(-rotationY, 0, 0), 0.1f);
		
		
		// Stick y maps to forward and stick x to strafe, both in the body's facing.
		moveDirection = thisTransform.TransformDirection(new Vector3( leftFingerInput.x, 0, leftFingerInput.y));
		moveDirection*=speed;
		// Gravity is added every frame as a fixed downward speed, separate from the jump's own
		// falling velocity.
		moveDirection+=Physics.gravity;
		if(character.isGrounded){
			doubleJump = false;
			if (jump && jumpingEnabled) {
				// A jump keeps a third of the current velocity and replaces its vertical part with
				// jumpSpeed.
				velocityJ = character.velocity/3;
				velocityJ.y = jumpSpeed;
			}else{
				velocityJ = new Vector3(0,0,0);
			}
		}else{
			// Only one air jump is allowed per airborne stretch, because doubleJump resets only on
			// the ground.
			if (!doubleJump && jump && doubleJumpingEnabled) {
				velocityJ = character.velocity/3;
				velocityJ.y = jumpSpeed;
				doubleJump = true;
			}
			// While airborne, the jump's vertical speed falls by gravity, which gives the jump its
			// arc.
			velocityJ.y += Physics.gravity.y * Time.smoothDeltaTime;
		}
		moveDirection += velocityJ;
		character.Move(moveDirection*Time.smoothDeltaTime);
		// The flag is cleared here, so a jump tap acts only in the frame its touch began.
		jump = false;
	}
	
	
}

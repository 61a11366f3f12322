using UnityEngine;
using System.Collections;
[System.Serializable]

public class RammableDoor : MonoBehaviour {
	public bool enter = false;
	public Transform player;
	public bool collided = false;
	public string theMessage;
	public GUIStyle messageStyle;
	public bool ramTime  = false;
	public Transform ramStart;
	public bool canRam = false;
	public Transform ramEnd;
	public int ramCounter = 0;
	public float ramTimer = 0;
	public int requiredForce = 0;
	public AudioClip ramSound;
	public bool lookAtDoor = false;
	public AudioClip breakSound;
	public bool cellarDoor = false;
	public bool ramBadge = false;
	public bool firstRam;
	public GameObject kong;
	public bool gotBadge = false;
	public GameObject exitObject;
	public bool firstDoor;
	public Vector3 ramEndPos;
	public GUISkin mainSkin;
	
	public void Start ()
	{		
	}
	public void Update ()
	{	 bool _true= true;
		//We need to override the height of the player position in this script and the script that makes the player do his ram.
		ramEndPos.x = ramEnd.position.x;
		ramEndPos.y = player.position.y;
		ramEndPos.z = ramEnd.position.z;
		
		// On controller the A button dismisses the prompt, since the Continue button needs a mouse
		// click.
		if(collided == _true && Input.GetButtonDown("360_AButton"))
			StartCoroutine(CloseDelay());
			
		// collided == false keeps a second click from re-running the freeze while the prompt is
		// open.
		if(enter == _true && Input.GetMouseButtonDown(0) && collided == false && player.GetComponent<PauseMenu>().paused == false){//For PC
			Cursor.visible = true;
			Screen.lockCursor = false;
			player.GetComponent<PauseMenu>().canPause = false;
			Camera.main.GetComponent<MouseLook>().enabled = false;
			player.GetComponent<MouseLook>().enabled = false;
			Camera.main.GetComponent<CameraBob1>().enabled = false;
			player.GetComponent<LindaControls1>().canControl = false;
			player.GetComponent<AudioSource>().mute = true;
			collided = true;
		}//End PC
		
		if(enter == _true && Input.GetButtonDown("360_AButton") && collided == false && player.GetComponent<PauseMenu>().paused == false){//For Xbox360
			player.GetComponent<PauseMenu>().canPause = false;
			Camera.main.GetComponent<MouseLook>().enabled = false;
			player.GetComponent<MouseLook>().enabled = false;
			Camera.main.GetComponent<CameraBob1>().enabled = false;
			player.GetComponent<LindaControls1>().canControl = false;
			player.GetComponent<AudioSource>().mute = true;
			collided = true;
		}//End Xbox360
		
		// Opening hands control back and drives OpenableDoor2; canRam is cleared first so this
		// block runs only once.
		if(ramCounter >= requiredForce && canRam == _true){
		canRam = false;
		Camera.main.GetComponent<MouseLook>().enabled = true;
		player.GetComponent<MouseLook>().enabled = true;
		Camera.main.GetComponent<CameraBob1>().enabled = true;
		player.GetComponent<LindaControls1>().canControl = true;
		player.GetComponent<AudioSource>().mute = false;
		GetComponent<OpenableDoor2>().enabled = true;//We need this script to open our door.
		GetComponent<OpenableDoor2>().open = true;
		GetComponent<OpenableDoor2>().close = false;
		GetComponent<OpenableDoor2>().timeToSound = true;
		StartCoroutine(OpenDelay());
		lookAtDoor = false;
		if(cellarDoor == _true)
		GetComponent<AudioSource>().PlayOneShot(breakSound);//Add a "crack" or "break" sound to the door when it opens.	
		}
		
		if(lookAtDoor == _true){//This will force the player to stop looking around for a second.
				// Only the camera's yaw is kept, so the view eases toward level at a rate of 6 per
				// second while lookAtDoor is set.
				Quaternion newRotation = Quaternion.Euler(0,Camera.main.transform.localEulerAngles.y,0);
				Camera.main.transform.localRotation = Quaternion.Slerp(Camera.main.transform.localRotation, newRotation, Time.deltaTime*6);
		}
		
		if(ramTime == _true){//This will move the player into position in-front of the door.
			player.transform.position = Vector3.Lerp(player.position, ramStart.position, Time.deltaTime*2) ;
			player.transform.rotation = Quaternion.Lerp(player.transform.rotation, ramStart.transform.rotation, Time.deltaTime*2) ;
		}
		
		// Space and the trigger are exclusive: holding both moves neither, and the fall-back block
		// below also stays idle.
		if(canRam == _true && Input.GetKey("space") && Input.GetAxis ("360_RightTrigger") == 0){
			player.transform.position = Vector3.Lerp(player.position, ramEndPos, Time.deltaTime*0.4f) ;//We need to use "Vector3" here because we have used our player's y position earlier in this script to keep them from floating within the map due to how Unity works.
			player.transform.rotation = Quaternion.Lerp(player.transform.rotation, ramEnd.transform.rotation, Time.deltaTime*1) ;
			// ramTimer grows by one per second held, so holding 2 seconds before touching the door
			// adds 2 to ramCounter on contact.
			ramTimer = ramTimer + 1*Time.deltaTime;
		}
		
		if(canRam == _true && Input.GetAxis ("360_RightTrigger") > 0 && !Input.GetKey("space")){//Xbox 360 right trigger.
			player.transform.position = Vector3.Lerp(player.position, ramEndPos, Time.deltaTime*0.4f) ;//We need to use "Vector3" here because we have used our player's y position earlier in this script to keep them from floating within the map due to how Unity works.
			player.transform.rotation = Quaternion.Lerp(player.transform.rotation, ramEnd.transform.rotation, Time.deltaTime*1) ;
			ramTimer = ramTimer + 1*Time.deltaTime;
		}
		
		// firstRam ensures ramBadge is set only on the first press, so the badge path is armed
		// once.
		if(canRam == _true && Input.GetKeyDown("space") && firstRam == false || canRam == _true && Input.GetAxis ("360_RightTrigger") > 0 && firstRam == false){firstRam = true; ramBadge = true;}//We need a state here to play the forced entry badge.
		
		// Runs every frame while these conditions hold, so the stat may be submitted on each of
		// those frames.
		if(ramBadge == _true && ramTimer >= requiredForce && canRam == _true && firstDoor == _true){gotBadge = true;Application.ExternalCall("kongregate.stats.submit", "Forced Entry", 1);}//Achievement for second cellar door.
		
		// Releasing both inputs snaps the player back toward ramStart quickly, a rate of 14
		// against 0.4 forward, which re-enters the trigger on the next push.
		if(canRam == _true && !Input.GetKey("space") && canRam == _true && Input.GetAxis ("360_RightTrigger") == 0){//This will make our player fall back releasing the button.
			player.transform.position = Vector3.Lerp(player.position, ramStart.position, Time.deltaTime*14) ;
			player.transform.rotation = Quaternion.Lerp(player.transform.rotation, ramStart.transform.rotation, Time.deltaTime*3) ;
			ramBadge = false;//Stop badge sound from playing for the next time if we were playing it earlier.
		}

	}
	public void OnTriggerEnter (Collider other)
	{	bool _true= true;
		if(other.CompareTag ("Player"))
			enter = true;
		
		// Each trigger entry while ramming adds the truncated ramTimer; ramTimer is never reset,
		// so contacts keep adding the running total, e.g. 1.5 then 3.2 give 1 + 3 = 4.
		if(other.CompareTag ("Player") && canRam == _true)//This will track our ram force.
			ramCounter = (int)(ramCounter + ramTimer);
			
		// The knock sound plays only on hits that don't reach requiredForce; the opening frame
		// plays breakSound instead for cellar doors.
		if(other.CompareTag ("Player") && canRam == _true && ramCounter < requiredForce){//This is our ram door sound.
			GetComponent<AudioSource>().clip = ramSound;
			GetComponent<AudioSource>().Play();
			}
			
	}
	public void OnTriggerExit (Collider other)
	{	
		if(other.CompareTag ("Player"))
			enter = false;
	
	}
	public void OnGUI ()
	{	bool _true= true;GUI.skin = mainSkin;
		GUIStyle window = "box";
		if (collided == _true){
			// Box is 600 by 300, centered horizontally, top edge 240 pixels above the screen
			// bottom.
			GUILayout.BeginArea(new Rect(Screen.width / 2 - 300, Screen.height / 1 - 240, 600, 300), window);
			GUILayout.BeginVertical();
			GUILayout.FlexibleSpace();
			GUILayout.Label("It's jammed, but I might be able to force it open.\nI would need to ram it a couple times.\n\n-Press and hold SPACE-", messageStyle);
			if (GUILayout.Button("Continue"))
				StartCoroutine(CloseDelay());
			GUILayout.FlexibleSpace();
			GUILayout.EndVertical();
			GUILayout.EndArea();
		}
	}
	IEnumerator RamDelay ()
	{	
		Camera.main.GetComponent<MouseLook>().enabled = false;
		player.GetComponent<MouseLook>().enabled = false;
		ramTime = true;
		lookAtDoor = true;
		// For one second the player is pulled to ramStart before ramming input is accepted.
		yield return new WaitForSeconds(1);
		ramTime = false;
		canRam = true;//We need this to make our player cause force by ramming.
	}
	IEnumerator OpenDelay ()
	{	
		yield return new WaitForSeconds(0.6f);
		// OpenableDoor2 is removed 0.6 seconds after opening starts, leaving the door open, then
		// this script removes itself.
		Destroy(GetComponent<OpenableDoor2>());player.GetComponent<PauseMenu>().canPause = true;
		Camera.main.GetComponent<MouseLook>().enabled = true;
		player.GetComponent<MouseLook>().enabled = true;
		Destroy(this);
	}
	IEnumerator CloseDelay ()
	{	
		// The short wait keeps the click that pressed Continue from counting as a new interaction
		// in Update.
		yield return new WaitForSeconds(0.04f);
		collided = false;
		Cursor.visible = false;
		Screen.lockCursor = true;
		StartCoroutine(RamDelay());
		
	}
}

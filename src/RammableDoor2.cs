/*
 * A jammed door the player forces open by holding a push control. A click or A press inside the
 * trigger shows a prompt and freezes the player. Dismissing it runs CloseDelay, then RamDelay,
 * which lines the player up on ramStart for one second before setting canRam. While canRam holds,
 * Update pushes toward ramEnd and grows ramTimer, and OnTriggerEnter folds that into ramCounter on
 * each entry. Once ramCounter reaches requiredForce, OpenableDoor2 opens the door and OpenDelay
 * removes both components.
 */
using UnityEngine;
using System.Collections;
[System.Serializable]

public class RammableDoor2 : MonoBehaviour {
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
	public GameObject myrtle;
	public bool ramBadge = false;
	public bool firstRam;
	public GameObject kong;
	public bool gotBadge = false;
	public GUISkin mainSkin;
	
	public void Start ()
	{		
	}

	/// <summary>
	/// As RammableDoor's: a click or A at the door opens the prompt, holding space or the right
	/// trigger rams, and enough force opens the door through OpenableDoor2.
	/// </summary>
	public void Update ()
	{	bool _true= true;
		// The target keeps ramEnd's x and z but the player's own height, so the pushes below never
		// lift or sink the player.
		Vector3 ramEndPos = new Vector3(ramEnd.position.x, player.position.y, ramEnd.position.z);
		// This runs before the check below, so the A press that opens the prompt cannot also
		// dismiss it in the same frame.
		if(collided == _true && Input.GetButtonDown("360_AButton"))
			StartCoroutine(CloseDelay());
		if(enter == _true && (Input.GetMouseButtonDown(0) || Input.GetButtonDown("360_AButton")) && collided == false && player.GetComponent<PauseMenu>().paused == false){
			Cursor.visible = true;
			Screen.lockCursor = false;
			player.GetComponent<PauseMenu>().canPause = false;
			Camera.main.GetComponent<MouseLook>().enabled = false;
			player.GetComponent<MouseLook>().enabled = false;
			Camera.main.GetComponent<CameraBob1>().enabled = false;
			player.GetComponent<LindaControls1>().canControl = false;
			player.GetComponent<AudioSource>().mute = true;
			collided = true;
		}
		// Clearing canRam first means this opening block runs once; it undoes the freeze set when
		// the prompt opened.
		if(ramCounter >= requiredForce && canRam == _true){
			canRam = false;
			Camera.main.GetComponent<MouseLook>().enabled = true;
			player.GetComponent<MouseLook>().enabled = true;
			Camera.main.GetComponent<CameraBob1>().enabled = true;
			player.GetComponent<LindaControls1>().canControl = true;
			player.GetComponent<AudioSource>().mute = false;
			GetComponent<OpenableDoor2>().enabled = true;
			GetComponent<OpenableDoor2>().open = true;
			GetComponent<OpenableDoor2>().close = false;
			GetComponent<OpenableDoor2>().timeToSound = true;
			StartCoroutine(OpenDelay());
			lookAtDoor = false;
			if(cellarDoor == _true)
			GetComponent<AudioSource>().PlayOneShot(breakSound);
		}
		if(lookAtDoor == _true){
			Quaternion newRotation = Quaternion.Euler(0,Camera.main.transform.localEulerAngles.y,0);
			Camera.main.transform.localRotation = Quaternion.Slerp(Camera.main.transform.localRotation, newRotation, Time.deltaTime*6);
		}
		if(ramTime == _true){
			player.transform.position = Vector3.Lerp(player.position, ramStart.position, Time.deltaTime*2) ;
			player.transform.rotation = Quaternion.Lerp(player.transform.rotation, ramStart.transform.rotation, Time.deltaTime*2) ;
		}
		// Pushing needs exactly one of space or the trigger; with both held, neither this nor the
		// fall-back below moves the player. ramTimer grows by one per second held.
		if(canRam == _true && (Input.GetKey("space") != (Input.GetAxis ("360_RightTrigger") > 0))){
			player.transform.position = Vector3.Lerp(player.position, ramEndPos, Time.deltaTime*0.4f) ;
			player.transform.rotation = Quaternion.Lerp(player.transform.rotation, ramEnd.transform.rotation, Time.deltaTime*1) ;
			ramTimer = ramTimer + 1*Time.deltaTime;
		}
		// Release pulls the player back toward ramStart far faster than the push eases forward
		// (factor 14 against 0.4).
		if(canRam == _true && !Input.GetKey("space") && Input.GetAxis ("360_RightTrigger") == 0){
			player.transform.position = Vector3.Lerp(player.position, ramStart.position, Time.deltaTime*14) ;
			player.transform.rotation = Quaternion.Lerp(player.transform.rotation, ramStart.transform.rotation, Time.deltaTime*3) ;
		}
	}

	public void OnTriggerEnter (Collider other)
	{	bool _true= true;
		if(other.CompareTag ("Player"))
			enter = true;
		
		// ramTimer is never reset, so each entry adds all time held so far: with requiredForce 3,
		// entering at 1.5 s gives (int)1.5 = 1, entering again at 2.5 s gives (int)(1 + 2.5) = 3,
		// and the door opens.
		if(other.CompareTag ("Player") && canRam == _true)//This will track our ram force.
			ramCounter = (int)(ramCounter + ramTimer);
			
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
			// Set on every GUI pass while the prompt shows; CloseDelay sets the speed back to 3.
			myrtle.GetComponent<AIPath>().speed = 0;
			GUILayout.BeginArea(new Rect(Screen.width / 2 - 300, Screen.height / 1 - 240, 600, 300), window);
			GUILayout.BeginVertical();
			GUILayout.FlexibleSpace();
			GUILayout.Label("Damnit! It's jammed!", messageStyle);
			if (GUILayout.Button("Continue"))
				StartCoroutine(CloseDelay());
			GUILayout.FlexibleSpace();
			GUILayout.EndVertical();
			GUILayout.EndArea();
		}
	}
	IEnumerator RamDelay ()
	{	
		ramTime = true;
		lookAtDoor = true;
		yield return new WaitForSeconds(1);
		ramTime = false;
		canRam = true;//We need this to make our player cause force by ramming.
	}
	IEnumerator OpenDelay ()
	{	
		yield return new WaitForSeconds(0.6f);
		// Clears atFinalDoor on the camera's SeeMyrtle and restores pausing before this component
		// is destroyed.
		Destroy(GetComponent<OpenableDoor2>());
		Camera.main.GetComponent<SeeMyrtle>().atFinalDoor = false;
		player.GetComponent<PauseMenu>().canPause = true;
		Destroy(this);
	}
	IEnumerator CloseDelay ()
	{	
		yield return new WaitForSeconds(0.04f);
		collided = false;
		Cursor.visible = false;
		Screen.lockCursor = true;
		StartCoroutine(RamDelay());
		// Pausing stays off through the whole ramming phase until OpenDelay turns it back on.
		player.GetComponent<PauseMenu>().canPause = false;
		myrtle.GetComponent<AIPath>().speed = 3;
		
	}
}

/*
 * Runs a jammed door that has to be rammed open. A press inside the trigger freezes the player and
 * shows a prompt, and Continue runs CloseDelay, then RamDelay, which pulls the player to ramStart
 * for one second and then sets canRam. While canRam is set, held input slides the player toward
 * ramEnd and grows ramTimer, and each trigger entry banks ramTimer's whole seconds into
 * ramCounter. Once ramCounter reaches requiredForce, Update hands control back and opens
 * OpenableDoor2, and OpenDelay then removes both components.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class RammableDoor2EXTENDED : MonoBehaviour
{
	public bool enter;

	public Transform player;

	public bool collided;

	public string theMessage;

	public GUIStyle messageStyle;

	public bool ramTime;

	public Transform ramStart;

	/// <summary>
	/// Set by RamDelay and cleared in the frame the door opens, so the opening branch in Update
	/// runs only once.
	/// </summary>
	public bool canRam;

	public Transform ramEnd;

	public int ramCounter;

	/// <summary>
	/// Total seconds of held ram input; it is never reset here, so each trigger entry banks the
	/// running total. Example: 1.2 s held, then an entry gives counter (int)(0+1.2)=1; at 2.5 s
	/// total the next entry gives (int)(1+2.5)=3.
	/// </summary>
	public float ramTimer;

	public int requiredForce;

	public AudioClip ramSound;

	public bool lookAtDoor;

	public AudioClip breakSound;

	public bool cellarDoor;

	public GameObject myrtle;

	public bool ramBadge;

	public bool firstRam;

	public GameObject kong;

	public bool gotBadge;

	public GUISkin mainSkin;

	public bool finalExtended;

	public virtual void Start()
	{
	}

	/// <summary>
	/// As RammableDoor's: a click or A at the door opens the prompt, holding space or the right
	/// trigger rams, and enough force opens the door through OpenableDoor2.
	/// </summary>
	public virtual void Update ()
	{	bool _true= true;
		// Uses the player's own height, so the ram slide only moves horizontally.
		Vector3 ramEndPos = new Vector3(ramEnd.position.x, player.position.y, ramEnd.position.z);
		if(enter == _true && (Input.GetMouseButtonDown(0) || Input.GetButtonDown("360_AButton")) && collided == false && player.GetComponent<PauseMenuEXTENDED>().paused == false){
			Cursor.visible = true;
			Screen.lockCursor = false;
			player.GetComponent<PauseMenuEXTENDED>().canPause = false;
			Camera.main.GetComponent<MouseLook>().enabled = false;
			player.GetComponent<MouseLook>().enabled = false;
			Camera.main.GetComponent<CameraBob1>().enabled = false;
			player.GetComponent<LindaControls1>().canControl = false;
			player.GetComponent<AudioSource>().mute = true;
			collided = true;
		}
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
			// cellarDoor only decides whether the break sound plays; the door opens either way.
			if(cellarDoor == _true)
			GetComponent<AudioSource>().PlayOneShot(breakSound);
		}
		if(lookAtDoor == _true){
			// Keeps only the yaw, so slerping toward it levels the camera's pitch and roll.
			Quaternion newRotation = Quaternion.Euler(0,Camera.main.transform.localEulerAngles.y,0);
			Camera.main.transform.localRotation = Quaternion.Slerp(Camera.main.transform.localRotation, newRotation, Time.deltaTime*6);
		}
		if(ramTime == _true){
			player.transform.position = Vector3.Lerp(player.position, ramStart.position, Time.deltaTime*2) ;
			player.transform.rotation = Quaternion.Lerp(player.transform.rotation, ramStart.transform.rotation, Time.deltaTime*2) ;
		}
		// Advances only while exactly one of space or the right trigger is held. With both held,
		// neither this branch nor the return branch below applies, so the player stays put.
		if(canRam == _true && (Input.GetKey("space") != (Input.GetAxis ("360_RightTrigger") > 0))){
			player.transform.position = Vector3.Lerp(player.position, ramEndPos, Time.deltaTime*0.4f) ;
			player.transform.rotation = Quaternion.Lerp(player.transform.rotation, ramEnd.transform.rotation, Time.deltaTime*1) ;
			ramTimer = ramTimer + 1*Time.deltaTime;
		}
		// With nothing held, the player returns toward ramStart at 14 times the frame time, far
		// faster than the 0.4 ram slide, which readies the next run.
		if(canRam == _true && !Input.GetKey("space") && Input.GetAxis ("360_RightTrigger") == 0){
			player.transform.position = Vector3.Lerp(player.position, ramStart.position, Time.deltaTime*14) ;
			player.transform.rotation = Quaternion.Lerp(player.transform.rotation, ramStart.transform.rotation, Time.deltaTime*3) ;
		}
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		if (other.CompareTag("Player"))
		{
			enter = true;
		}
		if (other.CompareTag("Player") && canRam)
		{
			ramCounter = (int)(ramCounter + ramTimer);
		}
		// The ram sound plays only on hits that leave the door shut; the hit that reaches
		// requiredForce is handled by Update.
		if (other.CompareTag("Player") && canRam && ramCounter < requiredForce)
		{
			((AudioSource)GetComponent(typeof(AudioSource))).clip = ramSound;
			((AudioSource)GetComponent(typeof(AudioSource))).Play();
		}
	}

	public virtual void OnTriggerExit(Collider other)
	{
		if (other.CompareTag("Player"))
		{
			enter = false;
		}
	}

	public virtual void OnGUI()
	{
		GUI.skin = mainSkin;
		GUIStyle boxStyle = "box";
		if (collided)
		{
			((AIPath)myrtle.GetComponent(typeof(AIPath))).speed = 0;
			GUILayout.BeginArea(new Rect(Screen.width / 2 - 300, Screen.height / 1 - 240, 600f, 300f), boxStyle);
			GUILayout.BeginVertical();
			GUILayout.FlexibleSpace();
			GUILayout.Label("Damnit! It's jammed!", messageStyle);
			if (GUILayout.Button("Continue") || Input.GetButtonDown("360_AButton"))
			{
				StartCoroutine(CloseDelay());
			}
			GUILayout.FlexibleSpace();
			GUILayout.EndVertical();
			GUILayout.EndArea();
		}
	}

	/// <summary>
	/// For the first second, ramTime pulls the player to ramStart and input does not count; only
	/// after that does canRam let holding build force.
	/// </summary>
	public virtual IEnumerator RamDelay()
	{
		ramTime = true;
		lookAtDoor = true;
		yield return new WaitForSeconds(1f);
		ramTime = false;
		canRam = true;
	}

	public virtual IEnumerator OpenDelay()
	{
		yield return new WaitForSeconds(0.6f);
		UnityEngine.Object.Destroy(GetComponent(typeof(OpenableDoor2)));
		((SeeMyrtleEXTENDED)Camera.main.GetComponent(typeof(SeeMyrtleEXTENDED))).rammingFinalDoor = false;
		((PauseMenuEXTENDED)player.GetComponent(typeof(PauseMenuEXTENDED))).canPause = true;
		UnityEngine.Object.Destroy(this);
	}

	/// <summary>
	/// Closes the prompt after 0.04 s, relocks the cursor and starts RamDelay. It also flags
	/// ramming on the camera's SeeMyrtleEXTENDED, blocks pausing and lets myrtle move again at
	/// speed 3.
	/// </summary>
	public virtual IEnumerator CloseDelay()
	{
		yield return new WaitForSeconds(0.04f);
		collided = false;
		Cursor.visible = false;
		Screen.lockCursor = true;
		StartCoroutine(RamDelay());
		((SeeMyrtleEXTENDED)Camera.main.GetComponent(typeof(SeeMyrtleEXTENDED))).rammingFinalDoor = true;
		((PauseMenuEXTENDED)player.GetComponent(typeof(PauseMenuEXTENDED))).canPause = false;
		((AIPath)myrtle.GetComponent(typeof(AIPath))).speed = 3;
	}

	public virtual void Main()
	{
	}
}

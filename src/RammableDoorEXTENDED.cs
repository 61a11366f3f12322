/*
 * Handles a jammed door that opens by ramming. A click or A press inside the trigger freezes the
 * player and shows instructions, and Continue or A runs CloseDelay, then RamDelay, which pulls the
 * player to ramStart for one second before canRam is set. Holding space or the right trigger then
 * slides the player toward ramEnd and grows ramTimer, and trigger entries bank its whole seconds
 * into ramCounter. Reaching requiredForce restores control and opens OpenableDoor2, and OpenDelay
 * removes both components. A stat is submitted when the first continuous hold on the firstDoor
 * reaches requiredForce seconds.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class RammableDoorEXTENDED : MonoBehaviour
{
	public bool enter;

	public Transform player;

	public bool collided;

	public string theMessage;

	public GUIStyle messageStyle;

	public bool ramTime;

	public Transform ramStart;

	public bool canRam;

	public Transform ramEnd;

	public int ramCounter;

	public float ramTimer;

	public int requiredForce;

	public AudioClip ramSound;

	public bool lookAtDoor;

	public AudioClip breakSound;

	public bool cellarDoor;

	public bool ramBadge;

	public bool firstRam;

	public GameObject kong;

	public bool gotBadge;

	public GameObject exitObject;

	/// <summary>
	/// Read only by the stat check in Update.
	/// </summary>
	public bool firstDoor;

	/// <summary>
	/// Rewritten every frame from ramEnd, with the player's height, so the ram slide stays
	/// horizontal.
	/// </summary>
	public Vector3 ramEndPos;

	public GUISkin mainSkin;

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		ramEndPos.x = ramEnd.position.x;
		ramEndPos.y = player.position.y;
		ramEndPos.z = ramEnd.position.z;
		// Checked before the opening branches while collided is still false, so the A press that
		// opens the prompt cannot also close it in the same frame.
		if (collided && Input.GetButtonDown("360_AButton"))
		{
			StartCoroutine(CloseDelay());
		}
		if (enter && Input.GetMouseButtonDown(0) && !collided && !((PauseMenuEXTENDED)player.GetComponent(typeof(PauseMenuEXTENDED))).paused)
		{
			Cursor.visible = true;
			Screen.lockCursor = false;
			((PauseMenuEXTENDED)player.GetComponent(typeof(PauseMenuEXTENDED))).canPause = false;
			((MouseLook)Camera.main.GetComponent(typeof(MouseLook))).enabled = false;
			((MouseLook)player.GetComponent(typeof(MouseLook))).enabled = false;
			((CameraBob1)Camera.main.GetComponent(typeof(CameraBob1))).enabled = false;
			((LindaControls1)player.GetComponent(typeof(LindaControls1))).canControl = false;
			((AudioSource)player.GetComponent(typeof(AudioSource))).mute = true;
			collided = true;
		}
		// Unlike the mouse path above, this path leaves the cursor hidden and locked.
		if (enter && Input.GetButtonDown("360_AButton") && !collided && !((PauseMenuEXTENDED)player.GetComponent(typeof(PauseMenuEXTENDED))).paused)
		{
			((PauseMenuEXTENDED)player.GetComponent(typeof(PauseMenuEXTENDED))).canPause = false;
			((MouseLook)Camera.main.GetComponent(typeof(MouseLook))).enabled = false;
			((MouseLook)player.GetComponent(typeof(MouseLook))).enabled = false;
			((CameraBob1)Camera.main.GetComponent(typeof(CameraBob1))).enabled = false;
			((LindaControls1)player.GetComponent(typeof(LindaControls1))).canControl = false;
			((AudioSource)player.GetComponent(typeof(AudioSource))).mute = true;
			collided = true;
		}
		if (ramCounter >= requiredForce && canRam)
		{
			canRam = false;
			((MouseLook)Camera.main.GetComponent(typeof(MouseLook))).enabled = true;
			((MouseLook)player.GetComponent(typeof(MouseLook))).enabled = true;
			((CameraBob1)Camera.main.GetComponent(typeof(CameraBob1))).enabled = true;
			((LindaControls1)player.GetComponent(typeof(LindaControls1))).canControl = true;
			((AudioSource)player.GetComponent(typeof(AudioSource))).mute = false;
			((OpenableDoor2)GetComponent(typeof(OpenableDoor2))).enabled = true;
			((OpenableDoor2)GetComponent(typeof(OpenableDoor2))).open = true;
			((OpenableDoor2)GetComponent(typeof(OpenableDoor2))).close = false;
			((OpenableDoor2)GetComponent(typeof(OpenableDoor2))).timeToSound = true;
			StartCoroutine(OpenDelay());
			lookAtDoor = false;
			if (cellarDoor)
			{
				((AudioSource)GetComponent(typeof(AudioSource))).PlayOneShot(breakSound);
			}
		}
		if (lookAtDoor)
		{
			Quaternion quaternion = Quaternion.Euler(0, Camera.main.transform.localEulerAngles.y, 0f);
			Camera.main.transform.localRotation = Quaternion.Slerp(Camera.main.transform.localRotation, quaternion, Time.deltaTime * 6);
		}
		if (ramTime)
		{
			player.transform.position = Vector3.Lerp(player.position, ramStart.position, Time.deltaTime * 2);
			player.transform.rotation = Quaternion.Lerp(player.transform.rotation, ramStart.transform.rotation, Time.deltaTime * 2);
		}
		// Space alone, or the trigger alone in the next branch, advances the ram. With both held,
		// neither these branches nor the return branch apply.
		if (canRam && Input.GetKey("space") && Input.GetAxis("360_RightTrigger") == 0)
		{
			player.transform.position = Vector3.Lerp(player.position, ramEndPos, Time.deltaTime * 0.4f);
			player.transform.rotation = Quaternion.Lerp(player.transform.rotation, ramEnd.transform.rotation, Time.deltaTime * 1);
			ramTimer += 1 * Time.deltaTime;
		}
		if (canRam && !(Input.GetAxis("360_RightTrigger") <= 0) && !Input.GetKey("space"))
		{
			player.transform.position = Vector3.Lerp(player.position, ramEndPos, Time.deltaTime * 0.4f);
			player.transform.rotation = Quaternion.Lerp(player.transform.rotation, ramEnd.transform.rotation, Time.deltaTime * 1);
			ramTimer += 1 * Time.deltaTime;
		}
		// firstRam lets this fire once per component, on the first press. ramBadge can therefore
		// be true only from that press until the first full release clears it below.
		if (canRam && Input.GetKeyDown("space") && !firstRam || canRam && !(Input.GetAxis("360_RightTrigger") <= 0) && !firstRam)
		{
			firstRam = true;
			ramBadge = true;
		}
		// Compares raw ramTimer, not ramCounter, with requiredForce. With requiredForce 3, the
		// first hold must last 3 s without letting go.
		if (ramBadge && !(ramTimer < (float)requiredForce) && canRam && firstDoor)
		{
			gotBadge = true;
			// Sends the stat through Application.ExternalCall to the page hosting the game.
			Application.ExternalCall("kongregate.stats.submit", "Forced Entry", 1);
		}
		if (canRam && !Input.GetKey("space") && canRam && Input.GetAxis("360_RightTrigger") == 0)
		{
			// The fast return toward ramStart lets a fresh run begin, and clearing ramBadge ends
			// any chance at the stat.
			player.transform.position = Vector3.Lerp(player.position, ramStart.position, Time.deltaTime * 14);
			player.transform.rotation = Quaternion.Lerp(player.transform.rotation, ramStart.transform.rotation, Time.deltaTime * 3);
			ramBadge = false;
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
			// Truncation means less than one accumulated second adds nothing. Example: counter 1
			// and ramTimer 2.5 give (int)3.5 = 3.
			ramCounter = (int)(ramCounter + ramTimer);
		}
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
			GUILayout.BeginArea(new Rect(Screen.width / 2 - 300, Screen.height / 1 - 240, 600f, 300f), boxStyle);
			GUILayout.BeginVertical();
			GUILayout.FlexibleSpace();
			GUILayout.Label("It's jammed, but I might be able to force it open.\nI would need to ram it a couple times.\n\n-Press and hold SPACE-", messageStyle);
			if (GUILayout.Button("Continue"))
			{
				StartCoroutine(CloseDelay());
			}
			GUILayout.FlexibleSpace();
			GUILayout.EndVertical();
			GUILayout.EndArea();
		}
	}

	/// <summary>
	/// Switches mouse look off on both camera and player, pulls the player to ramStart with the
	/// camera levelling, and after one second sets canRam.
	/// </summary>
	public virtual IEnumerator RamDelay()
	{
		((MouseLook)Camera.main.GetComponent(typeof(MouseLook))).enabled = false;
		((MouseLook)player.GetComponent(typeof(MouseLook))).enabled = false;
		ramTime = true;
		lookAtDoor = true;
		yield return new WaitForSeconds(1f);
		ramTime = false;
		canRam = true;
	}

	/// <summary>
	/// Waits 0.6 s for OpenableDoor2 to swing the door, then removes it, re-enables pausing and
	/// mouse look, and destroys this component.
	/// </summary>
	public virtual IEnumerator OpenDelay()
	{
		yield return new WaitForSeconds(0.6f);
		UnityEngine.Object.Destroy(GetComponent(typeof(OpenableDoor2)));
		((PauseMenuEXTENDED)player.GetComponent(typeof(PauseMenuEXTENDED))).canPause = true;
		((MouseLook)Camera.main.GetComponent(typeof(MouseLook))).enabled = true;
		((MouseLook)player.GetComponent(typeof(MouseLook))).enabled = true;
		UnityEngine.Object.Destroy(this);
	}

	public virtual IEnumerator CloseDelay()
	{
		yield return new WaitForSeconds(0.04f);
		collided = false;
		Cursor.visible = false;
		Screen.lockCursor = true;
		StartCoroutine(RamDelay());
	}

	public virtual void Main()
	{
	}
}

/*
 * On the player's first entry into this trigger, pausing is blocked at once, look, movement and
 * player audio are frozen 0.4 seconds later, and otherDoor is unlocked. Six seconds on, control is
 * restored and the component destroys itself. It uses the EXTENDED pause menu and door components
 * rather than PauseMenu, LockedDoor1 and OpenableDoor.
 */
using UnityEngine;
using System.Collections;
[System.Serializable]

public class RadioVoice2EXTENDED : MonoBehaviour {
	public bool collided = false;
	public GameObject player;
	public string theMessage;
	public GUIStyle messageStyle;
	public GameObject cellarDoor;
	public GameObject otherDoor;
	public void Start ()
	{	
	}
	public void Update ()
	{	
	}
	IEnumerator OnTriggerEnter (Collider other)
	{		
		if (other.CompareTag ("Player")) {
			player.GetComponent<PauseMenuEXTENDED>().canPause = false;
			yield return new WaitForSeconds(0.4f);
			Camera.main.GetComponent<MouseLook>().enabled = false;
			player.GetComponent<MouseLook>().enabled = false;
			Camera.main.GetComponent<CameraBob1>().enabled = false;
			player.GetComponent<LindaControls1>().canControl = false;
			player.GetComponent<AudioSource>().mute = true;
			Destroy(otherDoor.GetComponent<LockedDoor1EXTENDED>());
			otherDoor.GetComponent<OpenableDoorEXTENDED>().enabled = true;
			yield return new WaitForSeconds(6);
			Camera.main.GetComponent<MouseLook>().enabled = true;
			player.GetComponent<MouseLook>().enabled = true;
			Camera.main.GetComponent<CameraBob1>().enabled = true;
			player.GetComponent<LindaControls1>().canControl = true;
			player.GetComponent<AudioSource>().mute = false;
			collided = false;
			Cursor.visible = false;
			Screen.lockCursor = true;
			player.GetComponent<PauseMenuEXTENDED>().canPause = true;
			// Destroying only this component keeps the trigger from replaying the sequence, while
			// the collider and object stay.
			Destroy (this);
		}
	}
}

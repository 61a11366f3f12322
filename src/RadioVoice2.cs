/*
 * When the player enters this trigger, player control is frozen for six seconds while another door
 * is unlocked, then control returns and the component removes itself. OnTriggerEnter runs as a
 * coroutine, so its two waits split the scene into a 0.4 second lead-in, before which only pausing
 * is blocked, and a six second hold with look, movement and player audio off.
 */
using UnityEngine;
using System.Collections;
[System.Serializable]

public class RadioVoice2 : MonoBehaviour {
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
		player.GetComponent<PauseMenu>().canPause = false;
		yield return new WaitForSeconds(0.4f);
		Camera.main.GetComponent<MouseLook>().enabled = false;
		player.GetComponent<MouseLook>().enabled = false;
		Camera.main.GetComponent<CameraBob1>().enabled = false;
		player.GetComponent<LindaControls1>().canControl = false;
		player.GetComponent<AudioSource>().mute = true;
		// Removing LockedDoor1 and enabling OpenableDoor on otherDoor is what leaves that door
		// openable once control returns.
		Destroy(otherDoor.GetComponent<LockedDoor1>());
		otherDoor.GetComponent<OpenableDoor>().enabled = true;
		yield return new WaitForSeconds(6);
		Camera.main.GetComponent<MouseLook>().enabled = true;
		player.GetComponent<MouseLook>().enabled = true;
		Camera.main.GetComponent<CameraBob1>().enabled = true;
		player.GetComponent<LindaControls1>().canControl = true;
		player.GetComponent<AudioSource>().mute = false;
		collided = false;
		Cursor.visible = false;
		Screen.lockCursor = true;
		player.GetComponent<PauseMenu>().canPause = true;
			Destroy (this);
		}
	}
}

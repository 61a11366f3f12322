/*
 * Works the same way as the scene_1 radio voice but with the EXTENDED pause and door components.
 * On entry of something tagged Player, pausing stops at once, controls and player audio freeze 0.4
 * s later, and after another 6 s the cursor is freed and theMessage is shown. Continue or A calls
 * Delay. Delay restores controls and pausing, plays the cellar door's unlock sound, removes
 * LockedDoor1EXTENDED, enables OpenableDoorEXTENDED and destroys this component.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class RadioVoice1EXTENDED : MonoBehaviour
{
	public bool collided = false;
	public GameObject player;
	public string theMessage;
	public GUIStyle messageStyle;
	public GameObject cellarDoor;
	public GameObject otherDoor;
	public GUISkin mainSkin;
	
	public void Start()
	{
	}
	
	public void Update()
	{	
		// A only works after the trigger coroutine has set collided, about 6.4 s after entry.
		if (collided && Input.GetButtonDown("360_AButton"))
		Delay();
	}
	
	/// <summary>
	/// Runs as a coroutine, so the waits spread the freeze and the prompt over later frames.
	/// </summary>
	public IEnumerator OnTriggerEnter(Collider other)
	{
		if (other.CompareTag("Player"))
		{
			player.GetComponent<PauseMenuEXTENDED>().canPause = false;
			yield return new WaitForSeconds(0.4f);
			Camera.main.GetComponent<MouseLook>().enabled = false;
			player.GetComponent<MouseLook>().enabled = false;
			Camera.main.GetComponent<CameraBob1>().enabled = false;
			player.GetComponent<LindaControls1>().canControl = false;
			player.GetComponent<AudioSource>().mute = true;
			yield return new WaitForSeconds(6f);
			Cursor.visible = true;
			Screen.lockCursor = false;
			collided = true;
		}
	}
	
	public void OnGUI()
	{
		GUI.skin = mainSkin;
		GUIStyle box = "box";
		
		if (collided)
		{
			GUILayout.BeginArea(new Rect((Screen.width / 2) - 300, Screen.height - 240, 600, 200), box);
			GUILayout.BeginVertical();
			GUILayout.FlexibleSpace();
			GUILayout.Label(theMessage, messageStyle);
			if (GUILayout.Button("Continue"))
			Delay();
			GUILayout.FlexibleSpace();
			GUILayout.EndVertical();
			GUILayout.EndArea();
		}
	}
	
	public void Delay()
	{
		Camera.main.GetComponent<MouseLook>().enabled = true;
		player.GetComponent<MouseLook>().enabled = true;
		Camera.main.GetComponent<CameraBob1>().enabled = true;
		player.GetComponent<LindaControls1>().canControl = true;
		player.GetComponent<AudioSource>().mute = false;
		collided = false;
		
		Cursor.visible = false;
		Screen.lockCursor = true;
		
		// The sound is played before the lock component is destroyed, and the openable door script
		// is enabled after it.
		cellarDoor.GetComponent<LockedDoor1EXTENDED>().UnlockSound();
		Destroy(cellarDoor.GetComponent<LockedDoor1EXTENDED>());
		cellarDoor.GetComponent<OpenableDoorEXTENDED>().enabled = true;
		player.GetComponent<PauseMenuEXTENDED>().canPause = true;
		// Destroying only this component stops further prompts while the GameObject remains.
		Destroy(this);
	}
}

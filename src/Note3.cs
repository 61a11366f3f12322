/*
 * Opens a note overlay when the player clicks inside this object's trigger, provided the game
 * isn't paused and myrtle is inactive. Update locks player look, bob, movement, pausing and audio
 * and sets collided. OnGUI reads collided to draw a Continue button. Clicking the button gives
 * control back and starts Delay, which clears collided and re-enables pausing after a short wait.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
[Serializable]
public class Note3 : MonoBehaviour
{
	public bool collided;

	public GameObject player;

	public string theMessage;

	public bool enter;

	public GUIStyle messageStyle;

	public GameObject myrtle;

	public GUISkin mainSkin;

	public GUITexture noteHUD;

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		// collided blocks repeated clicks while the note is open. player needs a PauseMenu
		// component for the paused check.
		if (enter && Input.GetMouseButtonDown(0) && !collided && ((PauseMenu)player.GetComponent(typeof(PauseMenu))).paused == false && !myrtle.activeInHierarchy)
		{
			// Unlocking and showing the cursor lets the player click Continue.
			Cursor.visible = true;
			Screen.lockCursor = false;
			((MouseLook)Camera.main.transform.GetComponent(typeof(MouseLook))).enabled = false;
			((MouseLook)player.transform.GetComponent(typeof(MouseLook))).enabled = false;
			((CameraBob1)Camera.main.transform.GetComponent(typeof(CameraBob1))).enabled = false;
			((LindaControls1)player.transform.GetComponent(typeof(LindaControls1))).canControl = false;
			((PauseMenu)player.transform.GetComponent(typeof(PauseMenu))).canPause = false;
			((AudioSource)player.transform.GetComponent(typeof(AudioSource))).mute = true;
			((Behaviour)noteHUD).enabled = true;
			// collided keeps the note drawn in OnGUI until Delay resets it.
			collided = true;
		}
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		// enter tracks whether the Player-tagged object is inside the trigger. OnTriggerExit
		// clears it.
		if (other.gameObject.tag == "Player")
		{
			enter = true;
		}
	}

	public virtual void OnTriggerExit(Collider other)
	{
		if (other.gameObject.tag == "Player")
		{
			enter = false;
		}
	}

	public virtual void OnGUI()
	{
		GUI.skin = mainSkin;
		// The string converts to a style taken from the current skin, which is why the skin is
		// assigned first.
		GUIStyle boxStyle = "box";
		if (collided)
		{
			// For a 1280x720 screen the box starts at x=640-250=390 and y=360-300=60, and is 500
			// wide.
			GUILayout.BeginArea(new Rect(Screen.width / 2 - 250, Screen.height / 2 - 300, 500f, 2000f), boxStyle);
			GUILayout.BeginVertical();
			// The two flexible spaces keep the button vertically centred in the area.
			GUILayout.FlexibleSpace();
			if (GUILayout.Button("Continue"))
			{
				((MouseLook)Camera.main.transform.GetComponent(typeof(MouseLook))).enabled = true;
				((MouseLook)player.transform.GetComponent(typeof(MouseLook))).enabled = true;
				((CameraBob1)Camera.main.transform.GetComponent(typeof(CameraBob1))).enabled = true;
				((LindaControls1)player.transform.GetComponent(typeof(LindaControls1))).canControl = true;
				((AudioSource)player.transform.GetComponent(typeof(AudioSource))).mute = false;
				Cursor.visible = false;
				Screen.lockCursor = true;
				((Behaviour)noteHUD).enabled = false;
				// collided is left set until Delay runs, so the note cannot be reopened during the
				// wait and pausing stays off.
				StartCoroutine(Delay());
			}
			GUILayout.FlexibleSpace();
			GUILayout.EndVertical();
			GUILayout.EndArea();
		}
	}

	public virtual IEnumerator Delay()
	{
		// The 0.06 second wait uses scaled time.
		yield return new WaitForSeconds(0.06f);
		collided = false;
		((PauseMenu)player.transform.GetComponent(typeof(PauseMenu))).canPause = true;
	}
}

/*
 * Shows a "Take It" prompt for a pickup while the Player is inside its trigger and the player
 * clicks or presses A. Opening the prompt freezes look, camera bob, movement and player audio, and
 * blocks pausing. Pausing goes through PauseMenu in scene_1 and PauseMenuEXTENDED in any other
 * scene. Taking the item, by button or A, calls Delay2, which undoes those locks and starts Delay.
 * Delay hides this object, turns on hallCollider and removes this component.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class RadioPickup : MonoBehaviour
{
	public bool collided = false;
	public GameObject player;
	public string theMessage;
	public bool enter;
	public GUIStyle messageStyle;
	public GameObject hallCollider;
	public GUISkin mainSkin;
	
	/// <summary>
	/// Starts false and is set only by Delay3, 0.06 s after an A press opens the prompt. It is
	/// never cleared. Taking the item with A therefore works only when A also opened the prompt; a
	/// mouse-opened prompt needs the button.
	/// </summary>
	private bool pressed;
	
	public void Start()
	{
	}
	
	public void Update()
	{
		// Requiring pressed keeps the same A press that opened the prompt from also taking the
		// item in that frame.
		if (collided && pressed && Input.GetButtonDown("360_AButton"))
		Delay2();
	
		// The scene name picks which pause component is locked. Delay2 makes the same choice when
		// it unlocks pausing.
		if (Application.loadedLevelName == "scene_1")
		{
			// Clicking frees the cursor so the GUI button can be used. The A branches leave it
			// locked.
			if (enter && Input.GetMouseButtonDown(0) && !collided && 
			!player.GetComponent<PauseMenu>().paused)
			{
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
			
			if (enter && Input.GetButtonDown("360_AButton") && !collided && 
				!player.GetComponent<PauseMenu>().paused && !pressed)
			{
				// Delay3 also sets pressed, so this branch cannot start a second delay while
				// waiting and cannot reopen the prompt after it is taken.
				StartCoroutine(Delay3());
				player.GetComponent<PauseMenu>().canPause = false;
				Camera.main.GetComponent<MouseLook>().enabled = false;
				player.GetComponent<MouseLook>().enabled = false;
				Camera.main.GetComponent<CameraBob1>().enabled = false;
				player.GetComponent<LindaControls1>().canControl = false;
				player.GetComponent<AudioSource>().mute = true;
				collided = true;	
			}
		}
		
		else
		{
			if (enter && Input.GetMouseButtonDown(0) && !collided && 
			!player.GetComponent<PauseMenuEXTENDED>().paused)
			{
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
			
			if (enter && Input.GetButtonDown("360_AButton") && !collided && 
				!player.GetComponent<PauseMenuEXTENDED>().paused && !pressed)
			{
				StartCoroutine(Delay3());
				player.GetComponent<PauseMenuEXTENDED>().canPause = false;
				Camera.main.GetComponent<MouseLook>().enabled = false;
				player.GetComponent<MouseLook>().enabled = false;
				Camera.main.GetComponent<CameraBob1>().enabled = false;
				player.GetComponent<LindaControls1>().canControl = false;
				player.GetComponent<AudioSource>().mute = true;
				collided = true;	
			}
		}
	}
	
	public void OnTriggerEnter(Collider other)
	{
		if (other.CompareTag("Player"))
		enter = true;
	}
	
	public void OnTriggerExit(Collider other)
	{
		if (other.CompareTag("Player"))
		enter = false;
	}
	
	public void OnGUI()
	{
		GUI.skin = mainSkin;
		GUIStyle box = "box";
		
		if (collided)
		{
			// Uses the same 600x200 box as the other prompts, centred horizontally with its top
			// 240 px above the bottom edge.
			GUILayout.BeginArea(new Rect((Screen.width / 2) - 300, Screen.height - 240, 600, 200), box);
			GUILayout.BeginVertical();
			GUILayout.FlexibleSpace();
			GUILayout.Label("There's a baby monitor here. Strange...", messageStyle);
			if (GUILayout.Button("Take It"))
			Delay2();
			GUILayout.FlexibleSpace();
			GUILayout.EndVertical();
			GUILayout.EndArea();
		}
	}
	
	/// <summary>
	/// Waits 0.03 s before tearing down. The lines after SetActive(false) still run because no
	/// further yield comes before them. Destroy(this) removes only this component.
	/// </summary>
	public IEnumerator Delay()
	{
		yield return new WaitForSeconds(0.03f);
		this.gameObject.SetActive(false);
		hallCollider.SetActive(true);
		Destroy(this);
	}
	
	/// <summary>
	/// Reverses every lock the opening branches applied and locks the cursor again. Clearing
	/// collided first hides the prompt on the next GUI pass.
	/// </summary>
	public void Delay2()
	{
		collided = false;
		Camera.main.GetComponent<MouseLook>().enabled = true;
		player.GetComponent<MouseLook>().enabled = true;
		Camera.main.GetComponent<CameraBob1>().enabled = true;
		player.GetComponent<LindaControls1>().canControl = true;
		player.GetComponent<AudioSource>().mute = false;
		
		if (Application.loadedLevelName == "scene_1")
		player.GetComponent<PauseMenu>().canPause = true;
		else
		player.GetComponent<PauseMenuEXTENDED>().canPause = true;
		
		Cursor.visible = false;
		Screen.lockCursor = true;
		
		StartCoroutine(Delay());
	}
	
	public IEnumerator Delay3()
	{
		yield return new WaitForSeconds(0.06f);
		pressed = true;
	}
}

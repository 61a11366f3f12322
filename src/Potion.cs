/*
 * Runs a potion prompt that survives scene loads until the "menu" scene loads. In scene_1, while a
 * collider tagged "Sight" is inside its trigger, a mouse click or gamepad A press freezes look,
 * camera bob, movement and player audio, blocks pausing, and sets collided so OnGUI draws the
 * prompt. Drinking by button or A sets flags on the exit's WinGame and the camera's SeeMyrtle,
 * then runs FartDelay. FartDelay fades out, mutes the music, plays the clip, and hands off to
 * WinGame.Delay.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Potion : MonoBehaviour
{
	public Transform player;
	public bool collided = false;
	public string theMessage;
	public GUIStyle messageStyle;
	public GameObject lockedDoor;
	public bool enter = false;
	public GameObject myrtleTrigger;
	public GameObject theKey;
	public GameObject woodenChest;
	public GameObject myrtle;
	public AudioClip fart;
	public GameObject chase;
	public GameObject kong;
	public GameObject exit;
	public AudioSource nearLoop;
	public AudioSource farLoop;
	public GUISkin mainSkin;
	
	private bool canPressA = true;
	
	public void Start()
	{
		// Both the object and this component are kept across scene loads. The "menu" check in
		// Update is what ends that.
		MonoBehaviour.DontDestroyOnLoad(gameObject);
		MonoBehaviour.DontDestroyOnLoad(this);
	}
	
	public void Update()
	{
		// Gamepad "Drink". Requires canPressA, which starts true and is set again by PressADelay
		// 0.06 s after an A press opens the prompt, so that press does not also drink.
		if (collided && canPressA && Input.GetButtonDown("360_AButton"))
		{
			// Clearing collided hides the prompt on the next OnGUI pass and stops this branch from
			// firing again.
			canPressA = false;
			collided = false;
			Cursor.visible = false;
			Screen.lockCursor = true;
			StartCoroutine(FartDelay());
			exit.GetComponent<WinGame>().lastResort = true;
			exit.GetComponent<WinGame>().canWin = false;
			Camera.main.GetComponent<SeeMyrtle>().triggered = true;
		}
		
		if (Application.loadedLevelName == "scene_1")
		{
			// The mouse path shows and unlocks the cursor so the GUI button can be clicked. The A
			// path below leaves the cursor locked because A makes the choice.
			if (enter && Input.GetMouseButtonDown(0) && !collided && 
				!player.GetComponent<PauseMenu>().paused && 
				!Camera.main.GetComponent<SeeMyrtle>().gameOver)
			{
				Camera.main.GetComponent<SeeMyrtle>().clickedAtPotion = true;
				player.GetComponent<PauseMenu>().canPause = false;
				Cursor.visible = true;
				Screen.lockCursor = false;
				Camera.main.GetComponent<MouseLook>().enabled = false;
				player.GetComponent<MouseLook>().enabled = false;
				Camera.main.GetComponent<CameraBob1>().enabled = false;
				player.GetComponent<LindaControls1>().canControl = false;
				player.GetComponent<AudioSource>().mute = true;
				Camera.main.GetComponent<SeeMyrtle>().paused = true;
				collided = true;
			}
			
			if (enter && Input.GetButtonDown("360_AButton") && !collided && 
				!player.GetComponent<PauseMenu>().paused && 
				!Camera.main.GetComponent<SeeMyrtle>().gameOver && 
				canPressA)
			{
				canPressA = false;
				StartCoroutine(PressADelay());
				Camera.main.GetComponent<SeeMyrtle>().clickedAtPotion = true;
				player.GetComponent<PauseMenu>().canPause = false;
				Camera.main.GetComponent<MouseLook>().enabled = false;
				player.GetComponent<MouseLook>().enabled = false;
				Camera.main.GetComponent<CameraBob1>().enabled = false;
				player.GetComponent<LindaControls1>().canControl = false;
				player.GetComponent<AudioSource>().mute = true;
				Camera.main.GetComponent<SeeMyrtle>().paused = true;
				collided = true;
			}	
		}
	
		if (Application.loadedLevelName == "menu")
		{
			// The object outlives scene loads, so it is removed here once the menu scene is
			// active.
			Destroy(this.gameObject);
		}
	}
	
	public void OnTriggerEnter(Collider other)
	{
		if (other.CompareTag("Sight"))
		enter = true;
	}
	
	public void OnTriggerExit(Collider other)
	{
		if (other.CompareTag("Sight"))
		enter = false;
	}
	
	public void OnGUI()
	{
		GUI.skin = mainSkin;
		GUIStyle box = "box";
		
		if (collided)
		{
			// While the prompt is up, each OnGUI pass zeroes myrtle's path speed and walk
			// animation speed. Nothing in this class restores them.
			myrtle.GetComponent<AIPath>().speed = 0;
			myrtle.GetComponent<Animation>()["jillison_walk"].speed = 0;
			// Draws a 600x200 box centred horizontally with its top 240 px above the bottom edge.
			// On a 1920x1080 screen it spans x 660 to 1260 and y 840 to 1040.
			GUILayout.BeginArea(new Rect((Screen.width / 2) - 300, Screen.height - 240, 600, 200), box);
			GUILayout.BeginVertical();
			GUILayout.FlexibleSpace();
			GUILayout.Label("There's some kind of purple fluid in the bottle. \n \nOh, what the hell...", messageStyle);
			// This is the mouse path for drinking. Unlike the A path in Update, it leaves the
			// cursor state and canPressA as they are.
			if (GUILayout.Button("Drink It"))
			{
				collided = false;
				StartCoroutine(FartDelay());
				exit.GetComponent<WinGame>().lastResort = true;
				exit.GetComponent<WinGame>().canWin = false;
				Camera.main.GetComponent<SeeMyrtle>().triggered = true;
			}
			GUILayout.FlexibleSpace();
			GUILayout.EndVertical();
			GUILayout.EndArea();
		}
	}
	
	/// <summary>
	/// Fades out and mutes the chase and both music loops at once. It waits 2 s, plays the fart
	/// clip on this object's AudioSource, and waits the clip's length before starting the exit's
	/// WinGame.Delay. That coroutine runs on this component.
	/// </summary>
	public IEnumerator FartDelay()
	{
		Camera.main.GetComponent<FadeInOut>().fadeOut();
		chase.GetComponent<AudioSource>().mute = true;
		farLoop.mute = true;
		nearLoop.mute = true;
		yield return new WaitForSeconds(2f);
		GetComponent<AudioSource>().clip = fart;
		GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds(fart.length);
		Camera.main.GetComponent<SeeMyrtle>().triggered = true;
		StartCoroutine(exit.GetComponent<WinGame>().Delay());
	}
	
	public IEnumerator PressADelay()
	{
		yield return new WaitForSeconds(0.06f);
		canPressA = true;
	}
}

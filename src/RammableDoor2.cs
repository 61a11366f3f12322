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
	/// Only this door's trigger events and coroutines are shown; its ramming count follows the same
	/// rule as RammableDoor.
	/// </summary>
	public void OnTriggerEnter (Collider other)
	{	bool _true= true;
		if(other.CompareTag ("Player"))
			enter = true;
		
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
			// Set on every GUI pass while the prompt is up, so the pursuer stays stopped until
			// Continue.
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
		Destroy(GetComponent<OpenableDoor2>());
		// atFinalDoor is cleared only once the door has opened.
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
		// Pausing stays blocked from Continue until OpenDelay, and the pursuer resumes at speed 3
		// as ramming starts.
		player.GetComponent<PauseMenu>().canPause = false;
		myrtle.GetComponent<AIPath>().speed = 3;
		
	}
}

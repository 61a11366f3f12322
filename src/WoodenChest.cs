/*
 * Shows a locked-chest message. Pressing Return inside the trigger freezes the player's look,
 * camera bob and controls, mutes the player's audio and sets collided, which makes OnGUI draw a
 * message box. The Continue button restores all of that, then removes this component, so the
 * message never appears again.
 */
using UnityEngine;

public class WoodenChest : MonoBehaviour {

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
public int ramTimer;
public int requiredForce;

public AudioClip ramSound;

public bool lookAtDoor;

public GUISkin mainSkin;



public void Start () {

}

public void Update () {

// The collided check ignores Return while the box is already open.
if (enter == true && Input.GetKeyDown("return") && !collided)
	{
		(player.GetComponent<MouseLook>() as MouseLook).enabled = false;
		(Camera.main.GetComponent<MouseLook>() as MouseLook).enabled = false;
		(Camera.main.GetComponent<CameraBob1>() as CameraBob1).enabled = false;
		(player.GetComponent<LindaControls1>() as LindaControls1).canControl = false;
		player.GetComponent<AudioSource>().mute = true;
		collided = true;
	}

}

public void OnTriggerEnter (Collider other)
{
if (other.CompareTag("Player"))
	{
	enter = true;
	}
}


public void OnTriggerExit (Collider other)
{
if (other.CompareTag("Player"))	
	{
	enter = false;
	}
}


public void OnGUI () {

GUI.skin = mainSkin;
GUIStyle boxStyle = "box";

if (collided == true)
{

// The 600 by 200 box is centred horizontally. Its top sits 240 pixels above the bottom edge, so it
// ends 40 pixels above it.
GUILayout.BeginArea (new Rect (Screen.width/2 - 300, Screen.height/1 - 240, 600, 200) , boxStyle);

GUILayout.BeginVertical();
GUILayout.FlexibleSpace();

GUILayout.Label ("It's locked, but the key might be \naround here somewhere.", messageStyle);
	
	if (GUILayout.Button ("Continue"))
	{
		collided = false;
		player.GetComponent<MouseLook>().enabled = true;
		Camera.main.GetComponent<MouseLook>().enabled = true;
		Camera.main.GetComponent<CameraBob1>().enabled = true;
		player.GetComponent<LindaControls1>().canControl = true;
		player.GetComponent<AudioSource>().mute = false;
		// This removes only this script, not the chest, so controls and audio must be restored
		// before it.
		Destroy (this);
	}

GUILayout.FlexibleSpace();
GUILayout.EndVertical();

GUILayout.EndArea();		
		
}

}
}

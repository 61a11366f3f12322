using UnityEngine;
using System.Collections;

public class StartLadderScene : MonoBehaviour {
	
	public AudioSource normalChaseMusic;
	public AudioSource ladderMusic;
	public GUITexture blackFadeIn;
	public GameObject player;
	public GameObject ladderObject;
	public GameObject ladderCamera;
	public GameObject sullivanNormal;
	public GameObject sullivanNormalKillZone;
	public GameObject sullivanOnLadder;
	public GameObject mainCam;
	public GameObject bloodCam;
	public GameObject flashlight;
	bool enter;
	bool clicked;
	

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Either a left click or the gamepad A button starts it, but only while something tagged
		// Sight is inside the trigger, and only once.
		if(enter == true && Input.GetMouseButtonDown(0) && !clicked || enter == true && Input.GetButtonDown("360_AButton") && !clicked) {
			clicked = true;
			StartCoroutine("Delay");
		}
	}
	
	/// <summary>
	/// Enter and exit only track Sight-tagged colliders; any other collider leaves the flag
	/// unchanged.
	/// </summary>
	void OnTriggerEnter(Collider other) {
		if(other.CompareTag("Sight")) enter = true;
	}
	
	void OnTriggerExit(Collider other) {
		if(other.CompareTag("Sight")) enter = false;
	}
	
	IEnumerator Delay() {
		yield return new WaitForSeconds(0);
	}
}

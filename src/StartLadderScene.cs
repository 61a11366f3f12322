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
	
	/// <summary>
	/// The ladder scene takes over the chase: the screen fades in from black on the ladder camera,
	/// the ladder music replaces the chase music and Sullivan follows the player up the ladder,
	/// where his catch takes SullivanGameOver's ladder path.
	/// </summary>
	IEnumerator Delay() {
		blackFadeIn.enabled = true;
		normalChaseMusic.Stop();
		ladderMusic.Play();
		yield return new WaitForSeconds(0);
		sullivanNormal.SetActive(false);
		sullivanNormalKillZone.SetActive(false);
		mainCam.SetActive(false);
		bloodCam.SetActive(false);
		flashlight.SetActive(false);
		ladderCamera.SetActive(true);
		ladderObject.SetActive(true);
		player.transform.position = ladderObject.transform.position;
		sullivanOnLadder.SetActive(true);
	}
}

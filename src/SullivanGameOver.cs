/*
 * Runs a kill sequence when the player enters this trigger. After a 1.5-second wait it turns on a
 * blood camera, sets every active AudioSource it finds to volume 0, then raises Sullivan's sources
 * back to 1 so his sounds stay audible. The ladderSullivan flag picks one of two branches. The
 * ground branch disables the player's collider and controls and moves the player to killPosition.
 * The ladder branch moves the player to killPositionLadder and switches on a ladder camera and
 * object. Both branches play the neck-snap clip on this object's AudioSource, set diedOn to a
 * label and load gameOverScene.
 */
using UnityEngine;
using System.Collections;

public class SullivanGameOver : MonoBehaviour
{
public GUITexture blackScreen;
public AudioSource[] audioSourcesToMute;
public Component[] audioSourcesToMute2;
public bool canKill = true;


public GameObject player;
public Transform killPosition;
public Transform killPositionLadder;
public AudioClip neckSnapAndScream;
public string gameOverScene;
public GameObject sullivan;
public GameObject flashlight;

public string diedOn;
public Camera bloodCamera;

public bool ladderSullivan = false;
public GameObject mainCam;
public GameObject ladderCamera;
public GameObject ladderObject;
public GUITexture rightArrow;
public GUITexture leftArrow;
public GUITexture RB;
public GUITexture LB;



public void Start() 
{
// Start keeps only Sullivan's own sources; the trigger later replaces this list with his
// children's sources too.
audioSourcesToMute2 = sullivan.GetComponents(typeof(AudioSource));
if (mainCam == null) mainCam = GameObject.Find("MainCamera");

}

public void Update() 
{


}


private bool enter = false;

/// <summary>
/// Unity runs OnTriggerEnter as a coroutine when it returns IEnumerator, which is what allows the
/// wait below.
/// </summary>
public IEnumerator OnTriggerEnter (Collider other)
{

	if (other.CompareTag("Player"))
	{
		enter = true;
		
		

audioSourcesToMute = GameObject.FindObjectsOfType<AudioSource>();
	
yield return new WaitForSeconds(1.5f);

bloodCamera.enabled = true;

			// The scene is searched again after the wait, so sources that appeared during the 1.5
			// seconds are silenced too.
			audioSourcesToMute = GameObject.FindObjectsOfType<AudioSource>();
		    foreach (AudioSource audioSource in audioSourcesToMute) 
		    {
		            audioSource.volume = 0;
		    } 

		 Destroy (flashlight);

		// The loop above also zeroed Sullivan's sources, children included. Setting them back to 1
		// leaves his sounds audible over the silenced scene.
		audioSourcesToMute2 = sullivan.GetComponentsInChildren(typeof(AudioSource));
		foreach (Component sullivanSource in audioSourcesToMute2) 
		    {
		            (sullivanSource as AudioSource).volume = 1;
		            
		    } 


		    
	if (ladderSullivan == false)
     {
		player.GetComponent<CapsuleCollider>().enabled = false;
				
		player.GetComponent<DynamicCharController>().enabled = false;
		player.GetComponent<MouseLook>().enabled = false;
		mainCam.GetComponent<CameraBob1>().enabled = false;
		player.GetComponent<LindaControls1>().enabled = false;
		player.GetComponent<DynamicCharController>().enabled = false;
		
		player.GetComponent<AudioSource>().volume = 0;
		player.GetComponent<AudioSource>().Stop();
		
			GetComponent<AudioSource>().clip = neckSnapAndScream;
			GetComponent<AudioSource>().loop = false;
			GetComponent<AudioSource>().Play();
		
		
		
		player.transform.position = killPosition.transform.position;
		player.transform.rotation = killPosition.transform.rotation;
		if (ladderSullivan == false) diedOn = "Sullivan";
		if (ladderSullivan == false) Application.LoadLevel(gameOverScene);
	}
	
	
	// In the ladder branch the player's collider stays enabled, and the main camera's MouseLook
	// and AudioSource are stopped instead of the player's.
	if (ladderSullivan == true)
     {

player.GetComponent<DynamicCharController>().enabled = false;
mainCam.GetComponent<MouseLook>().enabled = false;
mainCam.GetComponent<CameraBob1>().enabled = false;
player.GetComponent<LindaControls1>().enabled = false;
		player.GetComponent<DynamicCharController>().enabled = false;
		
		mainCam.GetComponent<AudioSource>().volume = 0;
		mainCam.GetComponent<AudioSource>().Stop();
		
		
		
			GetComponent<AudioSource>().clip = neckSnapAndScream;
			GetComponent<AudioSource>().loop = false;
			GetComponent<AudioSource>().Play();
		
		
		
		player.transform.position = killPositionLadder.transform.position;
		player.transform.rotation = killPositionLadder.transform.rotation;
		
		
		ladderCamera.SetActive(true);
		ladderObject.SetActive(true);
		
		
		
		if (ladderSullivan == true) diedOn = "SullivanLadder";
		if (ladderSullivan == true) Application.LoadLevel(gameOverScene);
	} 
	
	}
	else
	{
	// Any other collider only clears enter, and the coroutine ends without waiting.
	enter = false;
	}
}
}

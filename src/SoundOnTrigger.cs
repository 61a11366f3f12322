/*
 * Runs a reaction the first time a Player-tagged collider enters this trigger. Depending on its
 * flags, it disables a door's HaspsPrompt, records an easter-egg flag in one scene, plays its clip
 * and another audio source, and updates a note HUD.
 */
using UnityEngine;

public class SoundOnTrigger : MonoBehaviour {

	public AudioClip soundClip;
	public AudioSource otherAudioSource;
	public bool hasPlayed;
	public bool callOtherFunctionAfter;
	public GameObject objectWithScriptFunction;
	public string scriptWithFunction;
	public string functionToCall;
	public int functionInt;
	public bool isDevinLaugh;
	public GameObject easterEggHolder;
	
	public bool disableDoor;
	public GameObject theDoor;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
		
	}
	
	
	void OnTriggerEnter(Collider other) {
		if(other.CompareTag("Player") && !hasPlayed) {
			// The flag is set before anything else, so later entries do nothing; since the field
			// is public, setting it back to false re-arms the trigger.
			hasPlayed = true;
			if(disableDoor == true) theDoor.GetComponent<HaspsPrompt>().enabled = false;
			if(Application.loadedLevelName == "scene_1_extended" && isDevinLaugh == true) easterEggHolder.GetComponent<TransferEasterEggs>().alreadyTriggeredDevinLaugh = true;
			if(soundClip != null) {
				GetComponent<AudioSource>().clip = soundClip;
				GetComponent<AudioSource>().Play();
			}
			if(otherAudioSource != null) otherAudioSource.Play();
			// The HUD update needs both flags set and always passes 2.
			if(callOtherFunctionAfter == true && isDevinLaugh == true) objectWithScriptFunction.GetComponent<ChangeNoteHUD>().ChangeHUD(2);
		}
		
	}
	
}

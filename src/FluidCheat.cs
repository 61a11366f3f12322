/*
 * Watches typed text for a fixed twelve-letter sequence and, when it is completed, plays
 * snapSound, activates the fluid object and then removes this component. Update feeds each typed
 * character to CheckLetter with the letter expected at the current position. A correct character
 * advances letterCounter and restarts a two-second timer, while a wrong one resets progress. If
 * the timer runs out between characters, progress also resets.
 */
using System;
using System.Collections;
using UnityEngine; 

[Serializable]
public class FluidCheat : MonoBehaviour {
	public float letterTimer = 0;
	public int letterCounter = 0;
	public bool typedLetter = false;
	public AudioClip snapSound;
	public bool usedCheat = false;
	public GameObject fluid;
	public string currentLetter;
	public bool startedTyping = false;
	public bool canUse = true;
	
	public void Start () {
	}
	
	public void Update () {
		if (usedCheat == false && canUse) {
			if (startedTyping && letterTimer > 0) {
				letterTimer -= 1 * Time.deltaTime;
			}
			
			// Exact zero is reached only through the clamp below, so an expired timer resets
			// progress on the frame after it runs out.
			if (letterTimer == 0 && startedTyping) {
				letterCounter = 0;
				startedTyping = false;
			}
			
			if (letterTimer < 0) letterTimer = 0;	
			
			// Input.inputString holds this frame's typed characters; the comparison is
			// case-sensitive, so an uppercase letter counts as wrong.
			foreach (char letter in Input.inputString) {
				typedLetter = true;
				startedTyping = true;
		
				if (letterCounter == 0) {
					currentLetter = "" + letter;
					CheckLetter("f", 0); 
				} 			
			
				if (letterCounter == 1) {
					currentLetter = "" + letter;
					CheckLetter("o", 1);
				}
				
				if (letterCounter == 2) {
					currentLetter = "" + letter;
					CheckLetter("r", 2);
				}
				
				if (letterCounter == 3) {
					currentLetter = "" + letter;
					CheckLetter("m", 3);
				}
				
				if (letterCounter == 4) {
					currentLetter = "" + letter;
					CheckLetter("a", 4);
				}
				
				if (letterCounter == 5) {
					currentLetter = "" + letter;
					CheckLetter("l", 5);
				}
				
				if (letterCounter == 6) {
					currentLetter = "" + letter;
					CheckLetter("d", 6);
				}
				
				if (letterCounter == 7) {
					currentLetter = "" + letter;
					CheckLetter("e", 7);
				}
				
				if (letterCounter == 8) {
					currentLetter = "" + letter;
					CheckLetter("h", 8);
				}
				
				if (letterCounter == 9) {
					currentLetter = "" + letter;
					CheckLetter("y", 9);
				}
				
				if (letterCounter == 10) {
					currentLetter = "" + letter;
					CheckLetter("d", 10);
				}
				
				if (letterCounter == 11) {
					currentLetter = "" + letter;
					CheckLetter("e", 11);
				}
			}
		}
	}
	
	public void CheckLetter(string letter, int curNumber) {
		// Clearing typedLetter makes each character count once: later position blocks in the same
		// loop call CheckLetter again but do nothing, and reaching 11 here does not also trigger
		// the final check below.
		if (letterCounter < 11 && typedLetter) {
		    if (currentLetter != letter) {
				typedLetter = false;
				letterCounter = 0;
				letterTimer = 0;
				} else {
					typedLetter = false;
					letterTimer = 2;
					letterCounter++;
					print("CORRECT");
				}
		}
		
		if (letterCounter == 11 && typedLetter) {
		    if (currentLetter != letter) {
				typedLetter = false;
				letterCounter = 0;
				letterTimer = 0;
				
				typedLetter = false;
				currentLetter = "";
				} else {
					typedLetter = false;
					usedCheat = true;
					StartCoroutine(Delay());
				}
		}
	}
	
	public IEnumerator Delay () {
		GetComponent<AudioSource>().clip = snapSound;
		GetComponent<AudioSource>().Play();
		fluid.SetActive(true);
		yield return new WaitForSeconds(snapSound.length);
		Destroy(this);
	}
}

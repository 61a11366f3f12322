/*
 * Holds timed sound sequences that run as coroutines. PlayKeyFallSound waits 0.56 s, then plays
 * one clip for 2. For 1 it runs a lever, key and gate sequence, with each later wait sized from
 * the length of the clip just played. That sequence ends by stopping the crickets and playing two
 * sources back to back. VibrationDelay waits the same 0.56 s, zeroes the flashlight's right rumble
 * motor and re-enables its ActivateFlickerEXTENDED.
 */
using UnityEngine;
using System.Collections;

public class c : MonoBehaviour
{
	public AudioClip keyFallSound;
	public AudioClip secondSound;
	public AudioSource thirdSound;
	public AudioSource leverSound;
	public GameObject gate;
	public AudioSource gateJamSound;
	public AudioSource sullivanNo;
	public GameObject sullivanJames;
	public GameObject finalSceneObj;
	public AudioSource gramophoneTrack3;
	public AudioSource climaxAudio;
	public AudioSource crickets;
	public GUITexture fadeOut;
	public bool coffinShootScene;
	public GameObject flashlight;
	
	// Use this for initialization
	public virtual void  Start (){
	}
	
	// Update is called once per frame
	public virtual void  Update (){
	}
	
	public virtual IEnumerator PlayKeyFallSound ( int theInt  ){
		yield return new WaitForSeconds (0.56f);
		if(theInt == 2){
			AudioSource.PlayClipAtPoint(secondSound, new Vector3(0,0,0));
		}
		else if(theInt == 1){
			leverSound.Play();
			  AudioSource.PlayClipAtPoint(secondSound, new Vector3(0,0,0));
		      AudioSource.PlayClipAtPoint(keyFallSound, new Vector3(0,0,0));
			yield return new WaitForSeconds (13.52f);
			// The third source's clip plays as a one-shot at the world origin at volume 2.5.
			AudioSource.PlayClipAtPoint(thirdSound.clip, new Vector3(0,0,0),2.5f);
			yield return new WaitForSeconds (thirdSound.clip.length);
			gateJamSound.Play();
			gate.SetActive(true);
			// The crickets drop to a random level between 0.3 and 0.4 while the gate jam sound
			// plays, then rise to 0.878 for 16 seconds before stopping.
			crickets.volume = Random.Range(0.3f, 0.4f);
			yield return new WaitForSeconds (gateJamSound.clip.length);
			crickets.volume = 0.878f;
			yield return new WaitForSeconds (16);
			crickets.Stop();
			sullivanNo.Play();
			
			yield return new WaitForSeconds (sullivanNo.clip.length);
			climaxAudio.Play();
		}
	}
	
	public virtual IEnumerator VibrationDelay (){
		yield return new WaitForSeconds(0.56f);
		((XInputTestCS)flashlight.GetComponent("XInputTestCS")).rightMotor = 0;
		((ActivateFlickerEXTENDED)flashlight.GetComponent(typeof(ActivateFlickerEXTENDED))).enabled = true;
	}
}

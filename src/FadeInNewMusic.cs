using System;
using UnityEngine;
using System.Collections;

/* Currently not used anymore
 * 
 * attach to an empty gameobject in scene, set variables
 * 
 * This script fades in and out music from one source to another, based on how the player moves through the scene,
 * after a mouse click.
 * */

[Serializable]
public class FadeInNewMusic : MonoBehaviour {
	
	public AudioSource oldMusic1 ;
	public AudioSource oldMusic2 ;
	public AudioSource newMusic ;
	public float newMusicVolume = 0.6f ;
	private bool entered ;
	private bool done ;
	
	private float fadeValue ;
	public float musicFadeSpeed = 1;
	
	private bool fadeTime ;
	private float oldVol1 ;
	private float oldVol2 ;
	
	// Use this for initialization
	public virtual void Start () {
		
	}
	
	// Update is called once per frame
	public virtual void Update () {
		// The crossfade needs the player inside the trigger and a left click. done keeps it from
		// starting twice.
		if( entered && Input.GetMouseButtonDown(0) && !done ) {
			done = true ;
			fadeTime = true ;
			newMusic.Play();
			// Volumes are captured at the click so the old tracks fade from their current level to
			// 0.
			oldVol1 = oldMusic1.volume ;
			oldVol2 = oldMusic2.volume ;
			StartCoroutine_Auto(Delay());
		}
		if( fadeTime ) {
			// Mathf.Lerp clamps t to 0..1, so at speed 1 the crossfade ends after 1 s. Below 0.25
			// it is cut off at 4 s by Delay, leaving newMusic part-way.
			fadeValue += Time.deltaTime * musicFadeSpeed ;
			oldMusic1.volume = Mathf.Lerp(oldVol1, 0f, fadeValue);
			oldMusic2.volume = Mathf.Lerp(oldVol2, 0f, fadeValue);
			newMusic.volume = Mathf.Lerp(0f, newMusicVolume, fadeValue) ;
		}
	}
	
	public virtual void OnTriggerEnter ( Collider other  ) {
		if( other.CompareTag("Player") ) {
			entered = true ;
		}
	}
	
	public virtual void OnTriggerExit ( Collider other  ) {
		if( other.CompareTag("Player") ) {
			entered = false ;
		}
	}
	
	public virtual IEnumerator Delay () {
		yield return new WaitForSeconds(4);
		fadeTime = false ;
		oldMusic1.Stop();
		oldMusic2.Stop();
	}
	
	public virtual void Main () {
		
	}
	
}

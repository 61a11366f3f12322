using System;
using UnityEngine;
using System.Collections;

/* Currently not used anymore
 * 
 * attach to an empty gameobject in scene (where the script is going to be called from)
 * 
 * This script fades music when called from another script (reusable)
 * */

[Serializable]
public class FadeMusic : MonoBehaviour {
	
	public AudioSource musicToFade ;
	public float newVolume = 1;
	public float fadeInSpeed = 1;
	public float fadeOutSpeed = 1 ;
	
	private bool fadeInTime ;
	private bool fadeOutTime ;
	private float fadeValue ;
	private float prevVol ;
	
	// Use this for initialization
	public virtual void Start () {
	
	}
	
	// Update is called once per frame
	public virtual void Update () {
		if( fadeInTime ) {
			fadeValue += Time.deltaTime * fadeInSpeed ;
			musicToFade.volume = Mathf.Lerp(prevVol, newVolume, fadeValue) ;
			// This stops only when the volume equals newVolume exactly. AudioSource volume stays
			// within 0..1, so a newVolume above 1 never stops the fade.
			if( musicToFade.volume == newVolume ) {
				fadeInTime = false ;
			}
		}
		if( fadeOutTime ) {
			fadeValue += Time.deltaTime * fadeOutSpeed ;
			musicToFade.volume = Mathf.Lerp(prevVol, 0f, fadeValue) ;
			if( musicToFade.volume == 0 ) {
				fadeOutTime = false ;
			}
		}
	}
	
	/// <summary>
	/// These must be run with StartCoroutine. Calling them directly does nothing.
	/// </summary>
	public virtual IEnumerator FadeIn () {
		fadeValue = 0 ;
		prevVol = musicToFade.volume ;
		// The start volume is taken before the 0.03 s wait, and the fade begins after it.
		yield return new WaitForSeconds(0.03f);
		fadeInTime = true ;
	}
	
	public virtual IEnumerator FadeOut () {
		fadeValue = 0 ;
		prevVol = musicToFade.volume ;
		yield return new WaitForSeconds(0.03f);
		fadeOutTime = true ;
	}
	
	public virtual void Main () {
		
	}
	
}

using System;
using UnityEngine;

/* Currently used in last scene of game, and the chase cutscene
 * 
 * attach to an empty gameobject in scene
 * 
 * This script fades out the music whereever it's called from (Cutscene or somewhere else; it's best to fade out the music whenever called from somewhere else like Cutscene.cs)
 * */

[Serializable]
public class FadeOutChaseMusic : MonoBehaviour {
	
	public AudioSource chaseMusic ;
	public AudioSource chaseTrains ;
	public float fadeSpeed = 0.4f ;
	
	private float fadeValue ;
	private bool fadeTime ;
	private float prevChase ;
	private float prevTrains ;
	
	// Use this for initialization
	public virtual void Start () {
	
	}
	
	// Update is called once per frame
	public virtual void Update () {
	
		
		if( fadeTime ) {
			// With fadeSpeed 0.4 both sources reach 0 after 2.5 s, then the flag clears.
			fadeValue += Time.deltaTime*fadeSpeed ;
			chaseMusic.volume = Mathf.Lerp(prevChase, 0f, fadeValue);
			chaseTrains.volume = Mathf.Lerp(prevTrains, 0f, fadeValue);
			if( chaseMusic.volume == 0 && chaseTrains.volume == 0 ) {
				fadeTime = false ;
			}
		}
		
	}
	
	/// <summary>
	/// Each call fades from the current volumes, so a second fade takes as long as the first.
	/// </summary>
	public virtual void FadeOut () {
		fadeValue = 0 ;
		prevChase = chaseMusic.volume ;
		prevTrains = chaseTrains.volume ;
		fadeTime = true ;
	}
	
	public virtual void Main () {
		
	}
	
}

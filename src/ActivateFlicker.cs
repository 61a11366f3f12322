/*
 * Runs the flashlight flicker. Start mutes this object's audio source and the second ambience,
 * then unmutes them two seconds later. Update randomly switches the flashlight's Light each frame
 * while another script holds flicker true and gameOver is false.
 */
using UnityEngine;
using System.Collections;

public class ActivateFlicker : MonoBehaviour
{
	public Transform target;
	public bool  flicker;
	public GameObject  ambience1;
	public GameObject  ambience2;
	public GameObject  myrtle;
	public bool  shakingCamera;
	public AudioSource  followLoop1;
	public AudioSource  followLoop2;
	public float  loop1Volume;
	public float  loop2Volume;
	public float  ambVol   = 0.525f;
	public float  ambVol2;
	public float  staticVolume;
	public bool  fadeIn;
	public bool  fadeOut;
	public bool  fadeIn2;
	public bool  fadeOut2;
	public GameObject  flashlight;
	public bool  gameOver;
	public bool  firstAppearance;
	
	
	
	public virtual IEnumerator  Start (){
		((AudioSource)GetComponent(typeof(AudioSource))).mute = true;
		((AudioSource)ambience2.GetComponent(typeof(AudioSource))).mute = true;
	    // Start is a coroutine, so the unmute happens two seconds after the component starts
	    // rather than in its first frame.
	    yield return new WaitForSeconds (2);
	    ((AudioSource)GetComponent(typeof(AudioSource))).mute = false;
		((AudioSource)ambience2.GetComponent(typeof(AudioSource))).mute = false;
	}
	
	/// <summary>
	/// Lets the light be switched back on once when flickering ends, instead of writing it every
	/// frame.
	/// </summary>
	private bool wasFlickering;
	
	/// <summary>
	/// While flicker is set, until the game is over, the flashlight cuts out at random frames;
	/// once it is cleared the light comes back on.
	/// </summary>
	public virtual void  Update (){
		if (flicker && !gameOver) {
			// Random.value lies between 0 and 1, so the light stays on in about 70% of the flicker
			// frames.
			wasFlickering = true;
			((Light)flashlight.GetComponent(typeof(Light))).enabled = Random.value > 0.3f;
		}
		else if (wasFlickering) {
			wasFlickering = false;
			((Light)flashlight.GetComponent(typeof(Light))).enabled = true;
		}
	}
}

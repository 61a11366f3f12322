using UnityEngine;
using System;
using System.Collections;

[Serializable]
public class TriggerMourners : MonoBehaviour
{
	public GameObject mournersObj;
	public AudioSource whispering;
	public GameObject player;
	public GameObject seeGhostStaticObject;
	public GUITexture staticHUD;
	public AudioClip staticFlashSound;
	public AudioClip staticConstant;
	public GameObject otherTrigger;
	
	private bool entered;
	
	// Use this for initialization
	public virtual void Start () {
	
	}
	
	// Update is called once per frame
	public virtual void Update () {
	
	}
	
	public virtual void OnTriggerEnter (Collider other) {
		if(other.CompareTag("Player") && !entered)
		{
			// Set before starting the coroutine so a second collider entering the zone cannot
			// start the sequence twice.
			entered = true;
			StartCoroutine(Trigger());
		}
	}
	
	public virtual IEnumerator Trigger () {
		// Destroy other land trigger object
		UnityEngine.Object.Destroy(otherTrigger);
		
		// Freeze player object
		((LindaControls1)player.GetComponent(typeof(LindaControls1))).canControl = false;
		
		// Play audio and video clips, set video to visible
		((AudioSource)GetComponent(typeof(AudioSource))).volume = 0.48f;
		((AudioSource)GetComponent(typeof(AudioSource))).clip = staticFlashSound;
		((AudioSource)GetComponent(typeof(AudioSource))).Play();
		staticHUD.enabled = true;
		((ImageSequence)Camera.main.GetComponent(typeof(ImageSequence))).enabled = true;
		
		// Enable mourners gameobject and play the mourners animation
		mournersObj.SetActive(true);
		((Animation)mournersObj.GetComponent(typeof(Animation))).Play("mourners_walk");
		
		// Increase whisper volume
		whispering.volume = 0.7f;
		
		// Hold for static flash sound duration
		yield return new WaitForSeconds (staticFlashSound.length);
		
		// Play constant static sound
		((AudioSource)GetComponent(typeof(AudioSource))).volume = 0.8f;
		((AudioSource)GetComponent(typeof(AudioSource))).clip = staticConstant;
		((AudioSource)GetComponent(typeof(AudioSource))).Play();
		// Set video to invisible
		((ImageSequence)Camera.main.GetComponent(typeof(ImageSequence))).enabled = false;
		// The HUD and camera image sequence are switched together at each step so the static
		// overlay and video always appear and vanish as one.
		staticHUD.enabled = false;
		
		// Hold for static constant sound duration
		yield return new WaitForSeconds (2.28f);
		
		// Play static flash sound again
		((AudioSource)GetComponent(typeof(AudioSource))).volume = 0.48f;
		((AudioSource)GetComponent(typeof(AudioSource))).clip = staticFlashSound;
		((AudioSource)GetComponent(typeof(AudioSource))).Play();
		staticHUD.enabled = true;
		((ImageSequence)Camera.main.GetComponent(typeof(ImageSequence))).enabled = true;
		
		// Hide mourners and stop whispering
		mournersObj.SetActive(false);
		// Volume is zeroed as well as stopped, so a later Play on this source starts silent.
		whispering.volume = 0f;
		whispering.Stop();
		
		// Hold for static flash sound duration
		yield return new WaitForSeconds (staticFlashSound.length);
		
		// Set video to invisible
		((ImageSequence)Camera.main.GetComponent(typeof(ImageSequence))).enabled = false;
		// Control is returned only after this last wait, so the player stays frozen for two flash
		// lengths plus 2.28 seconds.
		staticHUD.enabled = false;
		
		// Disable seeGhostStaticObject
		seeGhostStaticObject.SetActive(false);
		
		// Play animation to animate see_ghost arms down
		((Animation)Camera.main.GetComponent(typeof(Animation))).Play("see_ghost_out");
		
		// Unfreeze the player object
		((LindaControls1)player.GetComponent(typeof(LindaControls1))).canControl = true;
		
		// Destroy this game object
		UnityEngine.Object.Destroy(gameObject);
	}
	
    virtual public void Main() {
    }
}

/*
 * When an object tagged "Miles Walk Past" or "Miles Walk Past 2" enters this trigger, hides miles
 * and plays the main camera's see_ghost_out animation. If secondTrigger is set, it first shows a
 * static overlay and the ImageSequence effect, then gives control back to the player through
 * LindaControls1.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class DisableMiles : MonoBehaviour
{
	public GameObject miles;
	public bool secondTrigger = false;
	public GameObject player;
	public GUITexture staticHUD;
	public AudioClip staticFlashSound;
    public virtual void Start()
	{
	}
    public virtual void Update()
	{
	}
    public virtual IEnumerator OnTriggerEnter(Collider other)
	{
		if(other.CompareTag("Miles Walk Past") || other.CompareTag("Miles Walk Past 2"))
		{
			if(secondTrigger)
			{
				((AudioSource)this.GetComponent(typeof(AudioSource))).volume = 0.48f;
				staticHUD.enabled = true;
				(((ImageSequence)Camera.main.GetComponent(typeof(ImageSequence))) as ImageSequence).enabled = true;
				// The clip's length only sets the timing, and miles stays active until this wait
				// ends.
				yield return new WaitForSeconds(staticFlashSound.length);
				(((ImageSequence)Camera.main.GetComponent(typeof(ImageSequence))) as ImageSequence).enabled = false;
				staticHUD.enabled = false;
				(((LindaControls1)player.GetComponent(typeof(LindaControls1))) as LindaControls1).canControl = true;
			}
			miles.SetActive(false);
			(((Animation)Camera.main.GetComponent(typeof(Animation))) as Animation).Play("see_ghost_out");
		}
	}
}

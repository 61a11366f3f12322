/*
 * When the player enters this trigger, a coroutine activates one set of objects and destroys
 * another. Before that it can show a static flash, and after it a camera animation, music and a
 * door swap can follow. Last, it removes the trigger. Update can re-arm the trigger once the note
 * and padlock flags are both true.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class TriggerObjects : MonoBehaviour
{
	public GameObject[] objectsToTrigger;
	public GameObject[] objectsToDestroy;
	public bool milesTrigger;
	public bool firstOne;
	public GameObject musicSequenceObj;
	public GameObject newDoor;
	public GameObject noteAboutDevin;
	public GameObject player;
	public GUITexture staticHUD;
	public AudioClip staticFlashSound;
	public bool isReady = true;
	public bool readNote;
	public bool unlockedPadlock;
	public bool coffinShootScene;
	public virtual void Start()
	{
	}
	public virtual void Update()
	{
		// isReady only goes from false to true here, once readNote and unlockedPadlock are both
		// true. Nothing in this class sets it false.
		if (!isReady && readNote && unlockedPadlock) {
			isReady = true;
		}
	}
	
	public virtual void OnTriggerEnter(Collider other)
	{
		if (other.CompareTag("Player")) {
			StartCoroutine(Trigger());
		}
	}
	
	public virtual IEnumerator Trigger()
	{
		// When not ready the coroutine ends at once and the trigger stays alive, so a later entry
		// can still fire it.
		if (isReady) {
			if (milesTrigger && !firstOne) {
				(gameObject.GetComponent(typeof(AudioSource)) as AudioSource).volume = 0.48f;
				staticHUD.enabled = true;
				(Camera.main.GetComponent(typeof(ImageSequence)) as ImageSequence).enabled = true;
				// The HUD static and the image sequence stay on for exactly the length of the
				// flash clip.
				yield return new WaitForSeconds(staticFlashSound.length);
				(Camera.main.GetComponent(typeof(ImageSequence)) as ImageSequence).enabled = false;
				staticHUD.enabled = false;
			}
			for (int i = 0; i < objectsToTrigger.Length; i++) {
				objectsToTrigger[i].SetActive(true);
			}
			for (int i = 0; i < objectsToDestroy.Length; i++) {
				Destroy(objectsToDestroy[i]);
			}
			if (milesTrigger) {
				(Camera.main.GetComponent(typeof(Animation))as Animation).Play("see_ghost_in");
				if (firstOne) {
					yield return new WaitForSeconds(0.24f);
					(musicSequenceObj.GetComponent(typeof(PlayMusicSequence))as PlayMusicSequence).PlayMusic();
					noteAboutDevin.SetActive(true);
					if (newDoor != null) {
						(newDoor.GetComponent(typeof(LockedDoor1EXTENDED)) as LockedDoor1EXTENDED).enabled = false;
						(newDoor.GetComponent(typeof(OpenableDoorEXTENDED)) as OpenableDoorEXTENDED).enabled = true;
					}
				}
			}
			// With coffinShootScene set, the trigger survives and runs again on every player
			// entry.
			if (!coffinShootScene) {
				Destroy(gameObject);
			}
		}
	}
	public virtual void Main()
	{
	}
}

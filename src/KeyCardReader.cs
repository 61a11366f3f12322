using UnityEngine;

/// <summary>
/// The usable key card reader. isLooking is true while the "Sight" collider is on it; a click or
/// A then swipes the card and opens the door it serves.
/// </summary>
[System.Serializable]
public class KeyCardReader : MonoBehaviour
{
	public bool isLooking;
	public GameObject player;
	public GameObject theDoor;
	public AudioClip swipeSound;
	private bool used;

	public virtual void Update()
	{
		if (isLooking && !used && (Input.GetMouseButtonDown(0) || Input.GetButtonDown("360_AButton")) && !((PauseMenuEXTENDED)player.GetComponent(typeof(PauseMenuEXTENDED))).paused)
		{
			used = true;
			((AudioSource)GetComponent(typeof(AudioSource))).PlayOneShot(swipeSound);
			OpenableDoorEXTENDED door = (OpenableDoorEXTENDED)theDoor.GetComponent(typeof(OpenableDoorEXTENDED));
			door.enabled = true;
			door.StartCoroutine(door.AutoOpen());
		}
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		if (other.CompareTag("Sight"))
		{
			isLooking = true;
		}
	}

	public virtual void OnTriggerExit(Collider other)
	{
		if (other.CompareTag("Sight"))
		{
			isLooking = false;
		}
	}
}

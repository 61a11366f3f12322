using UnityEngine;
using System.Collections;

/// <summary>
/// A locked door, on the same object as its OpenableDoor. At the door a click or A plays the
/// locked sound while it has no key (or tempLock holds it); once it has the key the same press
/// unlocks it, and the door opens through its OpenableDoor.
/// </summary>
[System.Serializable]
public class LockedDoor1 : MonoBehaviour
{
	public GameObject player;
	public bool hasKey;
	public bool tempLock;
	public bool enter;
	public AudioClip lockedSound;
	public AudioClip unlockSound;

	public virtual void Update()
	{
		if (enter && (Input.GetMouseButtonDown(0) || Input.GetButtonDown("360_AButton")) && !((PauseMenu)player.GetComponent(typeof(PauseMenu))).paused)
		{
			if (hasKey && !tempLock)
			{
				UnlockSound();
				OpenableDoor door = (OpenableDoor)GetComponent(typeof(OpenableDoor));
				door.enabled = true;
				door.StartCoroutine(door.AutoOpen());
				Destroy(this);
			}
			else
			{
				((AudioSource)GetComponent(typeof(AudioSource))).clip = lockedSound;
				((AudioSource)GetComponent(typeof(AudioSource))).Play();
			}
		}
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		if (other.CompareTag("Player"))
		{
			enter = true;
		}
	}

	public virtual void OnTriggerExit(Collider other)
	{
		if (other.CompareTag("Player"))
		{
			enter = false;
		}
	}

	public virtual void GetKey()
	{
		hasKey = true;
	}

	public virtual void UnlockSound()
	{
		((AudioSource)GetComponent(typeof(AudioSource))).clip = unlockSound;
		((AudioSource)GetComponent(typeof(AudioSource))).Play();
	}
}

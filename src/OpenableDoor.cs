/*
 * Swings a hinged object by easing this transform's local rotation each frame toward an open or
 * closed target, playing a clip once per transition. A player click or the 360_AButton inside the
 * trigger toggles open, and an object tagged Myrtle entering the trigger forces it open. The
 * AutoOpen and AutoClose coroutines set the same flags. Update also switches off the child "door"
 * collider while the hinge's z angle is mid-swing and switches it on again near either end.
 * Nothing rotates until timeToSound has been set by one of these paths.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
[Serializable]
public class OpenableDoor : MonoBehaviour
{
	public float smooth;

	public float smooth2;

	public float DoorOpenAngle;

	public float DoorCloseAngle;

	public bool open;

	public bool enter;

	public bool motherEnter;

	public AudioClip openSound;

	public AudioClip closeSound;

	public bool wasOpened;

	public bool hasPlayedOpen;

	public bool hasPlayedClose;

	public bool justOpened;

	public bool justClosed;

	public bool timeToSound;

	public int timer;

	public float maxTime;

	public bool canStruggle;

	public float shove;

	public bool canClose;

	public GameObject carrie;

	public Quaternion loseAngle;

	public Quaternion target3;

	public Quaternion minAngle;

	public int theOpenAngle;

	public Quaternion pushAngle;

	public Quaternion carriePushAngle;

	public float rotation;

	public float lindaRotation;

	public bool hasPlayedLaugh;

	public AudioClip carrieLaugh;

	public bool open2;

	public bool close;

	public bool HASOPENED;

	public GameObject player;

	/// <summary>
	/// These are defaults for new components. Values saved on the component replace them when it
	/// loads.
	/// </summary>
	public OpenableDoor()
	{
		smooth = 2f;
		smooth2 = 7.48f;
		DoorOpenAngle = 90f;
		maxTime = 40f;
		shove = 8f;
		canClose = true;
		loseAngle = Quaternion.Euler(0f, 20f, 0f);
		// target3 is built from DoorOpenAngle's default of 90 at construction, so later changes to
		// DoorOpenAngle do not reach it.
		target3 = Quaternion.Euler(0f, DoorOpenAngle, 0f);
		minAngle = Quaternion.Euler(0f, 0f, 0f);
		theOpenAngle = 102;
		pushAngle = Quaternion.Euler(0f, 0f, 0f);
		carriePushAngle = Quaternion.Euler(0f, 21f, 0f);
	}

	private GameObject theDoor;

	private bool ignoring;

	public virtual void Start()
	{
		// A child named "door" is required. Its collider is toggled in Update.
		theDoor = transform.Find("door").gameObject;
	}

	public virtual void Update()
	{
		// With DoorCloseAngle 0 and DoorOpenAngle 90, the collider turns off while z is strictly
		// between 20 and 70. The ignoring flag makes the collider change only once on entering the
		// band.
		if (transform.localEulerAngles.z <= DoorCloseAngle + 20f)
		{
		}
		else
		{
			if (!(transform.localEulerAngles.z >= DoorOpenAngle - 20f))
			{
				if (!ignoring)
				{
					ignoring = true;
					((Collider)theDoor.GetComponent(typeof(Collider))).enabled = false;
				}
			}
		}
		// In the same example, the collider comes back once z is at most 20 or at least 70.
		if (transform.localEulerAngles.z <= DoorCloseAngle + 20f || !(transform.localEulerAngles.z < DoorOpenAngle - 20f))
		{
			if (ignoring)
			{
				ignoring = false;
				((Collider)theDoor.GetComponent(typeof(Collider))).enabled = true;
			}
		}
		if (open && timeToSound)
		{
			// Slerp moves the rotation a fraction of the remaining way each frame. At 60 fps that
			// fraction is about 0.0167*2=0.033, so the swing eases in and never lands exactly on
			// the target.
			transform.localRotation = Quaternion.Slerp(transform.localRotation, Quaternion.Euler(0f, 0f, DoorOpenAngle), Time.deltaTime * smooth);
			wasOpened = true;
			// OpenSound plays only while hasPlayedOpen is false, so the clip starts on the first
			// frame of the swing. Clearing hasPlayedClose lets the next close play its clip.
			OpenSound();
			hasPlayedOpen = true;
			hasPlayedClose = false;
		}
		// When close is set and open is false, both closing branches run in the same frame and the
		// rotation is eased twice. The second CloseSound call is silent because hasPlayedClose was
		// just set.
		if (close && timeToSound)
		{
			transform.localRotation = Quaternion.Lerp(transform.localRotation, Quaternion.Euler(0f, DoorCloseAngle, 0f), Time.deltaTime * smooth2);
			wasOpened = false;
			CloseSound();
			hasPlayedClose = true;
			hasPlayedOpen = false;
		}
		// timeToSound stays true after the first trigger, so a door that isn't open keeps easing
		// toward closed every frame.
		if (!open && timeToSound)
		{
			transform.localRotation = Quaternion.Lerp(transform.localRotation, Quaternion.Euler(0f, DoorCloseAngle, 0f), Time.deltaTime * smooth2);
			wasOpened = false;
			CloseSound();
			hasPlayedClose = true;
			hasPlayedOpen = false;
		}
		// While a Myrtle-tagged object stays inside, a click that closes the door is undone on the
		// next frame, because this check runs before the click check.
		if (motherEnter && !open)
		{
			open = true;
			HASOPENED = true;
			timeToSound = true;
		}
		if (enter)
		{
			// The toggle needs a mouse press or the gamepad button, canClose set, and an unpaused
			// PauseMenu on player.
			if (!(Input.GetMouseButtonDown(0) && canClose && ((PauseMenu)player.GetComponent(typeof(PauseMenu))).paused == false || Input.GetButtonDown("360_AButton") && canClose && ((PauseMenu)player.GetComponent(typeof(PauseMenu))).paused == false))
			{
			}
			else
			{
				// canStruggle blocks player toggling. AutoClose clears it after its wait.
				if (!canStruggle)
				{
					open = !open;
					// HASOPENED is set on every toggle, including the one that closes the door.
					HASOPENED = true;
					timeToSound = true;
				}
			}
		}
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "Player")
		{
			enter = true;
		}
		if (other.gameObject.tag == "Myrtle")
		{
			motherEnter = true;
		}
	}

	public virtual void OnTriggerExit(Collider other)
	{
		if (other.gameObject.tag == "Player")
		{
			enter = false;
			open2 = false;
		}
		if (other.gameObject.tag == "Myrtle")
		{
			motherEnter = false;
		}
	}

	public virtual void OpenSound()
	{
		if (!hasPlayedOpen)
		{
			((AudioSource)GetComponent(typeof(AudioSource))).clip = openSound;
			((AudioSource)GetComponent(typeof(AudioSource))).Play();
		}
	}

	public virtual void CloseSound()
	{
		if (!hasPlayedClose)
		{
			((AudioSource)GetComponent(typeof(AudioSource))).clip = closeSound;
			((AudioSource)GetComponent(typeof(AudioSource))).Play();
		}
	}

	/// <summary>
	/// This does nothing while canStruggle is set. Otherwise it opens the door and after 0.4
	/// seconds clears enter, so a player still inside must leave and re-enter the trigger before
	/// clicking again.
	/// </summary>
	public virtual IEnumerator AutoOpen()
	{
		if (canStruggle)
		{
			yield break;
		}
		open = true;
		timeToSound = true;
		yield return new WaitForSeconds(0.4f);
		enter = false;
	}

	public virtual IEnumerator AutoClose()
	{
		// Clearing hasPlayedClose makes the close clip play even if it was the last one played.
		// close drives the closing branches for 0.4 seconds, after which canStruggle is cleared
		// too.
		hasPlayedClose = false;
		open = false;
		close = true;
		timeToSound = true;
		yield return new WaitForSeconds(0.4f);
		canStruggle = false;
		close = false;
	}
}

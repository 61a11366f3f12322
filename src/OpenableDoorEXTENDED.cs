/*
 * Swings this object between an open and a closed rotation a little each frame, and plays each
 * open or close clip once per change of direction. The trigger callbacks record whether the
 * player, Myrtle or Sullivan is in range, and Update acts on those flags. Once timeToSound is set,
 * nothing here clears it, so Update keeps easing the door toward whichever end open selects.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

[Serializable]
public class OpenableDoorEXTENDED : MonoBehaviour
{
    public float smooth = 2.0f;
    public float smooth2 = 7.48f;
	public float DoorOpenAngle = 90.0f;
	public float DoorCloseAngle = 0.0f;
    public bool open;
	public bool enter;
	public bool motherEnter;
	public AudioClip openSound;
	public AudioClip closeSound;
	
    public bool wasOpened = false;
	public bool hasPlayedOpen = false;
	public bool hasPlayedClose = false;
	public bool justOpened = false;
	public bool justClosed = false;

	public bool timeToSound = false;
	public int timer = 0;
	public float maxTime = 40;

    public bool canStruggle = false;
    public float shove = 8.0f;
	public bool canClose = true;

    public GameObject carrie = null;
	public Quaternion loseAngle = Quaternion.Euler (0, 20, 0);

	public Quaternion target3 = Quaternion.Euler (0, 90.0f, 0);
	public Quaternion minAngle = Quaternion.Euler (0, 0, 0);

    public int theOpenAngle = 102;
	public Quaternion pushAngle = Quaternion.Euler (0, 0, 0);
	public Quaternion carriePushAngle = Quaternion.Euler (0, 21, 0);
	public float rotation;
	public float lindaRotation;
	public bool hasPlayedLaugh = false;
	public AudioClip carrieLaugh;

    public bool open2;
    public bool close;

    public bool HASOPENED;
    public GameObject player;

    public bool onlyOpenOnce = false;
	private bool canUse = true;

	private bool sullivanEnter = false;
    public bool ignoring = false;

    private GameObject theDoor;

    public void Start()
    {
        // Needs a child named "door", because Update switches that child's collider on and off.
        theDoor = this.transform.Find("door").gameObject;
    }

    public void Update()
    {
        // Within 20 degrees of either end (z at most 20 or at least 70 with the defaults), the
        // collider comes back on. The ignoring flag makes each switch happen once rather than
        // every frame.
        if (this.transform.localEulerAngles.z <= DoorCloseAngle + 20 || this.transform.localEulerAngles.z >= DoorOpenAngle - 20)
        {
            if (ignoring == true)
            {
                ignoring = false;
                ((Collider)theDoor.GetComponent(typeof(Collider))).enabled = true;
            }
        }

        // With the defaults, z between 20 and 70 is mid-swing, so the door collider is off while
        // the door swings, as OpenableDoor does; shut or open it is on.
        if (this.transform.localEulerAngles.z > DoorCloseAngle + 20)
        {
            if (this.transform.localEulerAngles.z < DoorOpenAngle - 20)
            {
                if (ignoring == false)
                {   
                    ignoring = true;
                    ((Collider)theDoor.GetComponent(typeof(Collider))).enabled = false;
                }
            }
        }

        if (open == true && timeToSound == true)
        {
            // Slerp with t set to deltaTime times smooth covers a fixed share of the remaining
            // angle each frame, about 3 percent at 60 fps with smooth 2. The door therefore eases
            // in and only approaches the target.
            Quaternion target = Quaternion.Euler(0, 0, DoorOpenAngle);
            // Dampen towards the target rotation
            transform.localRotation = Quaternion.Slerp(transform.localRotation, target, Time.deltaTime * smooth);
            wasOpened = true;
			
			// Only the first opening frame is heard, because hasPlayedOpen is set afterwards;
			// clearing hasPlayedClose lets the next close be heard.
			OpenSound ();
			hasPlayedOpen = true;
			hasPlayedClose = false;
        }

        // This block and the next can both run in one frame. The second CloseSound call stays
        // silent because hasPlayedClose was just set.
        if(close == true && timeToSound == true)
        {
            Quaternion target2 = Quaternion.Euler(0, DoorCloseAngle, 0);
            // Dampen towards the target rotation
            transform.localRotation = Quaternion.Lerp(transform.localRotation, target2, Time.deltaTime * smooth2);
            wasOpened = false;
			
			CloseSound ();
			hasPlayedClose = true;
			hasPlayedOpen = false;
        }

        if(open == false && timeToSound == true)
        {
            Quaternion target2 = Quaternion.Euler(0, DoorCloseAngle, 0);
            // Dampen towards the target rotation
            transform.localRotation = Quaternion.Lerp(transform.localRotation, target2, Time.deltaTime * smooth2);
            wasOpened = false;
			
			CloseSound ();
			hasPlayedClose = true;
			hasPlayedOpen = false;
        }

		// A shut door opens when Myrtle or Sullivan is inside the trigger; nothing here closes it
		// when they leave.
		if (motherEnter == true && open == false) 
		{
			open = true;
            HASOPENED = true;
			timeToSound = true;
		}

		if (sullivanEnter == true && open == false) 
		{
			open = true;
            HASOPENED = true;
			timeToSound = true;
		}

        if(enter == true && canUse == true)
        {
            // A press counts only when canClose is set and the player's PauseMenuEXTENDED is not
            // paused.
            if ((Input.GetMouseButtonDown(0) && canClose == true && !((PauseMenuEXTENDED)player.GetComponent(typeof(PauseMenuEXTENDED))).paused) || (Input.GetButtonDown("360_AButton") && canClose == true && !((PauseMenuEXTENDED)player.GetComponent(typeof(PauseMenuEXTENDED))).paused))
            {
                if(canStruggle == false) {
                    open = !open;
                    HASOPENED = true;
                    timeToSound = true;
                }
                // onlyOpenOnce uses up the door on this press even when canStruggle blocked the
                // toggle.
                if(onlyOpenOnce == true) {
                    canUse = false;
                }
            }

            if (Input.GetKeyDown(KeyCode.B))
                StartCoroutine(AutoOpen());
        }
    }
	
	public void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.tag == "Player")
            enter = true;

		if (other.gameObject.tag == "Myrtle") 
		{
			motherEnter = true;
		}

		if (other.CompareTag ("Sullivan")) {
			sullivanEnter = true;
		}
    }

    public void OnTriggerExit(Collider other)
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

		if (other.CompareTag ("Sullivan")) {
			sullivanEnter = false;
		}
    }
	
	public void OpenSound()
	{
		// Requires an AudioSource on this object. The flag check stops the clip from restarting on
		// every frame that Update calls this.
		if(hasPlayedOpen == false)
		{
			((AudioSource)GetComponent(typeof(AudioSource))).clip = openSound;
			((AudioSource)GetComponent(typeof(AudioSource))).Play();
		}
	}

	public void CloseSound()
	{
		if(hasPlayedClose == false)
		{
			((AudioSource)GetComponent(typeof(AudioSource))).clip = closeSound;
			((AudioSource)GetComponent(typeof(AudioSource))).Play();
		}
	}

    public IEnumerator AutoOpen()
    {
        if (canStruggle == false)
        {
            open = true;
            timeToSound = true;
            // Clearing enter after 0.4 seconds stops input for this door until the player enters
            // the trigger again.
            yield return new WaitForSeconds(0.4f);
            enter = false;
        }
    }

    public IEnumerator AutoClose()
    {
        // Resetting hasPlayedClose first makes the close clip play again. Because open stays false
        // afterwards, the door keeps closing once close is cleared.
        hasPlayedClose = false;
        open = false;
        close = true;
        timeToSound = true;
        yield return new WaitForSeconds(0.4f);
        canStruggle = false;
        close = false;
    }
}

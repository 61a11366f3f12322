/*
 * Shows a note overlay when the player looks at this object and clicks or presses the A button,
 * locking movement, look and pausing while it is read, and restoring them when it is dismissed.
 * Update handles opening, controller dismissal and the music fades, while OnGUI draws an on-screen
 * button that dismisses the note in the same way. The flags collided (first page) and collided2
 * (second page, only when twoNotes) record which page is showing. PressADelay sets canPressA a
 * moment after each page appears, so the press that opened or advanced the note cannot also
 * dismiss it. After dismissal, Delay plays a sound, clears the page flags and may run the
 * table-bump sequence, notify another trigger or activate objects.
 */
using System.Collections;
using Boo.Lang;
using UnityEngine;
using UnityEngine.UI;
[System.Serializable]
public class Note1 : MonoBehaviour
{
	public bool collided;
	public bool collided2;
	public GameObject player;
	public string theMessage;
	public bool enter;
	public GUIStyle messageStyle;
	public GameObject myrtle;
	public GUISkin mainSkin;
	public bool twoNotes;
	public GUITexture noteHUD;
	public GUITexture noteHUD2;
	public AudioSource nervousBass;
	public GameObject playSequenceObj;
	public AudioSource nervousPulseMusic;
	public bool newspaperClipping;
	public bool triggerObjectsAfter;
	public bool onlyTriggerOnce = true;
	public GameObject objectToTrigger1;
	public GameObject objectToTrigger2;
	public GameObject objectToTrigger3;
	public bool keepControlsLockedAfter;
	public AudioSource oldAmbience;
	public bool isTableScene;
	public GameObject table;
	public GameObject vase1;
	public GameObject vase2;
	public AudioClip tableBumpSound;
	public AudioClip paperSound1;
	public AudioClip paperSound2;
	public float nervousBassFadeSpeed = 1;
	public float readMusicFadeSpeed = 1;
	public bool notifyTrigger;
	public GameObject milesTriggerToNotify;
	public float originalWidth = 960f;
	public float originalHeight = 540f;
	private Vector3 scale;
	/// <summary>
	/// Blocks the note from opening again; Delay clears it only when newspaperClipping is false, so
	/// a newspaper clipping can be read only once.
	/// </summary>
	private bool clicked;
	private bool alreadyBumped;
	private bool playedSequenceOnce;
	private bool turnUpNervousBass;
	private bool turnDownNervousBass;
	private bool turnUpReadMusic;
	private bool turnDownReadMusic;
	/// <summary>
	/// One counter shared by every active fade; it is reset to 0 only before the read-music
	/// fade-down. Mathf.Lerp clamps values above 1, so once it passes 1 the volume stays at its
	/// target.
	/// </summary>
	private float fadeTime;
	private bool canPressA;
	private float nervousBassPrevVol;
	private float readMusicPrevVol;
	public virtual void Start()
	{
	}
	public virtual void Update()
	{
		// Opens only while the sight trigger overlaps, no page is showing, the game is not paused
		// and myrtle is inactive. The mouse path also unlocks and shows the cursor so the GUI
		// button can be clicked.
		if (enter && Input.GetButtonDown("Left Click") && !collided && !((PauseMenu)player.GetComponent(typeof(PauseMenu))).paused && !myrtle.activeInHierarchy && !clicked)
		{
			clicked = true;
			StartCoroutine_Auto(PressADelay());
			Cursor.visible = true;
			Screen.lockCursor = false;
			((MouseLook)Camera.main.GetComponent(typeof(MouseLook))).enabled = false;
			((MouseLook)player.GetComponent(typeof(MouseLook))).enabled = false;
			((CameraBob1)Camera.main.GetComponent(typeof(CameraBob1))).enabled = false;
			((LindaControls1)player.GetComponent(typeof(LindaControls1))).canControl = false;
			((PauseMenu)player.GetComponent(typeof(PauseMenu))).canPause = false;
			((AudioSource)player.GetComponent(typeof(AudioSource))).mute = true;
			noteHUD.enabled = true;
			collided = true;
			((AudioSource)GetComponent(typeof(AudioSource))).PlayOneShot(paperSound1);
			if (newspaperClipping && !playedSequenceOnce)
			{
				playedSequenceOnce = true;
				StartCoroutine_Auto(MusicDelay());
			}
		}
		// The controller path matches the mouse path except that the cursor stays hidden and
		// locked.
		if (enter && Input.GetButtonDown("360_AButton") && !collided && !((PauseMenu)player.GetComponent(typeof(PauseMenu))).paused && !myrtle.activeInHierarchy && !clicked)
		{
			clicked = true;
			StartCoroutine_Auto(PressADelay());
			((MouseLook)Camera.main.GetComponent(typeof(MouseLook))).enabled = false;
			((MouseLook)player.GetComponent(typeof(MouseLook))).enabled = false;
			((CameraBob1)Camera.main.GetComponent(typeof(CameraBob1))).enabled = false;
			((LindaControls1)player.GetComponent(typeof(LindaControls1))).canControl = false;
			((PauseMenu)player.GetComponent(typeof(PauseMenu))).canPause = false;
			((AudioSource)player.GetComponent(typeof(AudioSource))).mute = true;
			noteHUD.enabled = true;
			collided = true;
			((AudioSource)GetComponent(typeof(AudioSource))).PlayOneShot(paperSound1);
			if (newspaperClipping && !playedSequenceOnce)
			{
				playedSequenceOnce = true;
				StartCoroutine_Auto(MusicDelay());
			}
		}
		// Controller dismissal works only after PressADelay has set canPressA.
		if (collided && canPressA)
		{
			if (!twoNotes)
			{
				if (Input.GetButtonDown("360_AButton"))
				{
					canPressA = false;
					collided = false;
					// A newspaper clipping, or keepControlsLockedAfter, leaves movement and look
					// disabled after the note closes.
					if (!newspaperClipping && !keepControlsLockedAfter)
					{
						((MouseLook)Camera.main.GetComponent(typeof(MouseLook))).enabled = true;
						((MouseLook)player.GetComponent(typeof(MouseLook))).enabled = true;
						((CameraBob1)Camera.main.GetComponent(typeof(CameraBob1))).enabled = true;
						((LindaControls1)player.GetComponent(typeof(LindaControls1))).canControl = true;
						((AudioSource)player.GetComponent(typeof(AudioSource))).mute = false;
						Cursor.visible = false;
						Screen.lockCursor = true;
					}
					noteHUD.enabled = false;
					StartCoroutine_Auto(Delay());
				}
			}
			else if (Input.GetButtonDown("360_AButton"))
			{
				// With twoNotes, A swaps to the second texture. PressADelay is restarted so the
				// same press cannot also close page two.
				canPressA = false;
				noteHUD.enabled = false;
				noteHUD2.enabled = true;
				collided = false;
				collided2 = true;
				StartCoroutine_Auto(PressADelay());
			}
		}
		// Closing page two always restores controls, whatever keepControlsLockedAfter says.
		if (collided2 && canPressA && Input.GetButtonDown("360_AButton"))
		{
			canPressA = false;
			collided2 = false;
			((MouseLook)Camera.main.GetComponent(typeof(MouseLook))).enabled = true;
			((MouseLook)player.GetComponent(typeof(MouseLook))).enabled = true;
			((CameraBob1)Camera.main.GetComponent(typeof(CameraBob1))).enabled = true;
			((LindaControls1)player.GetComponent(typeof(LindaControls1))).canControl = true;
			((AudioSource)player.GetComponent(typeof(AudioSource))).mute = false;
			Cursor.visible = false;
			Screen.lockCursor = true;
			noteHUD2.enabled = false;
			StartCoroutine_Auto(Delay());
		}
		if (turnUpNervousBass)
		{
			// Example: at speed 1, fadeTime reaches 1 after about one second, so the volume goes
			// from nervousBassPrevVol to 0.26 and holds there until Delay2 clears the flag.
			fadeTime += Time.deltaTime * nervousBassFadeSpeed;
			nervousBass.volume = Mathf.Lerp(nervousBassPrevVol, 0.26f, fadeTime);
		}
		if (turnUpReadMusic)
		{
			fadeTime += Time.deltaTime * readMusicFadeSpeed;
			nervousPulseMusic.volume = Mathf.Lerp(readMusicPrevVol, 0.48f, fadeTime);
		}
		// Fades to silence from the volume captured in Delay; Delay3 ends the fade after three
		// seconds and stops playback.
		if (turnDownReadMusic)
		{
			fadeTime += Time.deltaTime * readMusicFadeSpeed;
			nervousPulseMusic.volume = Mathf.Lerp(readMusicPrevVol, 0, fadeTime);
		}
	}
	public virtual void OnTriggerEnter(Collider other)
	{
		// Only colliders tagged "Sight" count as the player looking at the note.
		if (other.CompareTag("Sight"))
		{
			enter = true;
		}
	}
	public virtual void OnTriggerExit(Collider other)
	{
		if (other.CompareTag("Sight"))
		{
			enter = false;
		}
	}
	public virtual void OnGUI()
	{
		GUI.skin = mainSkin;
		// GUI coordinates are laid out for 960x540. At 1920x1080 the scale is 2 on both axes, so
		// the button at x=743 is drawn at 1486 pixels.
		scale.x = Screen.width / originalWidth;
		scale.y = Screen.height / originalHeight;
		scale.z = 1;
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);
		if (collided)
		{
			if (!twoNotes)
			{
				// Unlike the A-button path, the GUI button does not wait for canPressA.
				if (GUI.Button(new Rect(743, 267.5f, 110, 21.8f), "continue"))
				{
					canPressA = false;
					collided = false;
					if (!newspaperClipping && !keepControlsLockedAfter)
					{
						((MouseLook)Camera.main.GetComponent(typeof(MouseLook))).enabled = true;
						((MouseLook)player.GetComponent(typeof(MouseLook))).enabled = true;
						((CameraBob1)Camera.main.GetComponent(typeof(CameraBob1))).enabled = true;
						((LindaControls1)player.GetComponent(typeof(LindaControls1))).canControl = true;
						((AudioSource)player.GetComponent(typeof(AudioSource))).mute = false;
						Cursor.visible = false;
						Screen.lockCursor = true;
					}
					noteHUD.enabled = false;
					StartCoroutine_Auto(Delay());
				}
			}
			else if (GUI.Button(new Rect(743, 267.5f, 110, 21.8f), "next"))
			{
				canPressA = false;
				noteHUD.enabled = false;
				noteHUD2.enabled = true;
				collided = false;
				collided2 = true;
				StartCoroutine_Auto(PressADelay());
			}
		}
		if (collided2)
		{
			if (GUI.Button(new Rect(743, 267.5f, 110, 21.8f), "continue"))
			{
				canPressA = false;
				collided2 = false;
				((MouseLook)Camera.main.GetComponent(typeof(MouseLook))).enabled = true;
				((MouseLook)player.GetComponent(typeof(MouseLook))).enabled = true;
				((CameraBob1)Camera.main.GetComponent(typeof(CameraBob1))).enabled = true;
				((LindaControls1)player.GetComponent(typeof(LindaControls1))).canControl = true;
				((AudioSource)player.GetComponent(typeof(AudioSource))).mute = false;
				Cursor.visible = false;
				Screen.lockCursor = true;
				noteHUD2.enabled = false;
				StartCoroutine_Auto(Delay());
			}
		}
	}
	/// <summary>
	/// Runs after either page is dismissed. The 0.06 second wait lets the closing sound start
	/// before the flags are cleared again.
	/// </summary>
	public virtual IEnumerator Delay()
	{
		((AudioSource)GetComponent(typeof(AudioSource))).PlayOneShot(paperSound2);
		yield return new WaitForSeconds(0.06f);
		collided = false;
		collided2 = false;
		if (!newspaperClipping)
		{
			clicked = false;
		}
		// The table sequence runs once. After the bump sound and animation, the nervous bass
		// starts at zero volume and fades up. Delay then waits two seconds before starting Delay2,
		// so the steps below (notify, activate, canPause) happen about 2.5 seconds after closing.
		if (isTableScene && !alreadyBumped)
		{
			alreadyBumped = true;
			yield return new WaitForSeconds(0.4f);
			((AudioSource)GetComponent(typeof(AudioSource))).volume = 1;
			((AudioSource)GetComponent(typeof(AudioSource))).PlayOneShot(tableBumpSound);
			yield return new WaitForSeconds(0.06f);
			((Animation)table.GetComponent(typeof(Animation))).Play("table_bump");
			nervousBass.Play();
			nervousBassPrevVol = 0;
			turnUpNervousBass = true;
			((Animation)Camera.main.GetComponent(typeof(Animation))).Play("see_ghost_in");
			yield return new WaitForSeconds(2);
			StartCoroutine_Auto(Delay2());
		}
		if (notifyTrigger)
		{
			// Cleared first, so the other trigger is notified only once.
			notifyTrigger = false;
			((TriggerObjects)milesTriggerToNotify.GetComponent(typeof(TriggerObjects))).readNote = true;
		}
		if (triggerObjectsAfter)
		{
			triggerObjectsAfter = false;
			// objectToTrigger1 must be assigned; the second and third objects are optional.
			objectToTrigger1.SetActive(true);
			if (objectToTrigger2 != null)
			{
				objectToTrigger2.SetActive(true);
			}
			if (objectToTrigger3 != null)
			{
				objectToTrigger3.SetActive(true);
			}
			// The newspaper path uses objectToTrigger2's Barrier component. It fades the read
			// music down from its current volume, and Delay3 stops the music afterwards.
			if (newspaperClipping)
			{
				((Barrier)objectToTrigger2.GetComponent(typeof(Barrier))).collided = true;
				readMusicPrevVol = nervousPulseMusic.volume;
				turnUpReadMusic = false;
				fadeTime = 0;
				turnDownReadMusic = true;
				StartCoroutine_Auto(Delay3());
			}
			if (onlyTriggerOnce)
			{
				triggerObjectsAfter = false;
			}
		}
		((PauseMenu)player.GetComponent(typeof(PauseMenu))).canPause = true;
	}
	public virtual IEnumerator Delay2()
	{
		yield return new WaitForSeconds(1);
		turnUpNervousBass = false;
	}
	public virtual IEnumerator Delay3()
	{
		yield return new WaitForSeconds(3);
		turnDownReadMusic = false;
		nervousPulseMusic.Stop();
	}
	/// <summary>
	/// After 0.2 seconds, plays turn_down_3 on the old ambience and fades the pulse music up from 0
	/// to 0.48.
	/// </summary>
	public virtual IEnumerator MusicDelay()
	{
		yield return new WaitForSeconds(0.2f);
		((Animation)oldAmbience.GetComponent(typeof(Animation))).Play("turn_down_3");
		nervousPulseMusic.Play();
		readMusicPrevVol = 0;
		turnUpReadMusic = true;
	}
	/// <summary>
	/// Shows only the first texture and leaves collided unset, so neither the dismiss button nor
	/// the A button is active for it.
	/// </summary>
	public virtual void EnableHUD()
	{
		noteHUD.enabled = true;
	}
	public virtual IEnumerator PressADelay()
	{
		// Short wait so that a GetButtonDown from the current frame is not also read as a dismiss.
		yield return new WaitForSeconds(0.06f);
		canPressA = true;
	}
	public virtual void Main()
	{
	}
}

/*
 * Shows a readable note on screen when the player is in range and clicks or presses the A button,
 * and locks looking, camera bob, movement, pausing and player audio while it is open.
 * OnTriggerEnter and OnTriggerExit set enter. Update handles the mouse and controller input, and
 * OnGUI draws the clickable buttons; both share the collided flag (first page) and the collided2
 * flag (second page). Every close starts Delay, which plays the closing paper sound and then runs
 * the follow-ups chosen by inspector flags: a morgue static sequence, a table bump, object
 * triggers, music fades, or a fade-out and scene load. Short coroutines hold input back so the
 * press that opens or turns a page cannot also close it.
 */
using System;
using System.Collections;
using UnityEngine;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[System.Serializable]
public class Note1EXTENDED : MonoBehaviour
{

	/// <summary>
	/// True while the first page is shown. Input handling and OnGUI both key off it, and
	/// NarrationDelay checks it to choose clip 1.
	/// </summary>
	public bool collided = false;
	/// <summary>
	/// True while the second page is shown. Only a twoNotes note sets it.
	/// </summary>
	public bool collided2 = false;
	public GameObject player;
	public string theMessage;
	/// <summary>
	/// Set by the trigger callbacks. The note can be opened only while this is true.
	/// </summary>
	public bool enter = false;
	public GUIStyle messageStyle;
	public GameObject myrtle;
	public GUISkin mainSkin;
	public bool twoNotes = false;
	public GUITexture noteHUD;
	public GUITexture noteHUD2;
	public AudioSource nervousBass;
	public GameObject playSequenceObj;
	public AudioSource nervousPulseMusic;
	/// <summary>
	/// Position of the drawingOfKey2 continue button, in the 960x540 reference space used by OnGUI.
	/// </summary>
	public float buttonTestX = 0.00f;
	public float buttonTestY = 0.00f;
	public bool newspaperClipping = false;
	public bool newspaperBack = false;
	public bool triggerObjectsAfter = false;
	public bool disableObjectAfter = false;
	public GameObject objectToDisable;
	public bool onlyTriggerOnce = true;
	public GameObject objectToTrigger1;
	public GameObject objectToTrigger2;
	public GameObject objectToTrigger3;
	/// <summary>
	/// When set, closing the note leaves look, bob, movement and player audio disabled. The morgue
	/// path in Delay clears it.
	/// </summary>
	public bool keepControlsLockedAfter = false;
	public AudioSource oldAmbience;
	public bool isTableScene = false;
	public GameObject table;
	public GameObject vase1;
	public GameObject vase2;
	public AudioClip tableBumpSound;
	public AudioClip paperSound1;
	public AudioClip paperSound2;
	/// <summary>
	/// Each fade adds deltaTime times its speed to fadeTime. At speed 1 a fade finishes in one
	/// second, because Mathf.Lerp clamps t to 1.
	/// </summary>
	public float nervousBassFadeSpeed = 1f;
	public float readMusicFadeSpeed = 1f;
	public bool notifyTrigger = false;
	public GameObject milesTriggerToNotify;
	public GUITexture staticHUD;
	public AudioClip staticFlashSound;
	public bool loadSceneAfterRead = false;
	public string sceneToLoad;
	public GUITexture fadeOutHUD;
	public GUIText loadingText;
	public GameObject scoreKeeper;
	public float fadeOutSpeed = 1f;
	public bool secretBulletinEnabled = false;
	public GameObject easterEggHolder;
	public bool drawingOfKey = false;
	public bool drawingOfKey2 = false;
	public float buttonWidth = 0.00f;
	public float buttonHeight = 0.00f;
	public float buttonX = 0.00f;
	public float buttonY = 0.00f;
	public bool morgueNote = false;
	public GameObject milesInCorner;
	public AudioSource milesSpeak;
	public GameObject morgueExitTrigger;
	/// <summary>
	/// Per-frame GUI scale that maps the 960x540 layout onto the actual screen size.
	/// </summary>
	private Vector3 scale;
	public float originalWidth = 960f;
	public float originalHeight = 540f;
	/// <summary>
	/// When set, enter needs both a Sight collider and a Player collider inside the trigger,
	/// instead of a Sight collider alone.
	/// </summary>
	public bool requireStepRange = false;
	private bool sightInRange = false;
	private bool playerInRange = false;
	public AudioSource narrationSource;
	public AudioClip narrationClip1;
	public AudioClip narrationClip2;
	public GameObject flashlight;
	/// <summary>
	/// Starts the master-volume fade in Update once a scene load has begun.
	/// </summary>
	private bool fadeOutTime = false;
	private float fadeOutValue;
	/// <summary>
	/// Blocks reopening until Delay clears it. It stays set for newspaper clippings and
	/// scene-loading notes, so those open only once.
	/// </summary>
	private bool clicked = false;
	private bool alreadyBumped = false;
	private bool playedSequenceOnce = false;
	private bool turnUpNervousBass = false;
	private bool turnDownNervousBass = false;
	private bool turnUpReadMusic = false;
	private bool turnDownReadMusic = false;
	/// <summary>
	/// The Lerp progress value shared by all three volume fades.
	/// </summary>
	private float fadeTime = 0f;
	/// <summary>
	/// Makes sure the sullivan_near camera animation plays only on the first close of a
	/// drawingOfKey2 note, whether it is closed by button or by A press.
	/// </summary>
	private bool didOnce = false;
	/// <summary>
	/// PressADelay sets this 0.06 s after a page opens, and every page change clears it. Without
	/// it, the same-frame A press that opened the page would reach the close check further down
	/// Update.
	/// </summary>
	public bool canPressA = false;
	/// <summary>
	/// Start volumes for the Lerp fades, captured when each fade begins.
	/// </summary>
	private float nervousBassPrevVol;
	private float readMusicPrevVol;
	void Start()
	{
	}

	/// <summary>
	/// Handles keyboard and controller input for opening, paging and closing the note, then
	/// advances any active volume fades.
	/// </summary>
	void Update()
	{
		// Space silences the narration while either page is open, without closing the note.
		if (collided == true || collided2 == true)
		{
			if (Input.GetKeyDown("space"))
			{
				narrationSource.Stop();
			}
		}
		// Opening needs all of these: in range, not already open, not paused, myrtle inactive, and
		// no earlier read still waiting in Delay. This mouse branch also frees the cursor so the
		// GUI buttons can be clicked.
		if (enter == true && Input.GetButtonDown("Left Click") && collided == false && !((PauseMenuEXTENDED)player.GetComponent(typeof(PauseMenuEXTENDED))).paused && !myrtle.activeInHierarchy && clicked == false)
		{
			clicked = true;
			if (narrationClip1 != null)
			{
				StartCoroutine(NarrationDelay());
			}
			// A becomes able to close this page only 0.06 s from now.
			StartCoroutine(PressADelay());
			Cursor.visible = true;
			Screen.lockCursor = false;
			((MouseLook)Camera.main.GetComponent(typeof(MouseLook))).enabled = false;
			((MouseLook)player.GetComponent(typeof(MouseLook))).enabled = false;
			((CameraBob1)Camera.main.GetComponent(typeof(CameraBob1))).enabled = false;
			((LindaControls1)player.GetComponent(typeof(LindaControls1))).canControl = false;
			((PauseMenuEXTENDED)player.GetComponent(typeof(PauseMenuEXTENDED))).canPause = false;
			((AudioSource)player.GetComponent(typeof(AudioSource))).mute = true;
			noteHUD.enabled = true;
			collided = true;
			((AudioSource)GetComponent(typeof(AudioSource))).PlayOneShot(paperSound1);
			// The newspaper music sequence starts at most once per component lifetime.
			if (newspaperClipping == true)
			{
				if (playedSequenceOnce == false)
				{
					playedSequenceOnce = true;
					StartCoroutine(MusicDelay());
				}
			}
		}
		// Same opening gate as the mouse branch. The cursor stays locked here because the page is
		// closed with A.
		if (enter == true && Input.GetButtonDown("360_AButton") && collided == false && !((PauseMenuEXTENDED)player.GetComponent(typeof(PauseMenuEXTENDED))).paused && !myrtle.activeInHierarchy && clicked == false)
		{
			clicked = true;
			if (narrationClip1 != null)
			{
				StartCoroutine(NarrationDelay());
			}
			StartCoroutine(PressADelay());
			((MouseLook)Camera.main.GetComponent(typeof(MouseLook))).enabled = false;
			((MouseLook)player.GetComponent(typeof(MouseLook))).enabled = false;
			((CameraBob1)Camera.main.GetComponent(typeof(CameraBob1))).enabled = false;
			((LindaControls1)player.GetComponent(typeof(LindaControls1))).canControl = false;
			((PauseMenuEXTENDED)player.GetComponent(typeof(PauseMenuEXTENDED))).canPause = false;
			((AudioSource)player.GetComponent(typeof(AudioSource))).mute = true;
			noteHUD.enabled = true;
			collided = true;
			((AudioSource)GetComponent(typeof(AudioSource))).PlayOneShot(paperSound1);
			if (newspaperClipping == true)
			{
				if (playedSequenceOnce == false)
				{
					playedSequenceOnce = true;
					StartCoroutine(MusicDelay());
				}
			}
		}
		// An A press on the first page closes a single-page note through the branch for its type,
		// or turns a twoNotes note to its second page.
		if (collided == true && canPressA == true)
		{
			if (!twoNotes)
			{
				if (!drawingOfKey && !drawingOfKey2 && !newspaperClipping && !newspaperBack && Input.GetButtonDown("360_AButton"))
				{
					canPressA = false;
					collided = false;
					if (!newspaperClipping && !newspaperBack && !keepControlsLockedAfter && !loadSceneAfterRead)
					{
						((MouseLook)Camera.main.GetComponent(typeof(MouseLook))).enabled = true;
						((MouseLook)player.GetComponent(typeof(MouseLook))).enabled = true;
						((CameraBob1)Camera.main.GetComponent(typeof(CameraBob1))).enabled = true;
						((LindaControls1)player.GetComponent(typeof(LindaControls1))).canControl = true;
						((AudioSource)player.GetComponent(typeof(AudioSource))).mute = false;
						Cursor.visible = false;
						Screen.lockCursor = true;
					}
					// Scene-loading notes hide and lock the cursor but leave movement disabled,
					// because Delay then fades out and loads the next level.
					if (loadSceneAfterRead == true)
					{
						Cursor.visible = false;
						Screen.lockCursor = true;
					}
					noteHUD.enabled = false;
					StartCoroutine(Delay());
				}
				// Key-drawing notes always restore controls and ignore keepControlsLockedAfter.
				if (drawingOfKey == true && Input.GetButtonDown("360_AButton"))
				{
					canPressA = false;
					collided = false;
					((MouseLook)Camera.main.GetComponent(typeof(MouseLook))).enabled = true;
					((MouseLook)player.GetComponent(typeof(MouseLook))).enabled = true;
					((CameraBob1)Camera.main.GetComponent(typeof(CameraBob1))).enabled = true;
					((LindaControls1)player.GetComponent(typeof(LindaControls1))).canControl = true;
					((AudioSource)player.GetComponent(typeof(AudioSource))).mute = false;
					Cursor.visible = false;
					Screen.lockCursor = true;
					noteHUD.enabled = false;
					StartCoroutine(Delay());
				}
				if (drawingOfKey2 == true && Input.GetButtonDown("360_AButton"))
				{
					canPressA = false;
					collided = false;
					((MouseLook)Camera.main.GetComponent(typeof(MouseLook))).enabled = true;
					((MouseLook)player.GetComponent(typeof(MouseLook))).enabled = true;
					((CameraBob1)Camera.main.GetComponent(typeof(CameraBob1))).enabled = true;
					((LindaControls1)player.GetComponent(typeof(LindaControls1))).canControl = true;
					((AudioSource)player.GetComponent(typeof(AudioSource))).mute = false;
					Cursor.visible = false;
					Screen.lockCursor = true;
					noteHUD.enabled = false;
					StartCoroutine(Delay());
					if (!didOnce)
					{
						didOnce = true;
						((Animation)Camera.main.GetComponent(typeof(Animation))).Play("sullivan_near");
					}
				}
				// Newspaper pages close without restoring look, movement or the cursor here. Of
				// those controls, Delay re-enables only pausing.
				if (newspaperClipping == true || newspaperBack == true)
				{
					if (Input.GetButtonDown("360_AButton"))
					{
						canPressA = false;
						collided = false;
						noteHUD.enabled = false;
						StartCoroutine(Delay());
					}
				}
				// This check does not wait for a press. Once canPressA is true (0.06 s after
				// opening), the object is deactivated and the flag is cleared, so it happens only
				// once.
				if (disableObjectAfter == true)
				{
					disableObjectAfter = false;
					objectToDisable.SetActive(false);
				}
			}
			else if (Input.GetButtonDown("360_AButton"))
			{
				// Page turn. canPressA drops so this press cannot also close page two.
				// NarrationDelay waits 0.4 s, sees that collided2 is now set, and plays clip 2.
				canPressA = false;
				StartCoroutine(NarrationDelay());
				noteHUD.enabled = false;
				noteHUD2.enabled = true;
				collided = false;
				collided2 = true;
				StartCoroutine(PressADelay());
			}
		}
		// An A press on the second page closes a twoNotes note.
		if (collided2 == true && canPressA == true)
		{
			if (Input.GetButtonDown("360_AButton"))
			{
				canPressA = false;
				collided2 = false;
				if (!loadSceneAfterRead && !keepControlsLockedAfter)
				{
					((MouseLook)Camera.main.GetComponent(typeof(MouseLook))).enabled = true;
					((MouseLook)player.GetComponent(typeof(MouseLook))).enabled = true;
					((CameraBob1)Camera.main.GetComponent(typeof(CameraBob1))).enabled = true;
					((LindaControls1)player.GetComponent(typeof(LindaControls1))).canControl = true;
					((AudioSource)player.GetComponent(typeof(AudioSource))).mute = false;
				}
				// The morgue note re-enables looking even when keepControlsLockedAfter skipped the
				// block above. Movement stays off until Delay's static sequence ends.
				if (morgueNote == true)
				{
					((MouseLook)Camera.main.GetComponent(typeof(MouseLook))).enabled = true;
					((MouseLook)player.GetComponent(typeof(MouseLook))).enabled = true;
					((Animation)Camera.main.GetComponent(typeof(Animation))).Play("see_ghost_in_2");
					milesInCorner.SetActive(true);
					StartCoroutine(MilesSpeakDelay());
				}
				if (disableObjectAfter == true)
				{
					disableObjectAfter = false;
					objectToDisable.SetActive(false);
				}
				Cursor.visible = false;
				Screen.lockCursor = true;
				noteHUD2.enabled = false;
				StartCoroutine(Delay());
			}
		}
		// Example: at speed 1, after 0.5 s fadeTime is 0.5, so the volume is Lerp(0, 0.46, 0.5) =
		// 0.23.
		if (turnUpNervousBass == true)
		{
			fadeTime += Time.deltaTime * nervousBassFadeSpeed;
			nervousBass.volume = Mathf.Lerp(nervousBassPrevVol, 0.46f, fadeTime);
		}
		if (turnUpReadMusic == true)
		{
			fadeTime += Time.deltaTime * readMusicFadeSpeed;
			nervousPulseMusic.volume = Mathf.Lerp(readMusicPrevVol, 0.48f, fadeTime);
		}
		// Fades the music from its stored volume down to 0. Delay3 stops the music 3 s after this
		// fade starts.
		if (turnDownReadMusic == true)
		{
			fadeTime += Time.deltaTime * readMusicFadeSpeed;
			nervousPulseMusic.volume = Mathf.Lerp(readMusicPrevVol, 0, fadeTime);
		}
		// At fadeOutSpeed 1 the master volume reaches 0 after one second, which lines up with the
		// 1 s wait in Delay before saving.
		if (fadeOutTime == true)
		{
			fadeOutValue += Time.deltaTime * fadeOutSpeed;
			AudioListener.volume = Mathf.Lerp(1, 0, fadeOutValue);
		}
	}

	void OnTriggerEnter(Collider other)
	{
		if (!requireStepRange && other.CompareTag("Sight"))
		{
			enter = true;
		}
		if (requireStepRange == true)
		{
			if (other.CompareTag("Sight"))
			{
				sightInRange = true;
			}
			if (other.CompareTag("Player"))
			{
				playerInRange = true;
			}
			// enter becomes true once both colliders are inside, in either order.
			if (sightInRange == true && playerInRange == true)
			{
				enter = true;
			}
		}
	}

	void OnTriggerExit(Collider other)
	{
		if (!requireStepRange && other.CompareTag("Sight"))
		{
			enter = false;
		}
		if (requireStepRange == true)
		{
			if (other.CompareTag("Sight"))
			{
				sightInRange = false;
			}
			if (other.CompareTag("Player"))
			{
				playerInRange = false;
			}
			// Leaving with either collider ends interaction; another collider leaving does not.
			enter = sightInRange && playerInRange;
		}
	}

	/// <summary>
	/// Draws the same close and page-turn controls as Update, as buttons in a 960x540 layout scaled
	/// to the screen.
	/// </summary>
	void OnGUI()
	{
		GUI.skin = mainSkin;
		// Example: on a 1920x1080 screen the scale is (2, 2), so Rect(743, 267.5) draws at (1486,
		// 535). The float field makes this a float division.
		scale.x = Screen.width / originalWidth;
		scale.y = Screen.height / originalHeight;
		scale.z = 1;
		Matrix4x4 svMat = GUI.matrix;
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);
		// GUI.Button reports only the click event, and these buttons do not wait for canPressA.
		if (collided == true)
		{
			if (!twoNotes)
			{
				// Plain notes get a continue button at (743, 267.5) in reference space.
				if (!drawingOfKey && !drawingOfKey2 && !newspaperClipping && !newspaperBack && GUI.Button(new Rect(743f, 267.5f, 110f, 21.8f), "continue"))
				{
					canPressA = false;
					collided = false;
					if (!newspaperClipping && !newspaperBack && !keepControlsLockedAfter && !loadSceneAfterRead)
					{
						((MouseLook)Camera.main.GetComponent(typeof(MouseLook))).enabled = true;
						((MouseLook)player.GetComponent(typeof(MouseLook))).enabled = true;
						((CameraBob1)Camera.main.GetComponent(typeof(CameraBob1))).enabled = true;
						((LindaControls1)player.GetComponent(typeof(LindaControls1))).canControl = true;
						((AudioSource)player.GetComponent(typeof(AudioSource))).mute = false;
						Cursor.visible = false;
						Screen.lockCursor = true;
					}
					if (loadSceneAfterRead == true)
					{
						Cursor.visible = false;
						Screen.lockCursor = true;
					}
					noteHUD.enabled = false;
					StartCoroutine(Delay());
				}
				if (drawingOfKey == true && GUI.Button(new Rect(822.35f, 267.5f, 110f, 21.8f), "continue"))
				{
					canPressA = false;
					collided = false;
					((MouseLook)Camera.main.GetComponent(typeof(MouseLook))).enabled = true;
					((MouseLook)player.GetComponent(typeof(MouseLook))).enabled = true;
					((CameraBob1)Camera.main.GetComponent(typeof(CameraBob1))).enabled = true;
					((LindaControls1)player.GetComponent(typeof(LindaControls1))).canControl = true;
					((AudioSource)player.GetComponent(typeof(AudioSource))).mute = false;
					Cursor.visible = false;
					Screen.lockCursor = true;
					noteHUD.enabled = false;
					StartCoroutine(Delay());
				}
				// The drawingOfKey2 button uses the inspector-set position.
				if (drawingOfKey2 == true && GUI.Button(new Rect(buttonTestX, buttonTestY, 110f, 21.8f), "continue"))
				{
					canPressA = false;
					collided = false;
					((MouseLook)Camera.main.GetComponent(typeof(MouseLook))).enabled = true;
					((MouseLook)player.GetComponent(typeof(MouseLook))).enabled = true;
					((CameraBob1)Camera.main.GetComponent(typeof(CameraBob1))).enabled = true;
					((LindaControls1)player.GetComponent(typeof(LindaControls1))).canControl = true;
					((AudioSource)player.GetComponent(typeof(AudioSource))).mute = false;
					Cursor.visible = false;
					Screen.lockCursor = true;
					noteHUD.enabled = false;
					StartCoroutine(Delay());
					if (!didOnce)
					{
						didOnce = true;
						((Animation)Camera.main.GetComponent(typeof(Animation))).Play("sullivan_near");
					}
				}
				if (newspaperClipping == true || newspaperBack == true)
				{
					// The newspaper continue button sits near the top right of the layout.
					if (GUI.Button(new Rect(814.76f, 13f, 110f, 21.8f), "continue"))
					{
						canPressA = false;
						collided = false;
						noteHUD.enabled = false;
						StartCoroutine(Delay());
					}
				}
				// OnGUI runs this with no canPressA gate, so the object is deactivated on the
				// first GUI pass after the page opens.
				if (disableObjectAfter == true)
				{
					disableObjectAfter = false;
					objectToDisable.SetActive(false);
				}
			}
			else if (GUI.Button(new Rect(743f, 267.5f, 110f, 21.8f), "next"))
			{
				canPressA = false;
				StartCoroutine(NarrationDelay());
				noteHUD.enabled = false;
				noteHUD2.enabled = true;
				collided = false;
				collided2 = true;
				StartCoroutine(PressADelay());
			}
		}
		// The second page always offers one continue button in the same place as the first page's
		// button.
		if (collided2 == true)
		{
			if (GUI.Button(new Rect(743f, 267.5f, 110f, 21.8f), "continue"))
			{
				canPressA = false;
				collided2 = false;
				if (!loadSceneAfterRead && !keepControlsLockedAfter)
				{
					((MouseLook)Camera.main.GetComponent(typeof(MouseLook))).enabled = true;
					((MouseLook)player.GetComponent(typeof(MouseLook))).enabled = true;
					((CameraBob1)Camera.main.GetComponent(typeof(CameraBob1))).enabled = true;
					((LindaControls1)player.GetComponent(typeof(LindaControls1))).canControl = true;
					((AudioSource)player.GetComponent(typeof(AudioSource))).mute = false;
				}
				if (morgueNote == true)
				{
					((MouseLook)Camera.main.GetComponent(typeof(MouseLook))).enabled = true;
					((MouseLook)player.GetComponent(typeof(MouseLook))).enabled = true;
					((Animation)Camera.main.GetComponent(typeof(Animation))).Play("see_ghost_in_2");
					milesInCorner.SetActive(true);
					StartCoroutine(MilesSpeakDelay());
				}
				if (disableObjectAfter == true)
				{
					disableObjectAfter = false;
					objectToDisable.SetActive(false);
				}
				Cursor.visible = false;
				Screen.lockCursor = true;
				noteHUD2.enabled = false;
				StartCoroutine(Delay());
			}
		}
	}

	/// <summary>
	/// Runs after every close. It stops the narration, plays the closing paper sound, waits 0.06 s,
	/// then runs the follow-up steps in a fixed order. Each one-shot step clears its own flag, so a
	/// later read skips it.
	/// </summary>
	public IEnumerator Delay()
	{
		if (narrationClip1 != null)
		{
			narrationSource.Stop();
		}
		((AudioSource)GetComponent(typeof(AudioSource))).PlayOneShot(paperSound2);
		yield return new WaitForSeconds(0.06f);
		// Morgue sequence: two static flashes, each lasting the static sound's length minus 0.04 s
		// and spaced 1.3 s apart, with milesInCorner hidden at the second. Bob, movement and
		// player audio return 0.4 s after the exit animation starts. Clearing the flags makes
		// later reads behave like plain notes.
		if (morgueNote == true)
		{
			morgueNote = false;
			keepControlsLockedAfter = false;
			staticHUD.enabled = true;
			((ImageSequence)Camera.main.GetComponent(typeof(ImageSequence))).enabled = true;
			yield return new WaitForSeconds(staticFlashSound.length - 0.04f);
			((ImageSequence)Camera.main.GetComponent(typeof(ImageSequence))).enabled = false;
			staticHUD.enabled = false;
			yield return new WaitForSeconds(1.3f);
			staticHUD.enabled = true;
			((ImageSequence)Camera.main.GetComponent(typeof(ImageSequence))).enabled = true;
			milesInCorner.SetActive(false);
			yield return new WaitForSeconds(staticFlashSound.length - 0.04f);
			((ImageSequence)Camera.main.GetComponent(typeof(ImageSequence))).enabled = false;
			staticHUD.enabled = false;
			((Animation)Camera.main.GetComponent(typeof(Animation))).Play("see_ghost_out_2");
			yield return new WaitForSeconds(0.4f);
			((CameraBob1)Camera.main.GetComponent(typeof(CameraBob1))).enabled = true;
			((LindaControls1)player.GetComponent(typeof(LindaControls1))).canControl = true;
			((AudioSource)player.GetComponent(typeof(AudioSource))).mute = false;
		}
		// Reopening is allowed again, except for newspaper and scene-loading notes. For the morgue
		// note this happens only after its whole sequence has finished.
		if (!newspaperClipping && !loadSceneAfterRead)
		{
			clicked = false;
		}
		// Runs once. Timing: 0.4 s after the close sound, the bump sound and a 0.2 s rumble start;
		// 0.06 s later the physics and animation start; 2 s after that the vases freeze.
		if (isTableScene == true && !alreadyBumped)
		{
			alreadyBumped = true;
			yield return new WaitForSeconds(0.4f);
			((AudioSource)GetComponent(typeof(AudioSource))).volume = 1;
			((AudioSource)GetComponent(typeof(AudioSource))).PlayOneShot(tableBumpSound, 1);
			StartCoroutine(VibrateDelay());
			yield return new WaitForSeconds(0.06f);
			// Collisions between these layers stay off until BumpDelay turns them back on once the
			// table_bump animation has finished.
			Physics.IgnoreLayerCollision(12, 13, true);
			((Rigidbody)table.GetComponent(typeof(Rigidbody))).isKinematic = false;
			((Rigidbody)vase1.GetComponent(typeof(Rigidbody))).isKinematic = false;
			((Rigidbody)vase2.GetComponent(typeof(Rigidbody))).isKinematic = false;
			((Animation)table.GetComponent(typeof(Animation))).Play("table_bump");
			StartCoroutine(BumpDelay());
			nervousBass.Play();
			// Update fades the bass from 0 toward 0.46. Delay2 stops the fade after one second.
			nervousBassPrevVol = 0;
			turnUpNervousBass = true;
			((Animation)Camera.main.GetComponent(typeof(Animation))).Play("see_ghost_in");
			yield return new WaitForSeconds(2);
			((Rigidbody)vase1.GetComponent(typeof(Rigidbody))).isKinematic = true;
			((Rigidbody)vase2.GetComponent(typeof(Rigidbody))).isKinematic = true;
			StartCoroutine(Delay2());
		}
		// Runs once: swaps the note HUD, and in scene_1_extended records on easterEggHolder that
		// the bulletin was read.
		if (secretBulletinEnabled == true)
		{
			secretBulletinEnabled = false;
			((ChangeNoteHUD)GetComponent(typeof(ChangeNoteHUD))).ChangeHUD(1);
			if (Application.loadedLevelName == "scene_1_extended")
			{
				((TransferEasterEggs)easterEggHolder.GetComponent(typeof(TransferEasterEggs))).alreadyReadSecretBulletin = true;
			}
		}
		if (notifyTrigger == true)
		{
			notifyTrigger = false;
			((TriggerObjects)milesTriggerToNotify.GetComponent(typeof(TriggerObjects))).readNote = true;
		}
		// objectToTrigger1 must be assigned. Objects 2 and 3 are optional, but the newspaper path
		// below uses objectToTrigger2's BarrierEXTENDED component.
		if (triggerObjectsAfter == true)
		{
			triggerObjectsAfter = false;
			objectToTrigger1.SetActive(true);
			if (objectToTrigger2 != null)
			{
				objectToTrigger2.SetActive(true);
			}
			if (objectToTrigger3 != null)
			{
				objectToTrigger3.SetActive(true);
			}
			if (newspaperClipping == true)
			{
				((BarrierEXTENDED)objectToTrigger2.GetComponent(typeof(BarrierEXTENDED))).collided = true;
				// The fade-down starts from the current volume. fadeTime is reset because the
				// fades share it, and the fade-up is cleared so the two fades do not work against
				// each other.
				readMusicPrevVol = nervousPulseMusic.volume;
				turnUpReadMusic = false;
				fadeTime = 0;
				turnDownReadMusic = true;
				StartCoroutine(Delay3());
			}
			if (onlyTriggerOnce == true)
			{
				triggerObjectsAfter = false;
			}
		}
		// Pausing comes back for every note except scene-loading ones.
		if (!loadSceneAfterRead)
		{
			((PauseMenuEXTENDED)player.GetComponent(typeof(PauseMenuEXTENDED))).canPause = true;
		}
		// Plays the black fade and mutes the listener over time. After 1 s it calls SaveParameters
		// dynamically with the literal scene_2_extended and the closeFloat value, shows the
		// loading text, then loads sceneToLoad 0.2 s later.
		if (loadSceneAfterRead == true)
		{
			((Animation)fadeOutHUD.GetComponent(typeof(Animation))).Play("fade_to_black");
			fadeOutTime = true;
			yield return new WaitForSeconds(1);
			UnityRuntimeServices.Invoke(Camera.main.GetComponent("SaveGame"), "SaveParameters", new object[]{"scene_2_extended", ((SeeMyrtleEXTENDED)Camera.main.GetComponent(typeof(SeeMyrtleEXTENDED))).closeFloat}, typeof(MonoBehaviour));
			loadingText.enabled = true;
			yield return new WaitForSeconds(0.2f);
			Application.LoadLevel(sceneToLoad);
		}
	}

	/// <summary>
	/// Ends the bass fade after 1 s. At nervousBassFadeSpeed 0.5, fadeTime is only 0.5 by then, so
	/// the volume holds at 0.23.
	/// </summary>
	public IEnumerator Delay2()
	{
		yield return new WaitForSeconds(1);
		turnUpNervousBass = false;
	}

	/// <summary>
	/// After 3 s it ends the fade-down and stops the music. Stop silences the music even if the
	/// fade has not reached 0.
	/// </summary>
	public IEnumerator Delay3()
	{
		yield return new WaitForSeconds(3);
		turnDownReadMusic = false;
		nervousPulseMusic.Stop();
	}

	/// <summary>
	/// Starts 0.2 s after a newspaper clipping opens. It turns the old ambience down, starts the
	/// music from 0, and Update raises it toward 0.48.
	/// </summary>
	public IEnumerator MusicDelay()
	{
		yield return new WaitForSeconds(0.2f);
		((Animation)oldAmbience.GetComponent(typeof(Animation))).Play("turn_down_3");
		nervousPulseMusic.Play();
		readMusicPrevVol = 0;
		turnUpReadMusic = true;
	}

	/// <summary>
	/// Turns on only the first-page texture. It sets no flag, so no close input or button becomes
	/// active.
	/// </summary>
	public virtual void EnableHUD()
	{
		noteHUD.enabled = true;
	}

	/// <summary>
	/// 0.3 s after the morgue page closes, plays the speech and lets morgueExitTrigger's
	/// MorgueEnter component accept clicks.
	/// </summary>
	public IEnumerator MilesSpeakDelay()
	{
		yield return new WaitForSeconds(0.3f);
		milesSpeak.Play();
		((MorgueEnter)morgueExitTrigger.GetComponent(typeof(MorgueEnter))).canClick = true;
	}

	/// <summary>
	/// Short gate that allows A to act on the current page 0.06 s after it appears.
	/// </summary>
	public IEnumerator PressADelay()
	{
		yield return new WaitForSeconds(0.06f);
		canPressA = true;
	}

	/// <summary>
	/// Waits the length of the table_bump clip, then freezes the table and turns the layer
	/// collisions back on.
	/// </summary>
	public IEnumerator BumpDelay()
	{
		yield return new WaitForSeconds(((Animation)table.GetComponent(typeof(Animation)))["table_bump"].length);
		((Rigidbody)table.GetComponent(typeof(Rigidbody))).isKinematic = true;
		Physics.IgnoreLayerCollision(12, 13, false);
	}

	/// <summary>
	/// Stops any current clip first so page turns never overlap narration. After 0.4 s it picks the
	/// clip from whichever page is open at that moment; if the note was closed in the meantime,
	/// nothing plays.
	/// </summary>
	public IEnumerator NarrationDelay()
	{
		narrationSource.Stop();
		yield return new WaitForSeconds(0.4f);
		if (collided == true)
		{
			narrationSource.clip = narrationClip1;
			narrationSource.Play();
		}
		else if (collided2 == true)
		{
			narrationSource.clip = narrationClip2;
			narrationSource.Play();
		}
	}

	/// <summary>
	/// Sets the rightMotor property of the flashlight's XInputTestCS component to 0.2 through
	/// dynamic runtime access, then sets it back to 0 after 0.2 s.
	/// </summary>
	public IEnumerator VibrateDelay()
	{
		RuntimeServices.SetProperty(flashlight.GetComponent("XInputTestCS"), "rightMotor", 0.2f);
		yield return new WaitForSeconds(0.2f);
		RuntimeServices.SetProperty(flashlight.GetComponent("XInputTestCS"), "rightMotor", 0);
	}
}

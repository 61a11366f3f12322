/*
 * Runs an on-screen prompt that freezes the player, shows up to three messages in a box at the
 * bottom of the screen and, when dismissed, gives control back and starts a follow-up action
 * chosen by the inspector flags. A prompt opens when the Player enters the trigger. With clickOn
 * set, it opens instead when an object tagged Sight is inside the trigger and the player clicks or
 * presses the A button. The flags collided, collided2 and collided3 choose which message OnGUI
 * draws, and both Update (A button) and OnGUI (mouse buttons) read and clear them, so the two
 * input paths run nearly the same steps. Follow-up coroutines play animations and sounds, swap
 * objects, start coroutines on other components or load the next level, and many paths end by
 * destroying this component or its GameObject.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class BarrierEXTENDED : MonoBehaviour
{

	/// <summary>
	/// The three collided flags show the first, second and third message. The first dismissal can
	/// raise collided2 (twoPrompts), and Delay3 raises collided3 after the floor sequence.
	/// </summary>
	public bool collided;
	public bool collided2;
	public bool collided3;
	/// <summary>
	/// When set, dismissing the first message opens the second one instead of giving control back
	/// and destroying the component.
	/// </summary>
	public bool twoPrompts;
	public GameObject player;
	public string theMessage;
	public string theMessage2;
	public string theMessage3;
	public GUIStyle messageStyle;
	public bool laughCollider;
	public GameObject theDoor;
	public bool thatWomanPrompt;
	public GUISkin mainSkin;
	public bool activateObjectAfter;
	public GameObject objectToActivate;
	public GameObject objectToDeactivate;
	public bool keepControlsLockedAfter;
	public bool newspaperPrompt;
	public GUITexture newspaperBackHUD;
	public bool keyUnderTablePrompt;
	public GameObject key;
	public AudioClip keyTakeSound;
	/// <summary>
	/// Keeps the component alive after the second message is dismissed. Without it, and unless
	/// leverPrompt is set, the component destroys itself.
	/// </summary>
	public bool keepPrompt;
	/// <summary>
	/// Switches the prompt from walk-in (Player tag) to look-and-click (Sight tag plus a click or
	/// the A button).
	/// </summary>
	public bool clickOn;
	public bool kneelingPrompt;
	public GameObject fadeObject;
	public AudioSource floorOpenSound;
	public AudioSource floorShutSound;
	public Transform newPosUnderFloor;
	public AudioSource lowAmbient;
	public GUIText loadingText;
	public bool leverPrompt;
	public GameObject leverObject;
	public GameObject oldKeyState;
	public GameObject newKeyState;
	public AudioClip useKeySound;
	public bool thisIsItPrompt;
	public bool isTableScene;
	public bool reactivateNewspaper;
	public GameObject newspaper;
	public bool keyCard;
	public bool fuseBoxPrompt;
	public GameObject finalSceneObject;
	public bool enableDoorAfter;
	public GameObject theDoor2;
	public AudioSource ambience;
	public bool firstChaseEnd;
	public GameObject haspsPromptObj;
	/// <summary>
	/// True while a Sight collider is inside this trigger. Only OnTriggerEnter and OnTriggerExit
	/// change it.
	/// </summary>
	private bool enter;
	/// <summary>
	/// Makes the click-to-open in Update run only once. Nothing in this class clears it again.
	/// </summary>
	private bool clicked;
	/// <summary>
	/// Once set by a Take It action, it hides every message box and blocks any further input
	/// handling in Update.
	/// </summary>
	private bool done;

	/// <summary>
	/// Blocks the A button from dismissing a message during the same press that opened it.
	/// PressedADelay sets it back to true 0.04 s later.
	/// </summary>
	public bool pressedA;

	public virtual void Start()
	{
		return;
	}

	public virtual void Update()
	{
		// Mouse path for clickOn prompts. It is skipped while the pause menu is open, so a click
		// on the pause menu cannot open the prompt.
		if (this.enter && Input.GetMouseButtonDown(0) && !this.clicked && !((PauseMenuEXTENDED)this.player.GetComponent(typeof(PauseMenuEXTENDED))).paused)
		{
			this.clicked = true;
			// Non-lever prompts show the first message at once. Lever prompts first run the
			// key-and-lever animation in PullDelay1(1), which raises collided itself once the
			// lever is down.
			if (!this.leverPrompt)
			{
				((PauseMenuEXTENDED)this.player.GetComponent(typeof(PauseMenuEXTENDED))).canPause = false;
				Boo.Lang.Runtime.RuntimeServices.SetProperty(Camera.main.GetComponent("MouseLook"), "enabled", false);
				Boo.Lang.Runtime.RuntimeServices.SetProperty(this.player.GetComponent("MouseLook"), "enabled", false);
				((CameraBob1)Camera.main.GetComponent(typeof(CameraBob1))).enabled = false;
				((LindaControls1)this.player.GetComponent(typeof(LindaControls1))).canControl = false;
				((AudioSource)this.player.GetComponent(typeof(AudioSource))).mute = true;
				this.collided = true;
				// Frees and shows the cursor so the GUILayout buttons in OnGUI can be clicked. The
				// A-button path below leaves the cursor locked.
				Screen.lockCursor = false;
				Cursor.visible = true;
			}
			else
			{
				((PauseMenuEXTENDED)this.player.GetComponent(typeof(PauseMenuEXTENDED))).canPause = false;
				Boo.Lang.Runtime.RuntimeServices.SetProperty(Camera.main.GetComponent("MouseLook"), "enabled", false);
				Boo.Lang.Runtime.RuntimeServices.SetProperty(this.player.GetComponent("MouseLook"), "enabled", false);
				((CameraBob1)Camera.main.GetComponent(typeof(CameraBob1))).enabled = false;
				((LindaControls1)this.player.GetComponent(typeof(LindaControls1))).canControl = false;
				((AudioSource)this.player.GetComponent(typeof(AudioSource))).mute = true;
				// The player is frozen before the coroutine starts, so movement is already locked
				// during the lever animation.
				StartCoroutine(PullDelay1(1));
			}
		}
		// A-button path. It mirrors the mouse path but never frees the cursor, because the gamepad
		// dismisses messages through Update rather than through GUI buttons.
		if (this.enter && Input.GetButtonDown("360_AButton") && !this.clicked && !((PauseMenuEXTENDED)this.player.GetComponent(typeof(PauseMenuEXTENDED))).paused)
		{
			this.clicked = true;
			// The collided block further down runs in this same Update call. With pressedA false,
			// this same GetButtonDown cannot also dismiss the message that was just opened.
			this.pressedA = false;
			if (!this.leverPrompt)
			{
				((PauseMenuEXTENDED)this.player.GetComponent(typeof(PauseMenuEXTENDED))).canPause = false;
				Boo.Lang.Runtime.RuntimeServices.SetProperty(Camera.main.GetComponent("MouseLook"), "enabled", false);
				Boo.Lang.Runtime.RuntimeServices.SetProperty(this.player.GetComponent("MouseLook"), "enabled", false);
				((CameraBob1)Camera.main.GetComponent(typeof(CameraBob1))).enabled = false;
				((LindaControls1)this.player.GetComponent(typeof(LindaControls1))).canControl = false;
				((AudioSource)this.player.GetComponent(typeof(AudioSource))).mute = true;
				// Unlike the mouse path, the cursor stays locked and hidden here.
				this.collided = true;
			}
			else
			{
				((PauseMenuEXTENDED)this.player.GetComponent(typeof(PauseMenuEXTENDED))).canPause = false;
				Boo.Lang.Runtime.RuntimeServices.SetProperty(Camera.main.GetComponent("MouseLook"), "enabled", false);
				Boo.Lang.Runtime.RuntimeServices.SetProperty(this.player.GetComponent("MouseLook"), "enabled", false);
				((CameraBob1)Camera.main.GetComponent(typeof(CameraBob1))).enabled = false;
				((LindaControls1)this.player.GetComponent(typeof(LindaControls1))).canControl = false;
				((AudioSource)this.player.GetComponent(typeof(AudioSource))).mute = true;
				// PullDelay2 differs from PullDelay1 only in leaving the cursor alone, which suits
				// a gamepad player.
				StartCoroutine(PullDelay2(1));
			}
			// Re-arms pressedA after 0.04 s, which is long enough that the next press counts as a
			// new press.
			StartCoroutine(PressedADelay());
		}
		// Gamepad handling of the first message. Each branch below matches a button that OnGUI
		// draws for the same flags.
		if (this.collided && !this.done)
		{
			// Ordinary Continue. Table, key and key card prompts have their own buttons handled
			// further down, so they are excluded here.
			if (!this.isTableScene && !this.keyUnderTablePrompt && !this.keyCard && this.pressedA && Input.GetButtonDown("360_AButton"))
			{
				// Control is handed back only when no second message follows and the prompt is not
				// set to keep the player frozen.
				if (!this.keepControlsLockedAfter && !this.twoPrompts)
				{
					Boo.Lang.Runtime.RuntimeServices.SetProperty(Camera.main.GetComponent("MouseLook"), "enabled", true);
					Boo.Lang.Runtime.RuntimeServices.SetProperty(this.player.GetComponent("MouseLook"), "enabled", true);
					((CameraBob1)Camera.main.GetComponent(typeof(CameraBob1))).enabled = true;
					((LindaControls1)this.player.GetComponent(typeof(LindaControls1))).canControl = true;
					((AudioSource)this.player.GetComponent(typeof(AudioSource))).mute = false;
					Screen.lockCursor = true;
					((PauseMenuEXTENDED)this.player.GetComponent(typeof(PauseMenuEXTENDED))).canPause = true;
					// After the first chase, this turns on the HaspsPrompt on haspsPromptObj with
					// its flags set before it is enabled.
					if (this.firstChaseEnd)
					{
						((HaspsPrompt)this.haspsPromptObj.GetComponent(typeof(HaspsPrompt))).isVRoom = false;
						((HaspsPrompt)this.haspsPromptObj.GetComponent(typeof(HaspsPrompt))).iDontWantToGoBack = true;
						((HaspsPrompt)this.haspsPromptObj.GetComponent(typeof(HaspsPrompt))).enabled = true;
					}
				}
				// Clearing collided here comes before the twoPrompts step, so only the second
				// message is drawn from the next OnGUI call.
				this.collided = false;
				// Hands over to the newspaper note by raising its collided flag, and shows the HUD
				// image behind it.
				if (this.newspaperPrompt)
				{
					((Note1EXTENDED)this.objectToActivate.GetComponent(typeof(Note1EXTENDED))).collided = true;
					((Behaviour)this.newspaperBackHUD).enabled = true;
				}
				if (this.laughCollider)
				{
					StartCoroutine(Delay());
				}
				// Destroy takes effect at the end of the frame, so the rest of this Update call
				// still runs. A laughCollider prompt is destroyed by Delay instead, after it
				// re-enables the door.
				if (!this.laughCollider && !this.twoPrompts)
				{
					UnityEngine.Object.Destroy(this);
				}
				// The same A press is still down in this frame, and the collided2 block below
				// reads it. Resetting pressedA and restarting the delay stops that press from
				// dismissing the second message too.
				if (this.twoPrompts)
				{
					this.pressedA = false;
					StartCoroutine(PressedADelay());
					this.collided2 = true;
					if (this.thisIsItPrompt)
					{
						this.messageStyle.padding.bottom = 11;
					}
				}
			}
			// The fuse box message gets its own bottom padding while the first message shows, and
			// a different one (-22) while the second shows. The check avoids rewriting the shared
			// style on every frame.
			if (this.fuseBoxPrompt && this.messageStyle.padding.bottom != -42)
			{
				this.messageStyle.padding.bottom = -42;
			}
			// The table prompt hands over to TableScene.StartScene and disables this component
			// instead of destroying it. It does not check pressedA.
			if (this.isTableScene && Input.GetButtonDown("360_AButton"))
			{
				this.collided = false;
				((TableScene)this.GetComponent(typeof(TableScene))).StartCoroutine("StartScene");
				((Behaviour)this).enabled = false;
			}
			// Taking the key sets done, which hides all message boxes at once. Controls stay
			// frozen until Delay2 has waited out the stand_up camera animation.
			if (this.keyUnderTablePrompt && Input.GetButtonDown("360_AButton"))
			{
				this.done = true;
				this.collided = false;
				((AudioSource)this.GetComponent(typeof(AudioSource))).PlayOneShot(this.keyTakeSound);
				this.key.SetActive(false);
				((Animation)Camera.main.GetComponent(typeof(Animation))).CrossFade("stand_up");
				StartCoroutine(Delay2());
				Cursor.visible = false;
				Screen.lockCursor = true;
				((MouseLook)Camera.main.GetComponent(typeof(MouseLook))).rotationY = 0;
			}
			// The key card gives control back at once, activates objectToActivate and hides its
			// own renderer. The GameObject is destroyed 0.2 s later by DestroyDelay.
			if (this.keyCard && this.pressedA && Input.GetButtonDown("360_AButton"))
			{
				this.done = true;
				Boo.Lang.Runtime.RuntimeServices.SetProperty(Camera.main.GetComponent("MouseLook"), "enabled", true);
				Boo.Lang.Runtime.RuntimeServices.SetProperty(this.player.GetComponent("MouseLook"), "enabled", true);
				((CameraBob1)Camera.main.GetComponent(typeof(CameraBob1))).enabled = true;
				((LindaControls1)this.player.GetComponent(typeof(LindaControls1))).canControl = true;
				((AudioSource)this.player.GetComponent(typeof(AudioSource))).mute = false;
				Screen.lockCursor = true;
				((PauseMenuEXTENDED)this.player.GetComponent(typeof(PauseMenuEXTENDED))).canPause = true;
				this.collided = false;
				// Cleared so the collided2 path, which also checks this flag, cannot activate the
				// object a second time.
				this.activateObjectAfter = false;
				this.objectToActivate.SetActive(true);
				((Renderer)this.GetComponent(typeof(Renderer))).enabled = false;
				// Destroys the whole GameObject, not just this component, so the card itself is
				// removed.
				StartCoroutine(DestroyDelay());
			}
		}
		// Gamepad handling of the second message. It is reached only through twoPrompts.
		if (this.collided2 && !this.done)
		{
			// A kneeling prompt has no Continue. Its A press runs the floor sequence instead,
			// further down.
			if (!this.kneelingPrompt && this.pressedA && Input.GetButtonDown("360_AButton"))
			{
				if (!this.keepControlsLockedAfter)
				{
					Boo.Lang.Runtime.RuntimeServices.SetProperty(Camera.main.GetComponent("MouseLook"), "enabled", true);
					Boo.Lang.Runtime.RuntimeServices.SetProperty(this.player.GetComponent("MouseLook"), "enabled", true);
					((CameraBob1)Camera.main.GetComponent(typeof(CameraBob1))).enabled = true;
					((LindaControls1)this.player.GetComponent(typeof(LindaControls1))).canControl = true;
					((AudioSource)this.player.GetComponent(typeof(AudioSource))).mute = false;
					Screen.lockCursor = true;
					((PauseMenuEXTENDED)this.player.GetComponent(typeof(PauseMenuEXTENDED))).canPause = true;
				}
				this.collided2 = false;
				// A one-shot activation. The flag is cleared so a later pass cannot activate the
				// object again.
				if (this.activateObjectAfter)
				{
					this.activateObjectAfter = false;
					this.objectToActivate.SetActive(true);
				}
				// The coroutine is started on the FinalScene component itself, so it keeps running
				// after this component is disabled or destroyed.
				if (this.fuseBoxPrompt)
				{
					((FinalScene)this.finalSceneObject.GetComponent(typeof(FinalScene))).StartCoroutine(((FinalScene)this.finalSceneObject.GetComponent(typeof(FinalScene))).StartScene());
					((Behaviour)this).enabled = false;
				}
				if (!this.keepPrompt && !this.leverPrompt)
				{
					// Unity stops coroutines on a destroyed MonoBehaviour, so the final scene runs
					// on FinalScene, and a lever prompt is removed by PullDelay2(2) once the lever
					// is up.
					UnityEngine.Object.Destroy(this);
				}
				// The lever lifts back up, and the component is then destroyed inside
				// PullDelay2(2) after control returns.
				if (this.leverPrompt)
				{
					StartCoroutine(PullDelay2(2));
				}
			}
			if (this.fuseBoxPrompt && this.messageStyle.padding.bottom != -22)
			{
				this.messageStyle.padding.bottom = -22;
			}
			// Corresponds to the Press Harder button in OnGUI. It starts the floor-opening
			// sequence in Delay3, which later raises collided3.
			if (this.kneelingPrompt && Input.GetButtonDown("360_AButton"))
			{
				this.collided2 = false;
				StartCoroutine(Delay3());
			}
		}
		return;
	}

	/// <summary>
	/// Used as a coroutine, so the waits below spread the lock-in over time. Nothing here stops the
	/// trigger from running again if the Player re-enters.
	/// </summary>
	public virtual IEnumerator OnTriggerEnter(Collider other)
	{
		// Walk-in prompts only. Table prompts and clickOn prompts are opened through Update
		// instead.
		if (!this.clickOn && !this.isTableScene && other.CompareTag("Player"))
		{
			if (!this.thatWomanPrompt)
			{
				((PauseMenuEXTENDED)this.player.GetComponent(typeof(PauseMenuEXTENDED))).canPause = false;
				// Pausing is blocked at once, but the camera and movement stay live for 0.4 s, so
				// the player drifts a little further into the trigger before freezing.
				yield return new WaitForSeconds(0.4f);
				Boo.Lang.Runtime.RuntimeServices.SetProperty(Camera.main.GetComponent("MouseLook"), "enabled", false);
				Boo.Lang.Runtime.RuntimeServices.SetProperty(this.player.GetComponent("MouseLook"), "enabled", false);
				((CameraBob1)Camera.main.GetComponent(typeof(CameraBob1))).enabled = false;
				((LindaControls1)this.player.GetComponent(typeof(LindaControls1))).canControl = false;
				((AudioSource)this.player.GetComponent(typeof(AudioSource))).mute = true;
				// A further 1 s pause between freezing and showing the message. In total the
				// message appears 1.4 s after entry.
				yield return new WaitForSeconds(1);
				Screen.lockCursor = false;
				this.collided = true;
				// Keeps the door from closing while the message is up. Delay re-enables closing
				// after the message is dismissed.
				if (this.laughCollider)
				{
					((OpenableDoorEXTENDED)this.theDoor.GetComponent(typeof(OpenableDoorEXTENDED))).canClose = false;
				}
			}
			else
			{
				((PauseMenuEXTENDED)this.player.GetComponent(typeof(PauseMenuEXTENDED))).canPause = false;
				// Freezes the player at once and shows the message after 0.4 s, skipping the extra
				// 1 s wait of the default path.
				Boo.Lang.Runtime.RuntimeServices.SetProperty(Camera.main.GetComponent("MouseLook"), "enabled", false);
				Boo.Lang.Runtime.RuntimeServices.SetProperty(this.player.GetComponent("MouseLook"), "enabled", false);
				((CameraBob1)Camera.main.GetComponent(typeof(CameraBob1))).enabled = false;
				((LindaControls1)this.player.GetComponent(typeof(LindaControls1))).canControl = false;
				((AudioSource)this.player.GetComponent(typeof(AudioSource))).mute = true;
				yield return new WaitForSeconds(0.4f);
				Screen.lockCursor = false;
				this.collided = true;
			}
		}
		// For clickOn prompts, a Sight collider inside the trigger arms the click or A-button
		// check in Update.
		if (this.clickOn && other.CompareTag("Sight"))
		{
			this.enter = true;
		}
	}

	/// <summary>
	/// Disarms the click check when the Sight collider leaves, so a click after looking away does
	/// nothing.
	/// </summary>
	public virtual void OnTriggerExit(Collider other)
	{
		if (this.clickOn && other.CompareTag("Sight"))
		{
			this.enter = false;
		}
	}

	public virtual void OnGUI()
	{
		// OnGUI runs several times per frame (layout, repaint, input), so all the drawing and
		// button handling below repeats on each call.
		GUI.skin = this.mainSkin;
		GUIStyle boxStyle = "box";
		if (this.collided && !this.done)
		{
			// A 600×200 box centred horizontally, with its top 240 px above the bottom edge. On a
			// 1920×1080 screen it starts at x=660, y=840.
			GUILayout.BeginArea(new Rect(Screen.width / 2 - 300, Screen.height / 1 - 240, 600f, 200f), boxStyle);
			GUILayout.BeginVertical();
			GUILayout.FlexibleSpace();
			GUILayout.Label(this.theMessage, this.messageStyle);
			// The padding is changed after the label has been drawn, so it takes effect from the
			// next OnGUI call. messageStyle is shared state that later prompts also rewrite.
			if (this.kneelingPrompt)
			{
				this.messageStyle.padding.top = -4;
				this.messageStyle.padding.bottom = 13;
			}
			// Because of short-circuit evaluation, the Continue button is only created, and only
			// drawn, when none of the special prompt types apply.
			if (!this.isTableScene && !this.keyUnderTablePrompt && !this.keyCard && GUILayout.Button("Continue"))
			{
				this.collided = false;
				if (!this.keepControlsLockedAfter && !this.twoPrompts)
				{
					Boo.Lang.Runtime.RuntimeServices.SetProperty(Camera.main.GetComponent("MouseLook"), "enabled", true);
					Boo.Lang.Runtime.RuntimeServices.SetProperty(this.player.GetComponent("MouseLook"), "enabled", true);
					((CameraBob1)Camera.main.GetComponent(typeof(CameraBob1))).enabled = true;
					((LindaControls1)this.player.GetComponent(typeof(LindaControls1))).canControl = true;
					((AudioSource)this.player.GetComponent(typeof(AudioSource))).mute = false;
					Screen.lockCursor = true;
					((PauseMenuEXTENDED)this.player.GetComponent(typeof(PauseMenuEXTENDED))).canPause = true;
					if (this.firstChaseEnd)
					{
						((HaspsPrompt)this.haspsPromptObj.GetComponent(typeof(HaspsPrompt))).isVRoom = false;
						((HaspsPrompt)this.haspsPromptObj.GetComponent(typeof(HaspsPrompt))).iDontWantToGoBack = true;
						((HaspsPrompt)this.haspsPromptObj.GetComponent(typeof(HaspsPrompt))).enabled = true;
					}
				}
				if (this.newspaperPrompt)
				{
					((Note1EXTENDED)this.objectToActivate.GetComponent(typeof(Note1EXTENDED))).collided = true;
					((Behaviour)this.newspaperBackHUD).enabled = true;
				}
				if (this.laughCollider)
				{
					StartCoroutine(Delay());
				}
				if (!this.laughCollider && !this.twoPrompts)
				{
					UnityEngine.Object.Destroy(this);
				}
				// Unlike the A-button path, no pressedA reset is needed here: a mouse click cannot
				// also count as the A press in Update.
				if (this.twoPrompts)
				{
					this.collided2 = true;
					if (this.thisIsItPrompt)
					{
						this.messageStyle.padding.bottom = 11;
					}
				}
			}
			// Each special prompt type draws its own button label in place of Continue, and only
			// the one whose flag is set appears.
			if (this.isTableScene && GUILayout.Button("Look Under"))
			{
				this.collided = false;
				((TableScene)this.GetComponent(typeof(TableScene))).StartCoroutine("StartScene");
				((Behaviour)this).enabled = false;
			}
			if (this.keyUnderTablePrompt && GUILayout.Button("Take It"))
			{
				this.done = true;
				this.collided = false;
				((AudioSource)this.GetComponent(typeof(AudioSource))).PlayOneShot(this.keyTakeSound);
				this.key.SetActive(false);
				((Animation)Camera.main.GetComponent(typeof(Animation))).CrossFade("stand_up");
				StartCoroutine(Delay2());
				Cursor.visible = false;
				Screen.lockCursor = true;
				((MouseLook)Camera.main.GetComponent(typeof(MouseLook))).rotationY = 0;
			}
			// Same result as the A-button key card branch in Update, but it does not wait on
			// pressedA.
			if (this.keyCard && GUILayout.Button("Take It"))
			{
				this.done = true;
				Boo.Lang.Runtime.RuntimeServices.SetProperty(Camera.main.GetComponent("MouseLook"), "enabled", true);
				Boo.Lang.Runtime.RuntimeServices.SetProperty(this.player.GetComponent("MouseLook"), "enabled", true);
				((CameraBob1)Camera.main.GetComponent(typeof(CameraBob1))).enabled = true;
				((LindaControls1)this.player.GetComponent(typeof(LindaControls1))).canControl = true;
				((AudioSource)this.player.GetComponent(typeof(AudioSource))).mute = false;
				Screen.lockCursor = true;
				((PauseMenuEXTENDED)this.player.GetComponent(typeof(PauseMenuEXTENDED))).canPause = true;
				this.collided = false;
				this.activateObjectAfter = false;
				this.objectToActivate.SetActive(true);
				((Renderer)this.GetComponent(typeof(Renderer))).enabled = false;
				StartCoroutine(DestroyDelay());
			}
			GUILayout.FlexibleSpace();
			GUILayout.EndVertical();
			GUILayout.EndArea();
		}
		// The second message box, at the same position and size as the first.
		if (this.collided2 && !this.done)
		{
			GUILayout.BeginArea(new Rect(Screen.width / 2 - 300, Screen.height / 1 - 240, 600f, 200f), boxStyle);
			GUILayout.BeginVertical();
			GUILayout.FlexibleSpace();
			GUILayout.Label(this.theMessage2, this.messageStyle);
			// Mouse Continue for the second message. It matches the Update branch, except that it
			// leaves this component enabled on the fuse box path.
			if (!this.kneelingPrompt && GUILayout.Button("Continue"))
			{
				if (!this.keepControlsLockedAfter)
				{
					Boo.Lang.Runtime.RuntimeServices.SetProperty(Camera.main.GetComponent("MouseLook"), "enabled", true);
					Boo.Lang.Runtime.RuntimeServices.SetProperty(this.player.GetComponent("MouseLook"), "enabled", true);
					((CameraBob1)Camera.main.GetComponent(typeof(CameraBob1))).enabled = true;
					((LindaControls1)this.player.GetComponent(typeof(LindaControls1))).canControl = true;
					((AudioSource)this.player.GetComponent(typeof(AudioSource))).mute = false;
					Screen.lockCursor = true;
					((PauseMenuEXTENDED)this.player.GetComponent(typeof(PauseMenuEXTENDED))).canPause = true;
				}
				this.collided2 = false;
				if (this.activateObjectAfter)
				{
					this.activateObjectAfter = false;
					this.objectToActivate.SetActive(true);
				}
				if (this.fuseBoxPrompt)
				{
					((FinalScene)this.finalSceneObject.GetComponent(typeof(FinalScene))).StartCoroutine(((FinalScene)this.finalSceneObject.GetComponent(typeof(FinalScene))).StartScene());
				}
				if (!this.keepPrompt && !this.leverPrompt)
				{
					UnityEngine.Object.Destroy(this);
				}
				// Locks and hides the cursor before PullDelay1(2) lifts the lever, which ends by
				// giving control back and destroying the component.
				if (this.leverPrompt)
				{
					Screen.lockCursor = true;
					Cursor.visible = false;
					StartCoroutine(PullDelay1(2));
				}
			}
			// For kneeling prompts, this padding is rewritten on every OnGUI call while the second
			// message is showing.
			if (this.kneelingPrompt)
			{
				this.messageStyle.padding.top = -4;
				this.messageStyle.padding.bottom = -28;
				if (GUILayout.Button("Press Harder"))
				{
					Screen.lockCursor = true;
					this.collided2 = false;
					StartCoroutine(Delay3());
				}
			}
			GUILayout.FlexibleSpace();
			GUILayout.EndVertical();
			GUILayout.EndArea();
		}
		// The third message appears only after Delay3 finishes. Its single button starts Delay4,
		// which saves the game and loads the next level.
		if (this.collided3 && !this.done)
		{
			GUILayout.BeginArea(new Rect(Screen.width / 2 - 300, Screen.height / 1 - 240, 600f, 200f), boxStyle);
			GUILayout.BeginVertical();
			GUILayout.FlexibleSpace();
			GUILayout.Label(this.theMessage3, this.messageStyle);
			this.messageStyle.padding.top = -4;
			this.messageStyle.padding.bottom = -28;
			if (GUILayout.Button("Enter the Passage"))
			{
				Screen.lockCursor = true;
				this.collided3 = false;
				StartCoroutine(Delay4());
			}
			GUILayout.FlexibleSpace();
			GUILayout.EndVertical();
			GUILayout.EndArea();
		}
		return;
	}

	/// <summary>
	/// Waits 0.1 s, then enables the HaspsPrompt on theDoor2, lets the door close again, and
	/// destroys this component.
	/// </summary>
	public virtual IEnumerator Delay()
	{
		yield return new WaitForSeconds(0.1f);
		((HaspsPrompt)this.theDoor2.GetComponent(typeof(HaspsPrompt))).enabled = true;
		((OpenableDoorEXTENDED)this.theDoor.GetComponent(typeof(OpenableDoorEXTENDED))).canClose = true;
		UnityEngine.Object.Destroy(this);
	}

	/// <summary>
	/// Mutes the ambience source and plays turn_up_4 on its Animation. Player control stays frozen
	/// until the stand_up clip's full length has passed.
	/// </summary>
	public virtual IEnumerator Delay2()
	{
		this.ambience.mute = true;
		((Animation)this.ambience.GetComponent(typeof(Animation))).Play("turn_up_4");
		// The wait equals the clip length read from the camera's Animation, so control returns
		// just as the stand-up ends.
		yield return new WaitForSeconds(((Animation)Camera.main.GetComponent(typeof(Animation)))["stand_up"].length);
		Boo.Lang.Runtime.RuntimeServices.SetProperty(Camera.main.GetComponent("MouseLook"), "enabled", true);
		Boo.Lang.Runtime.RuntimeServices.SetProperty(this.player.GetComponent("MouseLook"), "enabled", true);
		((CameraBob1)Camera.main.GetComponent(typeof(CameraBob1))).enabled = true;
		((LindaControls1)this.player.GetComponent(typeof(LindaControls1))).canControl = true;
		((LindaControls1)this.player.GetComponent(typeof(LindaControls1))).enabled = true;
		((AudioSource)this.player.GetComponent(typeof(AudioSource))).mute = false;
		Screen.lockCursor = true;
		((PauseMenuEXTENDED)this.player.GetComponent(typeof(PauseMenuEXTENDED))).canPause = true;
		UnityEngine.Object.Destroy(this);
	}

	/// <summary>
	/// The 0.2 s wait runs with the renderer already hidden, and then the whole GameObject is
	/// removed.
	/// </summary>
	public virtual IEnumerator DestroyDelay()
	{
		yield return new WaitForSeconds(0.2f);
		UnityEngine.Object.Destroy(this.gameObject);
	}

	/// <summary>
	/// Fades to black, plays the floor opening and the clips and effects that follow it, fades back
	/// in, and then raises the third message with the cursor freed.
	/// </summary>
	public virtual IEnumerator Delay3()
	{
		((Animation)this.fadeObject.GetComponent(typeof(Animation))).Play("black_in_2");
		yield return new WaitForSeconds(((Animation)this.fadeObject.GetComponent(typeof(Animation)))["black_in_2"].length);
		this.floorOpenSound.Play();
		// A fixed 4.14 s wait after the floor sound starts. The low ambience and the object swap
		// happen only after it.
		yield return new WaitForSeconds(4.14f);
		this.lowAmbient.Play();
		((Animation)this.lowAmbient.GetComponent(typeof(Animation))).Play("fade_in_low_ambient");
		this.objectToActivate.SetActive(true);
		this.objectToDeactivate.SetActive(false);
		// The camera effects are reached by component name, and their fields are set by name at
		// runtime. The names and fields must match components on the main camera.
		Boo.Lang.Runtime.RuntimeServices.SetProperty(Camera.main.GetComponent("NoiseAndGrain"), "generalIntensity", 4.6f);
		Boo.Lang.Runtime.RuntimeServices.SetProperty(Camera.main.GetComponent("MotionBlur"), "blurAmount", 0.6f);
		Boo.Lang.Runtime.RuntimeServices.SetProperty(Camera.main.GetComponent("MotionBlur"), "enabled", true);
		Boo.Lang.Runtime.RuntimeServices.SetProperty(Camera.main.GetComponent("GlobalFog"), "heightDensity", 0.008f);
		Boo.Lang.Runtime.RuntimeServices.SetProperty(Camera.main.GetComponent("GlobalFog"), "enabled", true);
		yield return new WaitForSeconds(1);
		((Animation)this.fadeObject.GetComponent(typeof(Animation))).Play("black_out_3");
		// Waits the full length of the black_out_3 clip plus 0.6 s before raising the third
		// message and freeing the cursor.
		yield return new WaitForSeconds(((Animation)this.fadeObject.GetComponent(typeof(Animation)))["black_out_3"].length + 0.6f);
		this.collided3 = true;
		Screen.lockCursor = false;
		Cursor.visible = true;
	}

	/// <summary>
	/// Mouse-path lever sequence. theInt 1 inserts the key and lowers the lever, then shows the
	/// first message with the cursor freed. theInt 2 raises the lever, gives control back and
	/// destroys this component. Any other value does nothing.
	/// </summary>
	public virtual IEnumerator PullDelay1(int theInt)
	{
		if (theInt == 1)
		{
			((AudioSource)this.GetComponent(typeof(AudioSource))).PlayOneShot(this.useKeySound);
			this.oldKeyState.SetActive(false);
			this.newKeyState.SetActive(true);
			yield return new WaitForSeconds(1);
			((Animation)this.leverObject.GetComponent(typeof(Animation))).Play("lever_down");
			// The prompt appears 1 s after the lever_down clip ends, for a total of 2 s plus the
			// clip length after the key sound.
			yield return new WaitForSeconds(((Animation)this.leverObject.GetComponent(typeof(Animation)))["lever_down"].length + 1);
			this.collided = true;
			Screen.lockCursor = false;
			Cursor.visible = true;
		}
		// The cursor is not touched here. OnGUI locks it just before starting this branch.
		if (theInt == 2)
		{
			((Animation)this.leverObject.GetComponent(typeof(Animation))).Play("lever_up");
			yield return new WaitForSeconds(0.6f);
			Boo.Lang.Runtime.RuntimeServices.SetProperty(Camera.main.GetComponent("MouseLook"), "enabled", true);
			Boo.Lang.Runtime.RuntimeServices.SetProperty(this.player.GetComponent("MouseLook"), "enabled", true);
			((CameraBob1)Camera.main.GetComponent(typeof(CameraBob1))).enabled = true;
			((LindaControls1)this.player.GetComponent(typeof(LindaControls1))).canControl = true;
			((LindaControls1)this.player.GetComponent(typeof(LindaControls1))).enabled = true;
			((AudioSource)this.player.GetComponent(typeof(AudioSource))).mute = false;
			((PauseMenuEXTENDED)this.player.GetComponent(typeof(PauseMenuEXTENDED))).canPause = true;
			UnityEngine.Object.Destroy(this);
		}
	}

	/// <summary>
	/// Gamepad-path counterpart of PullDelay1. The steps are the same, but step 1 leaves the cursor
	/// locked and step 2 locks it itself.
	/// </summary>
	public virtual IEnumerator PullDelay2(int theInt)
	{
		if (theInt == 1)
		{
			((AudioSource)this.GetComponent(typeof(AudioSource))).PlayOneShot(this.useKeySound);
			this.oldKeyState.SetActive(false);
			this.newKeyState.SetActive(true);
			yield return new WaitForSeconds(1);
			((Animation)this.leverObject.GetComponent(typeof(Animation))).Play("lever_down");
			yield return new WaitForSeconds(((Animation)this.leverObject.GetComponent(typeof(Animation)))["lever_down"].length + 1);
			// Only collided is raised, because a gamepad player dismisses the message with A in
			// Update and does not need the cursor.
			this.collided = true;
		}
		// Locks the cursor here, since the Update path that starts this branch does not lock it
		// beforehand.
		if (theInt == 2)
		{
			Screen.lockCursor = true;
			Cursor.visible = false;
			((Animation)this.leverObject.GetComponent(typeof(Animation))).Play("lever_up");
			yield return new WaitForSeconds(0.6f);
			Boo.Lang.Runtime.RuntimeServices.SetProperty(Camera.main.GetComponent("MouseLook"), "enabled", true);
			Boo.Lang.Runtime.RuntimeServices.SetProperty(this.player.GetComponent("MouseLook"), "enabled", true);
			((CameraBob1)Camera.main.GetComponent(typeof(CameraBob1))).enabled = true;
			((LindaControls1)this.player.GetComponent(typeof(LindaControls1))).canControl = true;
			((LindaControls1)this.player.GetComponent(typeof(LindaControls1))).enabled = true;
			((AudioSource)this.player.GetComponent(typeof(AudioSource))).mute = false;
			((PauseMenuEXTENDED)this.player.GetComponent(typeof(PauseMenuEXTENDED))).canPause = true;
			UnityEngine.Object.Destroy(this);
		}
	}

	/// <summary>
	/// Re-arms A-button dismissal after 0.04 s. That is long enough that GetButtonDown in a later
	/// frame means a new press.
	/// </summary>
	public virtual IEnumerator PressedADelay()
	{
		yield return new WaitForSeconds(0.04f);
		this.pressedA = true;
	}

	/// <summary>
	/// Fades to black, plays the floor shut sound and fades out the low ambience, then saves the
	/// game and loads scene_4_extended.
	/// </summary>
	public virtual IEnumerator Delay4()
	{
		((Animation)this.fadeObject.GetComponent(typeof(Animation))).Play("black_in_2");
		yield return new WaitForSeconds(((Animation)this.fadeObject.GetComponent(typeof(Animation)))["black_in_2"].length);
		this.floorShutSound.Play();
		((Animation)this.lowAmbient.GetComponent(typeof(Animation))).Play("fade_out_low_ambient");
		yield return new WaitForSeconds(5.07f);
		// Calls SaveParameters on the camera's SaveGame component by name, passing the next
		// scene's name and the closeFloat read from SeeMyrtleEXTENDED on the same camera.
		UnityScript.Lang.UnityRuntimeServices.Invoke(Camera.main.GetComponent("SaveGame"), "SaveParameters", new object[]{"scene_4_extended", ((SeeMyrtleEXTENDED)Camera.main.GetComponent(typeof(SeeMyrtleEXTENDED))).closeFloat}, typeof(MonoBehaviour));
		((Behaviour)this.loadingText).enabled = true;
		// Waits 0.2 s after enabling the loading text, so it can be drawn before the level load
		// begins.
		yield return new WaitForSeconds(0.2f);
		Application.LoadLevel("scene_4_extended");
	}

	public virtual void Main()
	{
		return;
	}

}

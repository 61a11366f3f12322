/*
 * Runs a locked-door interaction in a Unity scene. When a collider tagged "Sight" is inside this
 * trigger and the player clicks or presses the gamepad A button, it plays a locked sound.
 * Inspector flags then choose what follows: a message box, opening padlocks with held keys, an
 * exit scare sound, or handing a picked-up key to another prompt object. Update reads input and
 * starts timed coroutines; PromptDelay sets collided, which makes OnGUI draw the box and lets
 * Update accept the A button to close it through Delay. While a prompt or unlock runs, triggered
 * blocks new clicks and the player's look, camera bob, movement and AudioSource are frozen, then
 * restored when it ends. Once both padlocks are open, the door's OpenableDoorEXTENDED takes over
 * and this component disables itself.
 */
using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Sits on the door's trigger collider; the public fields are serialized, so the flags set on each
/// instance decide which kind of prompt it is.
/// </summary>
[Serializable]
public class HaspsPrompt : MonoBehaviour
{
    /// <summary>
    /// True while the message box is up: OnGUI draws only then, Update's click checks need it
    /// false, and the A-button dismiss block needs it true.
    /// </summary>
    public bool collided;
    /// <summary>
    /// Object that holds the pause menu, MouseLook, LindaControls1 and the AudioSource that every
    /// freeze and restore step reads from.
    /// </summary>
    public GameObject player;
    public string theMessage;
    public string theMessage2;
    /// <summary>
    /// True while a collider tagged "Sight" is inside this trigger; no click or A press starts
    /// anything without it.
    /// </summary>
    public bool enter;
    public GUIStyle messageStyle;
    public GUISkin mainSkin;
    public AudioClip lockedSound;
    public AudioClip scaredSound;
    /// <summary>
    /// Seconds PromptDelay waits after the click before setting collided, so the locked sound plays
    /// before the message appears.
    /// </summary>
    public float delaySeconds;
    /// <summary>
    /// Exit-scare variant: the click starts Delay3 instead of PromptDelay, and the first-time
    /// freeze is skipped.
    /// </summary>
    public bool exitPrompt;
    /// <summary>
    /// Sends input through the third Update branch, which also needs both card readers idle and
    /// ends each accepted click with Delay4.
    /// </summary>
    public bool morgueDoor;
    /// <summary>
    /// Shows its own message through PromptDelay; the plain-door PromptDelay check excludes it, so
    /// only one PromptDelay starts per click.
    /// </summary>
    public bool iDontWantToGoBack;
    /// <summary>
    /// Key-under-chair variant: its button or A press runs Delay, which passes control to
    /// otherPromptObject and removes this component.
    /// </summary>
    public bool controlRoomKeyPrompt;
    /// <summary>
    /// When true, PromptDelay sets alreadyDoneOnce after the first message, so later clicks only
    /// play the locked sound and are released through Delay.
    /// </summary>
    public bool promptOnlyOnce;
    public bool isVRoom;
    /// <summary>
    /// Key flags are only read in this class; with a key held, the next accepted click opens the
    /// matching padlock instead of showing a message.
    /// </summary>
    public bool hasKey1;
    public bool hasKey2;
    public AudioClip unlockSound;
    /// <summary>
    /// Its OpenableDoorEXTENDED is enabled by Delay2 once both padlocks are open.
    /// </summary>
    public GameObject theDoor;
    /// <summary>
    /// Morgue branch only: a click is ignored while this object's KeyCardReader.isLooking is true.
    /// </summary>
    public GameObject cardReaderUsable;
    /// <summary>
    /// Morgue branch only: a click is ignored while this object's BarrierEXTENDED2.collided is
    /// true.
    /// </summary>
    public GameObject cardReaderUnusable;
    public bool triggerObjectAfter;
    public GameObject objectToTrigger;
    /// <summary>
    /// Delay1 hides the old lock and shows the new one for padlock index 1 or 2.
    /// </summary>
    public GameObject oldLock1;
    public GameObject oldLock2;
    public GameObject newLock1;
    public GameObject newLock2;
    /// <summary>
    /// Delay1 sets this hasp's local Y rotation to 0.1 degrees when its padlock opens.
    /// </summary>
    public GameObject hasp1;
    public GameObject hasp2;
    /// <summary>
    /// Warped-door variant; Delay also skips its 0.06 s wait for it.
    /// </summary>
    public bool familyroom;
    /// <summary>
    /// Its TriggerObjects.unlockedPadlock is set to true on the click that opens padlock 1.
    /// </summary>
    public GameObject milesTriggerToNotify;
    public AudioClip takeKeySound;
    /// <summary>
    /// Receives collided and pressedA on its BarrierEXTENDED after the control-room key is taken.
    /// </summary>
    public GameObject otherPromptObject;
    /// <summary>
    /// Guard against repeat clicks. It is set at the start of each accepted click and cleared by
    /// Delay, Delay1(1), Delay3 or Delay4, or at once when a click finds padlock 1 open and no
    /// second key.
    /// </summary>
    public bool triggered;
    /// <summary>
    /// Set by PromptDelay when promptOnlyOnce is true, or by the first Delay3; after that the
    /// freeze, the message and the scare sound are skipped.
    /// </summary>
    public bool alreadyDoneOnce;
    /// <summary>
    /// Padlock states. Each goes true once, on the click that finds its key, and both true starts
    /// Delay2.
    /// </summary>
    public bool unlocked1;
    public bool unlocked2;

    /// <summary>
    /// Both padlocks start locked; Unity applies serialized values after construction, so saved
    /// Inspector values replace these.
    /// </summary>
    public HaspsPrompt() //Class Constructor
    {
        unlocked1 = false;
        unlocked2 = false;
    }

    /// <summary>
    /// Empty; all state comes from the serialized fields.
    /// </summary>
    public virtual void Start() //Function Start
    {
        
    }

    /// <summary>
    /// Runs every frame. Non-morgue doors outside scene_1 get the full key, exit and prompt logic
    /// with PauseMenuEXTENDED; in scene_1 they get the prompt only, with PauseMenu; morgue doors
    /// add card reader checks. Last comes the A-button dismiss while collided. Mouse and A-button
    /// blocks are copies, except that only the mouse blocks free the cursor so the Continue button
    /// can be clicked.
    /// </summary>
    public virtual void Update() //Function Update
    {
        if (!morgueDoor)
        {
            //Condition 1
            if (Application.loadedLevelName != "scene_1")
            {
                if (enter)
                {
                    if (Input.GetMouseButtonDown(0))
                    {
                        // A click counts only with no message open, no interaction running and the
                        // game not paused.
                        if (!collided && !triggered && !((PauseMenuEXTENDED)player.GetComponent(typeof(PauseMenuEXTENDED))).paused)
                        {
                            // Claimed before any branch below, so clicks in the following frames
                            // are ignored until a coroutine clears it.
                            triggered = true;
                            ((AudioSource)GetComponent(typeof(AudioSource))).clip = lockedSound;
                            ((AudioSource)GetComponent(typeof(AudioSource))).Play();
                            // Padlock 1 was opened on an earlier click and no second key is held,
                            // so the click only plays the locked sound and is released at once.
                            // This runs before the unlock block, so on the click that opens
                            // padlock 1, unlocked1 is still false and triggered stays set until
                            // Delay1(1).
                            if (hasKey1 && unlocked1 && !hasKey2 && !unlocked2)
                            {
                                triggered = false;
                            }
                            // First time at a plain or iDontWantToGoBack door: freeze look, bob,
                            // movement and player audio, and free the cursor for the message
                            // PromptDelay will open.
                            if (!alreadyDoneOnce && !hasKey1 && !hasKey2 && !exitPrompt && !morgueDoor)
                            {
                                Cursor.visible = true;
                                Screen.lockCursor = false;
                                ((MouseLook)Camera.main.GetComponent(typeof(MouseLook))).enabled = false;
                                ((MouseLook)player.GetComponent(typeof(MouseLook))).enabled = false;
                                ((CameraBob1)Camera.main.GetComponent(typeof(CameraBob1))).enabled = false;
                                ((LindaControls1)player.GetComponent(typeof(LindaControls1))).canControl = false;
                                ((AudioSource)player.GetComponent(typeof(AudioSource))).mute = true;
                            }
                            // First click with key 1: controls freeze, and the unlock clip
                            // replaces the locked clip that started a moment earlier.
                            if (hasKey1 && unlocked1 == false)
                            {
                                unlocked1 = true;
                                ((TriggerObjects)milesTriggerToNotify.GetComponent(typeof(TriggerObjects))).unlockedPadlock = true;
                                ((MouseLook)Camera.main.GetComponent(typeof(MouseLook))).enabled = false;
                                ((MouseLook)player.GetComponent(typeof(MouseLook))).enabled = false;
                                ((CameraBob1)Camera.main.GetComponent(typeof(CameraBob1))).enabled = false;
                                ((LindaControls1)player.GetComponent(typeof(LindaControls1))).canControl = false;
                                ((AudioSource)player.GetComponent(typeof(AudioSource))).mute = true;
                                ((AudioSource)GetComponent(typeof(AudioSource))).clip = unlockSound;
                                ((AudioSource)GetComponent(typeof(AudioSource))).Play();
                                // Delay1(1) swaps lock 1 after 0.98 s, clears triggered and
                                // restores control.
                                StartCoroutine_Auto(Delay1(1));
                            }
                            // Same as key 1, but without the TriggerObjects notice.
                            if (hasKey2 && unlocked2 == false)
                            {
                                unlocked2 = true;
                                ((MouseLook)Camera.main.GetComponent(typeof(MouseLook))).enabled = false;
                                ((MouseLook)player.GetComponent(typeof(MouseLook))).enabled = false;
                                ((CameraBob1)Camera.main.GetComponent(typeof(CameraBob1))).enabled = false;
                                ((LindaControls1)player.GetComponent(typeof(LindaControls1))).canControl = false;
                                ((AudioSource)player.GetComponent(typeof(AudioSource))).mute = true;
                                ((AudioSource)GetComponent(typeof(AudioSource))).clip = unlockSound;
                                ((AudioSource)GetComponent(typeof(AudioSource))).Play();
                                // Delay1(2) swaps lock 2 and turns hasp 2 after 0.98 s but leaves
                                // triggered as it is.
                                StartCoroutine_Auto(Delay1(2));
                            }
                            // Example: padlock 1 was opened earlier and key 2 is now held. This
                            // click sets unlocked2, so Delay1(2) swaps the lock at 0.98 s and
                            // Delay2 hands the door over at 1 s. If both keys are held on the
                            // first click, both unlock blocks and Delay2 start in the same frame.
                            if (unlocked1 && unlocked2)
                            {
                                StartCoroutine_Auto(Delay2());
                            }
                            // Plain locked door: PromptDelay shows the message after delaySeconds,
                            // or closes at once through Delay once alreadyDoneOnce is set.
                            if (!hasKey1 && !hasKey2 && !exitPrompt && !morgueDoor && !iDontWantToGoBack)
                            {
                                StartCoroutine_Auto(PromptDelay());
                            }
                            // Exit scare: no message box opens; Delay3 releases triggered and
                            // pausing later.
                            if (exitPrompt)
                            {
                                StartCoroutine_Auto(Delay3());
                            }
                            if (morgueDoor)
                            {
                                StartCoroutine_Auto(Delay4());
                            }
                            if (iDontWantToGoBack)
                            {
                                // iDontWantToGoBack gets its own PromptDelay here because the
                                // plain-door check above excludes it.
                                StartCoroutine_Auto(PromptDelay());
                            }
                            // Pausing stays blocked while an interaction runs. If triggered was
                            // already cleared this frame (padlock 1 open, or Delay run at once),
                            // canPause is left enabled.
                            if (triggered)
                            {
                                ((PauseMenuEXTENDED)player.GetComponent(typeof(PauseMenuEXTENDED))).canPause = false;
                            }
                        }
                    }
                }
                if (enter)
                {
                    // Gamepad copy of the mouse block above. Its first-time freeze leaves the
                    // cursor hidden and locked, since the A button also closes the message.
                    if (Input.GetButtonDown("360_AButton"))
                    {
                        if (!collided && !triggered && !((PauseMenuEXTENDED)player.GetComponent(typeof(PauseMenuEXTENDED))).paused)
                        {
                            // Claimed at once, as in the mouse block, so one press starts only one
                            // interaction.
                            triggered = true;
                            ((AudioSource)GetComponent(typeof(AudioSource))).clip = lockedSound;
                            ((AudioSource)GetComponent(typeof(AudioSource))).Play();
                            if (hasKey1 && unlocked1 && !hasKey2 && !unlocked2)
                            {
                                triggered = false;
                            }
                            if (!alreadyDoneOnce && !hasKey1 && !hasKey2 && !exitPrompt && !morgueDoor)
                            {
                                ((MouseLook)Camera.main.GetComponent(typeof(MouseLook))).enabled = false;
                                ((MouseLook)player.GetComponent(typeof(MouseLook))).enabled = false;
                                ((CameraBob1)Camera.main.GetComponent(typeof(CameraBob1))).enabled = false;
                                ((LindaControls1)player.GetComponent(typeof(LindaControls1))).canControl = false;
                                ((AudioSource)player.GetComponent(typeof(AudioSource))).mute = true;
                            }
                            if (hasKey1 && unlocked1 == false)
                            {
                                unlocked1 = true;
                                ((TriggerObjects)milesTriggerToNotify.GetComponent(typeof(TriggerObjects))).unlockedPadlock = true;
                                ((MouseLook)Camera.main.GetComponent(typeof(MouseLook))).enabled = false;
                                ((MouseLook)player.GetComponent(typeof(MouseLook))).enabled = false;
                                ((CameraBob1)Camera.main.GetComponent(typeof(CameraBob1))).enabled = false;
                                ((LindaControls1)player.GetComponent(typeof(LindaControls1))).canControl = false;
                                ((AudioSource)player.GetComponent(typeof(AudioSource))).mute = true;
                                ((AudioSource)GetComponent(typeof(AudioSource))).clip = unlockSound;
                                ((AudioSource)GetComponent(typeof(AudioSource))).Play();
                                StartCoroutine_Auto(Delay1(1));
                            }
                            if (hasKey2 && unlocked2 == false)
                            {
                                unlocked2 = true;
                                ((MouseLook)Camera.main.GetComponent(typeof(MouseLook))).enabled = false;
                                ((MouseLook)player.GetComponent(typeof(MouseLook))).enabled = false;
                                ((CameraBob1)Camera.main.GetComponent(typeof(CameraBob1))).enabled = false;
                                ((LindaControls1)player.GetComponent(typeof(LindaControls1))).canControl = false;
                                ((AudioSource)player.GetComponent(typeof(AudioSource))).mute = true;
                                ((AudioSource)GetComponent(typeof(AudioSource))).clip = unlockSound;
                                ((AudioSource)GetComponent(typeof(AudioSource))).Play();
                                StartCoroutine_Auto(Delay1(2));
                            }
                            if (unlocked1 && unlocked2)
                            {
                                StartCoroutine_Auto(Delay2());
                            }
                            if (!hasKey1 && !hasKey2 && !exitPrompt && !morgueDoor && !iDontWantToGoBack)
                            {
                                StartCoroutine_Auto(PromptDelay());
                            }
                            if (exitPrompt)
                            {
                                StartCoroutine_Auto(Delay3());
                            }
                            if (morgueDoor)
                            {
                                StartCoroutine_Auto(Delay4());
                            }
                            if (iDontWantToGoBack)
                            {
                                StartCoroutine_Auto(PromptDelay());
                            }
                            if (triggered)
                            {
                                ((PauseMenuEXTENDED)player.GetComponent(typeof(PauseMenuEXTENDED))).canPause = false;
                            }
                        }
                    }
                }
            }
            else
            {
                //Condition 2
                if (enter)
                {
                    // In scene_1 only the locked sound and the plain message are handled; key,
                    // exit and morgue flags start nothing here.
                    if (Input.GetMouseButtonDown(0))
                    {
                        // scene_1 reads PauseMenu where the other levels read PauseMenuEXTENDED.
                        if (!collided && !triggered && !((PauseMenu)player.GetComponent(typeof(PauseMenu))).paused)
                        {
                            triggered = true;
                            ((AudioSource)GetComponent(typeof(AudioSource))).clip = lockedSound;
                            ((AudioSource)GetComponent(typeof(AudioSource))).Play();
                            if (!alreadyDoneOnce && !hasKey1 && !hasKey2 && !exitPrompt && !morgueDoor)
                            {
                                Cursor.visible = true;
                                Screen.lockCursor = false;
                                ((MouseLook)Camera.main.GetComponent(typeof(MouseLook))).enabled = false;
                                ((MouseLook)player.GetComponent(typeof(MouseLook))).enabled = false;
                                ((CameraBob1)Camera.main.GetComponent(typeof(CameraBob1))).enabled = false;
                                ((LindaControls1)player.GetComponent(typeof(LindaControls1))).canControl = false;
                                ((AudioSource)player.GetComponent(typeof(AudioSource))).mute = true;
                            }
                            if (!hasKey1 && !hasKey2 && !exitPrompt && !morgueDoor && !iDontWantToGoBack)
                            {
                                StartCoroutine_Auto(PromptDelay());
                            }
                            // Delay later re-enables PauseMenu here because it tests the same
                            // level name.
                            if (triggered)
                            {
                                ((PauseMenu)player.GetComponent(typeof(PauseMenu))).canPause = false;
                            }
                        }
                    }
                }
                if (enter)
                {
                    // Gamepad copy of the scene_1 mouse block, without the cursor change.
                    if (Input.GetButtonDown("360_AButton"))
                    {
                        if (!collided && !triggered && !((PauseMenu)player.GetComponent(typeof(PauseMenu))).paused)
                        {
                            triggered = true;
                            ((AudioSource)GetComponent(typeof(AudioSource))).clip = lockedSound;
                            ((AudioSource)GetComponent(typeof(AudioSource))).Play();
                            if (!alreadyDoneOnce && !hasKey1 && !hasKey2 && !exitPrompt && !morgueDoor)
                            {
                                ((MouseLook)Camera.main.GetComponent(typeof(MouseLook))).enabled = false;
                                ((MouseLook)player.GetComponent(typeof(MouseLook))).enabled = false;
                                ((CameraBob1)Camera.main.GetComponent(typeof(CameraBob1))).enabled = false;
                                ((LindaControls1)player.GetComponent(typeof(LindaControls1))).canControl = false;
                                ((AudioSource)player.GetComponent(typeof(AudioSource))).mute = true;
                            }
                            if (!hasKey1 && !hasKey2 && !exitPrompt && !morgueDoor && !iDontWantToGoBack)
                            {
                                StartCoroutine_Auto(PromptDelay());
                            }
                            if (triggered)
                            {
                                ((PauseMenu)player.GetComponent(typeof(PauseMenu))).canPause = false;
                            }
                        }
                    }
                }
            }
        }
        if (morgueDoor)
        {
            //Condition 3
            if (enter)
            {
                if (Input.GetMouseButtonDown(0))
                {
                    // Besides the usual checks, a click is ignored while cardReaderUsable's
                    // KeyCardReader.isLooking or cardReaderUnusable's BarrierEXTENDED2.collided is
                    // set.
                    if (!collided && !triggered && !((KeyCardReader)cardReaderUsable.GetComponent(typeof(KeyCardReader))).isLooking && !((BarrierEXTENDED2)cardReaderUnusable.GetComponent(typeof(BarrierEXTENDED2))).collided && !((PauseMenuEXTENDED)player.GetComponent(typeof(PauseMenuEXTENDED))).paused)
                    {
                        // Here pausing is blocked as soon as the click is accepted, and Delay4
                        // re-enables it 0.6 s later.
                        triggered = true;
                        ((PauseMenuEXTENDED)player.GetComponent(typeof(PauseMenuEXTENDED))).canPause = false;
                        ((AudioSource)GetComponent(typeof(AudioSource))).clip = lockedSound;
                        ((AudioSource)GetComponent(typeof(AudioSource))).Play();
                        if (hasKey1 && unlocked1 && !hasKey2 && !unlocked2)
                        {
                            triggered = false;
                        }
                        if (!alreadyDoneOnce && !hasKey1 && !hasKey2 && !exitPrompt && !morgueDoor)
                        {
                            Cursor.visible = true;
                            Screen.lockCursor = false;
                            ((MouseLook)Camera.main.GetComponent(typeof(MouseLook))).enabled = false;
                            ((MouseLook)player.GetComponent(typeof(MouseLook))).enabled = false;
                            ((CameraBob1)Camera.main.GetComponent(typeof(CameraBob1))).enabled = false;
                            ((LindaControls1)player.GetComponent(typeof(LindaControls1))).canControl = false;
                            ((AudioSource)player.GetComponent(typeof(AudioSource))).mute = true;
                        }
                        // Held keys open the padlocks through the same steps as in the non-morgue
                        // branch.
                        if (hasKey1 && unlocked1 == false)
                        {
                            unlocked1 = true;
                            ((TriggerObjects)milesTriggerToNotify.GetComponent(typeof(TriggerObjects))).unlockedPadlock = true;
                            ((MouseLook)Camera.main.GetComponent(typeof(MouseLook))).enabled = false;
                            ((MouseLook)player.GetComponent(typeof(MouseLook))).enabled = false;
                            ((CameraBob1)Camera.main.GetComponent(typeof(CameraBob1))).enabled = false;
                            ((LindaControls1)player.GetComponent(typeof(LindaControls1))).canControl = false;
                            ((AudioSource)player.GetComponent(typeof(AudioSource))).mute = true;
                            ((AudioSource)GetComponent(typeof(AudioSource))).clip = unlockSound;
                            ((AudioSource)GetComponent(typeof(AudioSource))).Play();
                            StartCoroutine_Auto(Delay1(1));
                        }
                        if (hasKey2 && unlocked2 == false)
                        {
                            unlocked2 = true;
                            ((MouseLook)Camera.main.GetComponent(typeof(MouseLook))).enabled = false;
                            ((MouseLook)player.GetComponent(typeof(MouseLook))).enabled = false;
                            ((CameraBob1)Camera.main.GetComponent(typeof(CameraBob1))).enabled = false;
                            ((LindaControls1)player.GetComponent(typeof(LindaControls1))).canControl = false;
                            ((AudioSource)player.GetComponent(typeof(AudioSource))).mute = true;
                            ((AudioSource)GetComponent(typeof(AudioSource))).clip = unlockSound;
                            ((AudioSource)GetComponent(typeof(AudioSource))).Play();
                            StartCoroutine_Auto(Delay1(2));
                        }
                        if (unlocked1 && unlocked2)
                        {
                            StartCoroutine_Auto(Delay2());
                        }
                        if (!hasKey1 && !hasKey2 && !exitPrompt && !morgueDoor && !iDontWantToGoBack)
                        {
                            StartCoroutine_Auto(PromptDelay());
                        }
                        if (exitPrompt)
                        {
                            StartCoroutine_Auto(Delay3());
                        }
                        // Each accepted morgue click starts Delay4, which clears triggered after
                        // 0.6 s.
                        if (morgueDoor)
                        {
                            StartCoroutine_Auto(Delay4());
                        }
                        if (iDontWantToGoBack)
                        {
                            StartCoroutine_Auto(PromptDelay());
                        }
                    }
                }
            }
            if (enter)
            {
                if (Input.GetButtonDown("360_AButton"))
                {
                    // Gamepad copy of the morgue mouse block, with the same card reader checks.
                    if (!collided && !triggered && !((KeyCardReader)cardReaderUsable.GetComponent(typeof(KeyCardReader))).isLooking && !((BarrierEXTENDED2)cardReaderUnusable.GetComponent(typeof(BarrierEXTENDED2))).collided && !((PauseMenuEXTENDED)player.GetComponent(typeof(PauseMenuEXTENDED))).paused)
                    {
                        triggered = true;
                        ((PauseMenuEXTENDED)player.GetComponent(typeof(PauseMenuEXTENDED))).canPause = false;
                        ((AudioSource)GetComponent(typeof(AudioSource))).clip = lockedSound;
                        ((AudioSource)GetComponent(typeof(AudioSource))).Play();
                        if (hasKey1 && unlocked1 && !hasKey2 && !unlocked2)
                        {
                            triggered = false;
                        }
                        if (!alreadyDoneOnce && !hasKey1 && !hasKey2 && !exitPrompt && !morgueDoor)
                        {
                            ((MouseLook)Camera.main.GetComponent(typeof(MouseLook))).enabled = false;
                            ((MouseLook)player.GetComponent(typeof(MouseLook))).enabled = false;
                            ((CameraBob1)Camera.main.GetComponent(typeof(CameraBob1))).enabled = false;
                            ((LindaControls1)player.GetComponent(typeof(LindaControls1))).canControl = false;
                            ((AudioSource)player.GetComponent(typeof(AudioSource))).mute = true;
                        }
                        if (hasKey1 && unlocked1 == false)
                        {
                            unlocked1 = true;
                            ((TriggerObjects)milesTriggerToNotify.GetComponent(typeof(TriggerObjects))).unlockedPadlock = true;
                            ((MouseLook)Camera.main.GetComponent(typeof(MouseLook))).enabled = false;
                            ((MouseLook)player.GetComponent(typeof(MouseLook))).enabled = false;
                            ((CameraBob1)Camera.main.GetComponent(typeof(CameraBob1))).enabled = false;
                            ((LindaControls1)player.GetComponent(typeof(LindaControls1))).canControl = false;
                            ((AudioSource)player.GetComponent(typeof(AudioSource))).mute = true;
                            ((AudioSource)GetComponent(typeof(AudioSource))).clip = unlockSound;
                            ((AudioSource)GetComponent(typeof(AudioSource))).Play();
                            StartCoroutine_Auto(Delay1(1));
                        }
                        if (hasKey2 && unlocked2 == false)
                        {
                            unlocked2 = true;
                            ((MouseLook)Camera.main.GetComponent(typeof(MouseLook))).enabled = false;
                            ((MouseLook)player.GetComponent(typeof(MouseLook))).enabled = false;
                            ((CameraBob1)Camera.main.GetComponent(typeof(CameraBob1))).enabled = false;
                            ((LindaControls1)player.GetComponent(typeof(LindaControls1))).canControl = false;
                            ((AudioSource)player.GetComponent(typeof(AudioSource))).mute = true;
                            ((AudioSource)GetComponent(typeof(AudioSource))).clip = unlockSound;
                            ((AudioSource)GetComponent(typeof(AudioSource))).Play();
                            StartCoroutine_Auto(Delay1(2));
                        }
                        if (unlocked1 && unlocked2)
                        {
                            StartCoroutine_Auto(Delay2());
                        }
                        if (!hasKey1 && !hasKey2 && !exitPrompt && !morgueDoor && !iDontWantToGoBack)
                        {
                            StartCoroutine_Auto(PromptDelay());
                        }
                        if (exitPrompt)
                        {
                            StartCoroutine_Auto(Delay3());
                        }
                        if (morgueDoor)
                        {
                            StartCoroutine_Auto(Delay4());
                        }
                        if (iDontWantToGoBack)
                        {
                            StartCoroutine_Auto(PromptDelay());
                        }
                    }
                }
            }
        }
        // While a message is open, the A button closes it, matching the OnGUI button for the same
        // flag. Each branch restores look, bob, movement and player audio, relocks the cursor and
        // starts Delay to clear collided and triggered.
        if (collided)
        {
            //Condition 4
            if (!exitPrompt && !familyroom && !iDontWantToGoBack && !controlRoomKeyPrompt)
            {
                if (Input.GetButtonDown("360_AButton"))
                {
                    ((MouseLook)Camera.main.GetComponent(typeof(MouseLook))).enabled = true;
                    ((MouseLook)player.GetComponent(typeof(MouseLook))).enabled = true;
                    ((CameraBob1)Camera.main.GetComponent(typeof(CameraBob1))).enabled = true;
                    ((LindaControls1)player.GetComponent(typeof(LindaControls1))).canControl = true;
                    ((AudioSource)player.GetComponent(typeof(AudioSource))).mute = false;
                    // The cursor is hidden and locked again before Delay, so mouse look gets the
                    // pointer back.
                    Cursor.visible = false;
                    Screen.lockCursor = true;
                    StartCoroutine_Auto(Delay());
                }
            }
            // The exit message, unless familyroom is also set; the familyroom branch then handles
            // the press.
            if (exitPrompt && !familyroom)
            {
                if (Input.GetButtonDown("360_AButton"))
                {
                    ((MouseLook)Camera.main.GetComponent(typeof(MouseLook))).enabled = true;
                    ((MouseLook)player.GetComponent(typeof(MouseLook))).enabled = true;
                    ((CameraBob1)Camera.main.GetComponent(typeof(CameraBob1))).enabled = true;
                    ((LindaControls1)player.GetComponent(typeof(LindaControls1))).canControl = true;
                    ((AudioSource)player.GetComponent(typeof(AudioSource))).mute = false;
                    Cursor.visible = false;
                    Screen.lockCursor = true;
                    StartCoroutine_Auto(Delay());
                }
            }
            if (familyroom)
            {
                if (Input.GetButtonDown("360_AButton"))
                {
                    ((MouseLook)Camera.main.GetComponent(typeof(MouseLook))).enabled = true;
                    ((MouseLook)player.GetComponent(typeof(MouseLook))).enabled = true;
                    ((CameraBob1)Camera.main.GetComponent(typeof(CameraBob1))).enabled = true;
                    ((LindaControls1)player.GetComponent(typeof(LindaControls1))).canControl = true;
                    ((AudioSource)player.GetComponent(typeof(AudioSource))).mute = false;
                    Cursor.visible = false;
                    Screen.lockCursor = true;
                    StartCoroutine_Auto(Delay());
                }
            }
            if (iDontWantToGoBack)
            {
                if (Input.GetButtonDown("360_AButton"))
                {
                    ((MouseLook)Camera.main.GetComponent(typeof(MouseLook))).enabled = true;
                    ((MouseLook)player.GetComponent(typeof(MouseLook))).enabled = true;
                    ((CameraBob1)Camera.main.GetComponent(typeof(CameraBob1))).enabled = true;
                    ((LindaControls1)player.GetComponent(typeof(LindaControls1))).canControl = true;
                    ((AudioSource)player.GetComponent(typeof(AudioSource))).mute = false;
                    Cursor.visible = false;
                    Screen.lockCursor = true;
                    StartCoroutine_Auto(Delay());
                }
            }
            // The key pickup leaves controls as they are and only runs Delay, which passes control
            // to otherPromptObject.
            if (controlRoomKeyPrompt)
            {
                if (Input.GetButtonDown("360_AButton"))
                {
                    StartCoroutine_Auto(Delay());
                }
            }
        }
    }

    public virtual void OnTriggerEnter(Collider other) //Function OnTriggerEnter
    {
        // Only colliders tagged "Sight" arm the door; other objects entering the trigger are
        // ignored.
        if (other.CompareTag("Sight"))
        {
            enter = true;
        }
    }

    public virtual void OnTriggerExit(Collider other) //Function OnTriggerExit
    {
        // Leaving clears enter only; a message already open stays up because collided is not
        // touched.
        if (other.CompareTag("Sight"))
        {
            enter = false;
        }
    }

    /// <summary>
    /// Draws the message box only while collided. The flag checks pick the label and a button that
    /// does the same as the A-button dismiss in Update.
    /// </summary>
    public virtual void OnGUI() //Function OnGUI
    {
        GUI.skin = mainSkin;
        // The implicit string conversion looks up the style named "box" in the current skin, which
        // the line above has just set to mainSkin.
        GUIStyle boxStyle = "box";
        if (collided)
        {
            //Condition 1
            GUILayout.BeginArea(new Rect(Screen.width / 2 - 300, Screen.height / 1 - 240, 600f, 300f), boxStyle);
            // The area above is 600 px wide and centred horizontally (Screen.width / 2 - 300,
            // integer division). Its top is 240 px above the screen's bottom edge, so at 1920x1080
            // it is Rect(660, 840, 600, 300). The flexible spaces before and after the content
            // centre it vertically.
            GUILayout.BeginVertical();
            GUILayout.FlexibleSpace();
            //Condition 1/1
            if (!exitPrompt && !familyroom && !iDontWantToGoBack && !controlRoomKeyPrompt)
            {
                GUILayout.Label("I guess they were pretty serious about keeping this door \nshut. I wonder if the keys are around here somewhere...", messageStyle);
                // GUILayout.Button returns true only on the event in which it is clicked, so the
                // restore runs once per click.
                if (GUILayout.Button("Continue"))
                {
                    ((MouseLook)Camera.main.GetComponent(typeof(MouseLook))).enabled = true;
                    ((MouseLook)player.GetComponent(typeof(MouseLook))).enabled = true;
                    ((CameraBob1)Camera.main.GetComponent(typeof(CameraBob1))).enabled = true;
                    ((LindaControls1)player.GetComponent(typeof(LindaControls1))).canControl = true;
                    ((AudioSource)player.GetComponent(typeof(AudioSource))).mute = false;
                    Cursor.visible = false;
                    Screen.lockCursor = true;
                    StartCoroutine_Auto(Delay());
                }
            }
            //Condition 1/2
            if (exitPrompt && !familyroom)
            {
                GUILayout.Label("What?! Did she do this?!", messageStyle);
                if (GUILayout.Button("Continue"))
                {
                    ((MouseLook)Camera.main.GetComponent(typeof(MouseLook))).enabled = true;
                    ((MouseLook)player.GetComponent(typeof(MouseLook))).enabled = true;
                    ((CameraBob1)Camera.main.GetComponent(typeof(CameraBob1))).enabled = true;
                    ((LindaControls1)player.GetComponent(typeof(LindaControls1))).canControl = true;
                    ((AudioSource)player.GetComponent(typeof(AudioSource))).mute = false;
                    Cursor.visible = false;
                    Screen.lockCursor = true;
                    StartCoroutine_Auto(Delay());
                }
            }
            //Condition 1/3
            if (familyroom)
            {
                GUILayout.Label("This door is warped pretty badly. I don't\nthink I'd be able to get it open.", messageStyle);
                if (GUILayout.Button("Continue"))
                {
                    ((MouseLook)Camera.main.GetComponent(typeof(MouseLook))).enabled = true;
                    ((MouseLook)player.GetComponent(typeof(MouseLook))).enabled = true;
                    ((CameraBob1)Camera.main.GetComponent(typeof(CameraBob1))).enabled = true;
                    ((LindaControls1)player.GetComponent(typeof(LindaControls1))).canControl = true;
                    ((AudioSource)player.GetComponent(typeof(AudioSource))).mute = false;
                    Cursor.visible = false;
                    Screen.lockCursor = true;
                    StartCoroutine_Auto(Delay());
                }
            }
            //Condition 1/4
            if (iDontWantToGoBack)
            {
                GUILayout.Label("No need to go back in there. I'd rather not, anyway.", messageStyle);
                if (GUILayout.Button("Continue"))
                {
                    ((MouseLook)Camera.main.GetComponent(typeof(MouseLook))).enabled = true;
                    ((MouseLook)player.GetComponent(typeof(MouseLook))).enabled = true;
                    ((CameraBob1)Camera.main.GetComponent(typeof(CameraBob1))).enabled = true;
                    ((LindaControls1)player.GetComponent(typeof(LindaControls1))).canControl = true;
                    ((AudioSource)player.GetComponent(typeof(AudioSource))).mute = false;
                    Cursor.visible = false;
                    Screen.lockCursor = true;
                    StartCoroutine_Auto(Delay());
                }
            }
            //Condition 1/5
            if (controlRoomKeyPrompt)
            {
                GUILayout.Label("There's a key under this chair. It's labeled 'Sys. Lock'.", messageStyle);
                // Taking the key does not restore controls here. Delay plays the pickup sound,
                // flags otherPromptObject and removes this component.
                if (GUILayout.Button("Take It"))
                {
                    StartCoroutine_Auto(Delay());
                }
            }
            GUILayout.FlexibleSpace();
            // Each Begin call above needs its End in reverse order, or GUILayout reports
            // mismatched layout groups.
            GUILayout.EndVertical();
            GUILayout.EndArea();
        }
    }

    /// <summary>
    /// Started by Update for plain and iDontWantToGoBack clicks. Until alreadyDoneOnce is set, it
    /// waits delaySeconds and then sets collided so OnGUI shows the message. Afterwards it skips
    /// the message and runs Delay to release the click.
    /// </summary>
    public virtual IEnumerator PromptDelay()
    {
        //Condition 1
        if (!alreadyDoneOnce)
        {
            yield return new WaitForSeconds(delaySeconds);
            collided = true;
            //Condition 1/1
            if (promptOnlyOnce)
            {
                // From now on, further clicks take the else path below and never reopen the
                // message.
                alreadyDoneOnce = true;
            }
        }
        else
        {
            // With alreadyDoneOnce set, Delay skips its wait and runs to the end inside this
            // frame. triggered is then already false when Update checks it, so canPause stays
            // enabled.
            StartCoroutine_Auto(Delay());
        }
    }

    /// <summary>
    /// Closes a message: after an optional wait, it clears collided and triggered and re-enables
    /// the pause menu this level uses. For the control-room key it then plays the pickup sound,
    /// waits 0.4 s, sets collided and pressedA on otherPromptObject's BarrierEXTENDED and removes
    /// this component.
    /// </summary>
    public virtual IEnumerator Delay()
    {
        //Condition 1
        if (!alreadyDoneOnce && !familyroom)
        {
            // Keeping collided and triggered set for 0.06 s stops Update's click checks, which
            // need both false, from reacting in the frames right after the message closes.
            yield return new WaitForSeconds(0.06f);
        }
        collided = false;
        triggered = false;
        // Update uses PauseMenu in scene_1 and PauseMenuEXTENDED elsewhere, so the same test picks
        // the one to re-enable.
        if (Application.loadedLevelName != "scene_1")
        {
            ((PauseMenuEXTENDED)player.GetComponent(typeof(PauseMenuEXTENDED))).canPause = true;
        }
        else
        {
            ((PauseMenu)player.GetComponent(typeof(PauseMenu))).canPause = true;
        }
        //Condition 2
        if (controlRoomKeyPrompt)
        {
            ((AudioSource)GetComponent(typeof(AudioSource))).PlayOneShot(takeKeySound);
            yield return new WaitForSeconds(0.4f);
            ((BarrierEXTENDED)otherPromptObject.GetComponent(typeof(BarrierEXTENDED))).collided = true;
            ((BarrierEXTENDED)otherPromptObject.GetComponent(typeof(BarrierEXTENDED))).pressedA = true;
            // Destroy removes only this component, not its GameObject, and takes effect after the
            // current frame's update.
            UnityEngine.Object.Destroy(this);
        }
    }

    /// <summary>
    /// Finishes a padlock opening 0.98 s after the click: it re-enables pausing, swaps the old lock
    /// for the new one and turns the hasp for index 1 or 2. It then restores look, bob, movement
    /// and player audio; any other index changes no lock.
    /// </summary>
    public virtual IEnumerator Delay1(int theInt)
    {
        yield return new WaitForSeconds(0.98f);
        ((PauseMenuEXTENDED)player.GetComponent(typeof(PauseMenuEXTENDED))).canPause = true;
        //Condition 1
        if (theInt == 1)
        {
            oldLock1.SetActive(false);
            newLock1.SetActive(true);
            // localEulerAngles returns a copy, so it is read, changed and written back; only Y
            // becomes 0.1, and X and Z keep their values.
            Vector3 localEulerAngles = hasp1.transform.localEulerAngles;
            localEulerAngles.y = 0.1f;
            hasp1.transform.localEulerAngles = localEulerAngles;
            // Only padlock 1 releases the click here; padlock 2 relies on Delay2 disabling the
            // component.
            triggered = false;
        }
        //Condition 2
        if (theInt == 2)
        {
            oldLock2.SetActive(false);
            newLock2.SetActive(true);
            Vector3 localEulerAngles2 = hasp2.transform.localEulerAngles;
            localEulerAngles2.y = 0.1f;
            hasp2.transform.localEulerAngles = localEulerAngles2;
        }
        ((MouseLook)Camera.main.GetComponent(typeof(MouseLook))).enabled = true;
        ((MouseLook)player.GetComponent(typeof(MouseLook))).enabled = true;
        ((CameraBob1)Camera.main.GetComponent(typeof(CameraBob1))).enabled = true;
        ((LindaControls1)player.GetComponent(typeof(LindaControls1))).canControl = true;
        ((AudioSource)player.GetComponent(typeof(AudioSource))).mute = false;
    }

    /// <summary>
    /// Runs one second after both padlocks are open. It enables the door's OpenableDoorEXTENDED,
    /// then disables this component, so Update and OnGUI stop; coroutines already running, such as
    /// Delay1, still finish.
    /// </summary>
    public virtual IEnumerator Delay2()
    {
        yield return new WaitForSeconds(1f);
        ((OpenableDoorEXTENDED)theDoor.GetComponent(typeof(OpenableDoorEXTENDED))).enabled = true;
        enabled = false;
    }

    /// <summary>
    /// Exit-scare timing. The first time, it sets alreadyDoneOnce, plays scaredSound 0.74 s after
    /// the click and releases triggered 0.4 s later (1.14 s in all); later clicks just wait 0.6 s.
    /// Both paths then re-enable PauseMenuEXTENDED, since exitPrompt is only handled outside
    /// scene_1.
    /// </summary>
    public virtual IEnumerator Delay3()
    {
        //Condition 1
        if (!alreadyDoneOnce)
        {
            alreadyDoneOnce = true;
            yield return new WaitForSeconds(0.74f);
            ((AudioSource)GetComponent(typeof(AudioSource))).PlayOneShot(scaredSound);
            yield return new WaitForSeconds(0.4f);
            triggered = false;
        }
        else
        {
            yield return new WaitForSeconds(0.6f);
            triggered = false;
        }
        ((PauseMenuEXTENDED)player.GetComponent(typeof(PauseMenuEXTENDED))).canPause = true;
    }

    /// <summary>
    /// Ends a morgue-door click 0.6 s later by clearing triggered and re-enabling pausing; it opens
    /// no message.
    /// </summary>
    public virtual IEnumerator Delay4()
    {
        yield return new WaitForSeconds(0.6f);
        triggered = false;
        ((PauseMenuEXTENDED)player.GetComponent(typeof(PauseMenuEXTENDED))).canPause = true;
    }

    public virtual void Main()
    {
    }
}

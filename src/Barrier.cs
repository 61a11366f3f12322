/*
 * Turns a trigger volume into a one-time message prompt. Entering the trigger freezes the player's
 * look, camera bob, movement, footstep audio and pausing, then sets collided. While collided is
 * set and done is not, Update (gamepad A button) and OnGUI (on-screen buttons) run the same
 * dismissal branches. Flags pick the branch: a plain message, which may activate an object, show a
 * newspaper or hand off to Delay; a table scene passed to TableScene; or a key pickup that
 * restores control in Delay2. Most branches end by destroying this component.
 */
using UnityEngine;

[System.Serializable]
public class Barrier : MonoBehaviour {
    public bool collided;
    public GameObject player;
    public string theMessage;
    public GUIStyle messageStyle;
    public bool laughCollider;
    public GameObject theDoor;
    public bool thatWomanPrompt;
    public GUISkin mainSkin;
    public bool activateObjectAfter;
    public GameObject objectToActivate;
    public bool keepControlsLockedAfter;
    public bool newspaperPrompt;
    public GUITexture newspaperBackHUD;
    public bool keyUnderTablePrompt;
    public GameObject key;
    public AudioClip keyTakeSound;
    public bool isTableScene;
    public bool reactivateNewspaper;
    public GameObject newspaper;
    /// <summary>
    /// Set only by the key pickup. It keeps the prompt from being redrawn or handled again while
    /// Delay2 waits on the animation.
    /// </summary>
    private bool done;
    /// <summary>
    /// Set to true just before it is tested, so the A-button check depends only on GetButtonDown.
    /// </summary>
    private bool pressedA;

    public virtual void Start () {
    }

    public virtual void Update () {
        if (collided && !done) {
            // Plain-message mode applies only when neither the table flag nor the key flag is set.
            if (!isTableScene && !keyUnderTablePrompt) {
                pressedA = true;
                if (pressedA && Input.GetButtonDown("360_AButton")) {
                    // With keepControlsLockedAfter set, look, movement and cursor stay as
                    // OnTriggerEnter left them, but pausing is still restored and the component is
                    // still removed.
                    if (!keepControlsLockedAfter) {
                        ((Behaviour)Camera.main.GetComponent("MouseLook")).enabled = true;
                        ((Behaviour)player.GetComponent("MouseLook")).enabled = true;
                        Camera.main.GetComponent<CameraBob1>().enabled = true;
                        player.GetComponent<LindaControls1>().canControl = true;
                        player.GetComponent<AudioSource>().mute = false;
                        Screen.lockCursor = true;
                        Cursor.visible = false;
                    }
                    // Clearing collided here means OnGUI, which runs later in the frame, no longer
                    // draws the box or handles its button.
                    collided = false;
                    if (activateObjectAfter) {
                        objectToActivate.SetActive(true);
                    }
                    if (newspaperPrompt) {
                        // objectToActivate must carry a Note1 component, which is marked collided
                        // so the note takes over.
                        objectToActivate.GetComponent<Note1>().collided = true;
                        newspaperBackHUD.enabled = true;
                    }
                    // The laugh prompt defers teardown by 0.1 s through Delay, which also lets
                    // theDoor close again.
                    if (laughCollider) {
                        StartCoroutine(Delay());
                    } else {
                        player.GetComponent<PauseMenu>().canPause = true;
                        UnityEngine.Object.Destroy(this);
                    }
                }
            }
            // The table scene starts TableScene's coroutine on this component and then disables
            // the component instead of destroying it. Unity keeps running a coroutine on a
            // disabled behaviour, while Update and OnGUI stop.
            if (isTableScene && Input.GetButtonDown("360_AButton")) {
                collided = false;
                StartCoroutine(GetComponent<TableScene>().StartScene());
                enabled = false;
            }
            if (keyUnderTablePrompt && Input.GetButtonDown("360_AButton")) {
                done = true;
                collided = false;
                GetComponent<AudioSource>().PlayOneShot(keyTakeSound);
                key.SetActive(false);
                Camera.main.GetComponent<Animation>().CrossFade("stand_up");
                StartCoroutine(Delay2());
                Screen.lockCursor = true;
                // Resets MouseLook's vertical angle to 0 while the camera plays stand_up.
                Camera.main.GetComponent<MouseLook>().rotationY = 0;
            }
        }
    }

    /// <summary>
    /// Runs as a coroutine and reacts only to objects tagged Player. On the normal path, pausing is
    /// blocked at once, controls freeze after 0.4 s, and the cursor and message appear 1 s later,
    /// about 1.4 s after entry. On the thatWomanPrompt path, controls freeze at once and the
    /// message appears after 0.4 s.
    /// </summary>
    public virtual System.Collections.IEnumerator OnTriggerEnter (Collider other) {
        if (other.CompareTag("Player")) {
            if (!thatWomanPrompt) {
                player.GetComponent<PauseMenu>().canPause = false;
                yield return new WaitForSeconds(0.4f);
                ((Behaviour)Camera.main.GetComponent("MouseLook")).enabled = false;
                ((Behaviour)player.GetComponent("MouseLook")).enabled = false;
                Camera.main.GetComponent<CameraBob1>().enabled = false;
                player.GetComponent<LindaControls1>().canControl = false;
                player.GetComponent<AudioSource>().mute = true;
                yield return new WaitForSeconds(1f);
                Screen.lockCursor = false;
                Cursor.visible = true;
                collided = true;
                if (laughCollider) {
                    // Keeps the door from closing while the laugh message is up. Delay undoes
                    // this.
                    theDoor.GetComponent<OpenableDoor>().canClose = false;
                }
            } else {
                player.GetComponent<PauseMenu>().canPause = false;
                ((Behaviour)Camera.main.GetComponent("MouseLook")).enabled = false;
                ((Behaviour)player.GetComponent("MouseLook")).enabled = false;
                Camera.main.GetComponent<CameraBob1>().enabled = false;
                player.GetComponent<LindaControls1>().canControl = false;
                player.GetComponent<AudioSource>().mute = true;
                yield return new WaitForSeconds(0.4f);
                Screen.lockCursor = false;
                Cursor.visible = true;
                collided = true;
            }
        }
    }

    public virtual void OnGUI () {
        GUI.skin = mainSkin;
        // The string converts to a GUIStyle by name from the current GUI.skin, so the skin must be
        // assigned first, as it is on the line above.
        GUIStyle boxStyle = "box";
        if (collided && !done) {
            // A 600×200 box centred horizontally with its top 240 px above the bottom edge. On a
            // 1920×1080 screen it sits at x 660, y 840.
            GUILayout.BeginArea(new Rect(Screen.width / 2 - 300, Screen.height / 1 - 240, 600, 200), boxStyle);
            GUILayout.BeginVertical();
            GUILayout.FlexibleSpace();
            GUILayout.Label(theMessage, messageStyle);
            // This button repeats the A-button branch in Update, so either input dismisses the
            // prompt.
            if (!isTableScene && !keyUnderTablePrompt && GUILayout.Button("Continue")) {
                if (!keepControlsLockedAfter) {
                    ((Behaviour)Camera.main.GetComponent("MouseLook")).enabled = true;
                    ((Behaviour)player.GetComponent("MouseLook")).enabled = true;
                    Camera.main.GetComponent<CameraBob1>().enabled = true;
                    player.GetComponent<LindaControls1>().canControl = true;
                    player.GetComponent<AudioSource>().mute = false;
                    Screen.lockCursor = true;
                    Cursor.visible = false;
                }
                collided = false;
                if (activateObjectAfter) {
                    objectToActivate.SetActive(true);
                }
                if (newspaperPrompt) {
                    objectToActivate.GetComponent<Note1>().collided = true;
                    newspaperBackHUD.enabled = true;
                }
                if (laughCollider) {
                    StartCoroutine(Delay());
                } else {
                    player.GetComponent<PauseMenu>().canPause = true;
                    UnityEngine.Object.Destroy(this);
                }
            }
            if (isTableScene && GUILayout.Button("Look Under")) {
                collided = false;
                StartCoroutine(GetComponent<TableScene>().StartScene());
                enabled = false;
            }
            if (keyUnderTablePrompt && GUILayout.Button("Take It")) {
                done = true;
                collided = false;
                GetComponent<AudioSource>().PlayOneShot(keyTakeSound);
                key.SetActive(false);
                Camera.main.GetComponent<Animation>().CrossFade("stand_up");
                StartCoroutine(Delay2());
                Screen.lockCursor = true;
                Cursor.visible = false;
                Camera.main.GetComponent<MouseLook>().rotationY = 0;
            }
            GUILayout.FlexibleSpace();
            GUILayout.EndVertical();
            GUILayout.EndArea();
        }
    }

    /// <summary>
    /// Restores door closing and pausing after 0.1 s, then removes this component.
    /// </summary>
    public virtual System.Collections.IEnumerator Delay () {
        yield return new WaitForSeconds(0.1f);
        theDoor.GetComponent<OpenableDoor>().canClose = true;
        player.GetComponent<PauseMenu>().canPause = true;
        UnityEngine.Object.Destroy(this);
    }

    public virtual System.Collections.IEnumerator Delay2 () {
        // Waits for the full length of the stand_up clip before giving control back.
        yield return new WaitForSeconds(Camera.main.GetComponent<Animation>()["stand_up"].length);
        ((Behaviour)Camera.main.GetComponent("MouseLook")).enabled = true;
        ((Behaviour)player.GetComponent("MouseLook")).enabled = true;
        Camera.main.GetComponent<CameraBob1>().enabled = true;
        player.GetComponent<LindaControls1>().canControl = true;
        // Re-enables the LindaControls1 component itself as well as its canControl flag.
        player.GetComponent<LindaControls1>().enabled = true;
        player.GetComponent<AudioSource>().mute = false;
        player.GetComponent<PauseMenu>().canPause = true;
        UnityEngine.Object.Destroy(this);
    }
}

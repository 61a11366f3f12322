[System.Serializable]
public class Barrier : UnityEngine.MonoBehaviour {
    public bool collided;
    public UnityEngine.GameObject player;
    public string theMessage;
    public UnityEngine.GUIStyle messageStyle;
    public bool laughCollider;
    public UnityEngine.GameObject theDoor;
    public bool thatWomanPrompt;
    public UnityEngine.GUISkin mainSkin;
    public bool activateObjectAfter;
    public UnityEngine.GameObject objectToActivate;
    public bool keepControlsLockedAfter;
    public bool newspaperPrompt;
    public UnityEngine.GUITexture newspaperBackHUD;
    public bool keyUnderTablePrompt;
    public UnityEngine.GameObject key;
    public UnityEngine.AudioClip keyTakeSound;
    public bool isTableScene;
    public bool reactivateNewspaper;
    public UnityEngine.GameObject newspaper;
    private bool done;
    private bool pressedA;

    public virtual void Start () {
    }

    public virtual void Update () {
        // done is set only by the key branch; the other branches end this component through
        // Destroy or enabled = false, and clearing collided keeps a later frame or OnGUI pass from
        // dismissing the prompt twice.
        if (collided && !done) {
            if (!isTableScene && !keyUnderTablePrompt) {
                // pressedA is set just before it is read, so only the A button press decides this
                // branch.
                pressedA = true;
                if (pressedA && UnityEngine.Input.GetButtonDown("360_AButton")) {
                    // With keepControlsLockedAfter the movement, look and audio stay frozen after
                    // the prompt closes; only the prompt and the pause block are cleared.
                    if (!keepControlsLockedAfter) {
                        ((UnityEngine.Behaviour)UnityEngine.Camera.main.GetComponent("MouseLook")).enabled = true;
                        ((UnityEngine.Behaviour)player.GetComponent("MouseLook")).enabled = true;
                        UnityEngine.Camera.main.GetComponent<CameraBob1>().enabled = true;
                        player.GetComponent<LindaControls1>().canControl = true;
                        player.GetComponent<UnityEngine.AudioSource>().mute = false;
                        UnityEngine.Screen.lockCursor = true;
                        UnityEngine.Cursor.visible = false;
                    }
                    collided = false;
                    if (activateObjectAfter) {
                        objectToActivate.SetActive(true);
                    }
                    if (newspaperPrompt) {
                        // This reads objectToActivate, not newspaper, so a newspaper prompt needs
                        // objectToActivate to hold a Note1.
                        objectToActivate.GetComponent<Note1>().collided = true;
                        newspaperBackHUD.enabled = true;
                    }
                    if (laughCollider) {
                        // For the laugh collider the Destroy and pause re-enable are deferred to
                        // Delay, which also restores the door; destroying here would stop that
                        // coroutine before it ran.
                        StartCoroutine(Delay());
                    } else {
                        player.GetComponent<PauseMenu>().canPause = true;
                        UnityEngine.Object.Destroy(this);
                    }
                }
            }
            if (isTableScene && UnityEngine.Input.GetButtonDown("360_AButton")) {
                collided = false;
                StartCoroutine(GetComponent<TableScene>().StartScene());
                // Disabling stops Update but OnGUI still runs on a disabled Behaviour only when
                // enabled is true, so the prompt is gone; the component itself stays for
                // TableScene.
                enabled = false;
            }
            if (keyUnderTablePrompt && UnityEngine.Input.GetButtonDown("360_AButton")) {
                done = true;
                collided = false;
                GetComponent<UnityEngine.AudioSource>().PlayOneShot(keyTakeSound);
                key.SetActive(false);
                // Delay2 waits for the length of this same "stand_up" clip, so controls come back
                // when the animation ends.
                UnityEngine.Camera.main.GetComponent<UnityEngine.Animation>().CrossFade("stand_up");
                StartCoroutine(Delay2());
                UnityEngine.Screen.lockCursor = true;
                // Resetting the camera's vertical look angle keeps MouseLook from snapping back to
                // its pre-scene pitch when re-enabled.
                UnityEngine.Camera.main.GetComponent<MouseLook>().rotationY = 0;
            }
        }
    }

    /// <summary>
    /// Unity runs an IEnumerator OnTriggerEnter as a coroutine, so the waits below delay the freeze
    /// without blocking the frame; a second Player entry during the wait starts another copy of the
    /// same sequence.
    /// </summary>
    public virtual System.Collections.IEnumerator OnTriggerEnter (UnityEngine.Collider other) {
        if (other.CompareTag("Player")) {
            if (!thatWomanPrompt) {
                player.GetComponent<PauseMenu>().canPause = false;
                // Pausing is blocked before the wait, so the 0.4 s gap before controls freeze
                // cannot open the pause menu.
                yield return new UnityEngine.WaitForSeconds(0.4f);
                ((UnityEngine.Behaviour)UnityEngine.Camera.main.GetComponent("MouseLook")).enabled = false;
                ((UnityEngine.Behaviour)player.GetComponent("MouseLook")).enabled = false;
                UnityEngine.Camera.main.GetComponent<CameraBob1>().enabled = false;
                player.GetComponent<LindaControls1>().canControl = false;
                player.GetComponent<UnityEngine.AudioSource>().mute = true;
                // The prompt only appears 1.4 s after entry in total (0.4 + 1.0), and collided is
                // set last, so neither Update nor OnGUI can dismiss it while controls are still
                // being frozen.
                yield return new UnityEngine.WaitForSeconds(1f);
                UnityEngine.Screen.lockCursor = false;
                UnityEngine.Cursor.visible = true;
                collided = true;
                if (laughCollider) {
                    // The door is kept from closing until Delay re-enables it 0.1 s after the
                    // prompt is dismissed.
                    theDoor.GetComponent<OpenableDoor>().canClose = false;
                }
            } else {
                // This branch freezes controls at once, with no leading wait, and shows the prompt
                // 0.4 s later.
                player.GetComponent<PauseMenu>().canPause = false;
                ((UnityEngine.Behaviour)UnityEngine.Camera.main.GetComponent("MouseLook")).enabled = false;
                ((UnityEngine.Behaviour)player.GetComponent("MouseLook")).enabled = false;
                UnityEngine.Camera.main.GetComponent<CameraBob1>().enabled = false;
                player.GetComponent<LindaControls1>().canControl = false;
                player.GetComponent<UnityEngine.AudioSource>().mute = true;
                yield return new UnityEngine.WaitForSeconds(0.4f);
                UnityEngine.Screen.lockCursor = false;
                UnityEngine.Cursor.visible = true;
                collided = true;
            }
        }
    }

    public virtual void OnGUI () {
        UnityEngine.GUI.skin = mainSkin;
        UnityEngine.GUIStyle boxStyle = "box";
        if (collided && !done) {
            // The box is 600 wide, centred horizontally, with its top 240 px above the screen
            // bottom; on a 1920x1080 screen it spans x 660 to 1260 and y 840 to 1040.
            UnityEngine.GUILayout.BeginArea(new UnityEngine.Rect(UnityEngine.Screen.width / 2 - 300, UnityEngine.Screen.height / 1 - 240, 600, 200), boxStyle);
            UnityEngine.GUILayout.BeginVertical();
            UnityEngine.GUILayout.FlexibleSpace();
            UnityEngine.GUILayout.Label(theMessage, messageStyle);
            if (!isTableScene && !keyUnderTablePrompt && UnityEngine.GUILayout.Button("Continue")) {
                if (!keepControlsLockedAfter) {
                    ((UnityEngine.Behaviour)UnityEngine.Camera.main.GetComponent("MouseLook")).enabled = true;
                    ((UnityEngine.Behaviour)player.GetComponent("MouseLook")).enabled = true;
                    UnityEngine.Camera.main.GetComponent<CameraBob1>().enabled = true;
                    player.GetComponent<LindaControls1>().canControl = true;
                    player.GetComponent<UnityEngine.AudioSource>().mute = false;
                    UnityEngine.Screen.lockCursor = true;
                    UnityEngine.Cursor.visible = false;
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
            if (isTableScene && UnityEngine.GUILayout.Button("Look Under")) {
                collided = false;
                StartCoroutine(GetComponent<TableScene>().StartScene());
                enabled = false;
            }
            if (keyUnderTablePrompt && UnityEngine.GUILayout.Button("Take It")) {
                done = true;
                collided = false;
                GetComponent<UnityEngine.AudioSource>().PlayOneShot(keyTakeSound);
                key.SetActive(false);
                UnityEngine.Camera.main.GetComponent<UnityEngine.Animation>().CrossFade("stand_up");
                StartCoroutine(Delay2());
                UnityEngine.Screen.lockCursor = true;
                // This branch also hides the cursor, which the matching gamepad branch in Update
                // does not.
                UnityEngine.Cursor.visible = false;
                UnityEngine.Camera.main.GetComponent<MouseLook>().rotationY = 0;
            }
            UnityEngine.GUILayout.FlexibleSpace();
            UnityEngine.GUILayout.EndVertical();
            UnityEngine.GUILayout.EndArea();
        }
    }

    public virtual System.Collections.IEnumerator Delay () {
        yield return new UnityEngine.WaitForSeconds(0.1f);
        // The door and pause state are restored before Destroy, since nothing runs on this
        // component afterwards.
        theDoor.GetComponent<OpenableDoor>().canClose = true;
        player.GetComponent<PauseMenu>().canPause = true;
        UnityEngine.Object.Destroy(this);
    }

    public virtual System.Collections.IEnumerator Delay2 () {
        yield return new UnityEngine.WaitForSeconds(UnityEngine.Camera.main.GetComponent<UnityEngine.Animation>()["stand_up"].length);
        ((UnityEngine.Behaviour)UnityEngine.Camera.main.GetComponent("MouseLook")).enabled = true;
        ((UnityEngine.Behaviour)player.GetComponent("MouseLook")).enabled = true;
        UnityEngine.Camera.main.GetComponent<CameraBob1>().enabled = true;
        player.GetComponent<LindaControls1>().canControl = true;
        // The controls component itself is re-enabled here as well as canControl, unlike the other
        // restore paths.
        player.GetComponent<LindaControls1>().enabled = true;
        player.GetComponent<UnityEngine.AudioSource>().mute = false;
        player.GetComponent<PauseMenu>().canPause = true;
        UnityEngine.Object.Destroy(this);
    }
}

/*
 * Runs the in-game pause menu, opened by the Tab key or the controller's 360_Start button, with
 * settings, how-to-play and quit-confirm pages drawn by immediate-mode GUI. Update reads input and
 * starts the PauseDelay coroutine to pause or the Unpause coroutine to resume. Each coroutine
 * waits briefly, then switches player control, mouse look, audio, time scale, cursor and the
 * paused flags of other scene components together. Settings edited in OnGUI live in fields until
 * Unpause writes them to PlayerPrefs, and Start reads them back, filling in defaults for missing
 * keys. canPause is cleared when a pause starts and set again only at the end of Unpause, so no
 * second pause can begin while the menu is open.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine;
using UnityEngine.UI;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityScript.Lang;
[System.Serializable]
public class PauseMenuEXTENDED : MonoBehaviour
{
    /// <summary>
    /// Values saved on the component in the scene replace these defaults when it loads, and Start
    /// then overwrites sensitivity, volume, brightness, invert and vibration from PlayerPrefs.
    /// </summary>
    public  PauseMenuEXTENDED()
    {
        this.gameName = "Your Game";
        this.canPause = true;
        // Matches the fallback of 10 that Start writes when no usable sensitivity is stored.
        this.sensitivityValue = 10;
        this.widthValue2 = 100;
        this.heightValue2 = 100;
        this.brightnessTitleHeight = 356;
        this.lowButton = "Low";
        this.mediumButton = "Medium";
        this.highButton = "High";
        // Volume slider value, kept in 0 to 1 by its slider in OnGUI and fed straight to
        // AudioListener.volume.
        this.hSliderValue = 1;
        // Brightness slider value; the settings slider limits it to 0.4 to 2.
        this.brightnessSlider = 1;
        this.widthValue = 100;
        this.heightValue = 100;
        this.canUncheck = true;
        this.myList = new System.Collections.Generic.List<Transform>();
    }
    /// <summary>
    /// True from the first step of PauseDelay until the first step of Unpause; OnGUI draws the menu
    /// only while it is set.
    /// </summary>
    public bool paused;
    public GUITexture pausedGUI;
    public string gameName;
    public bool beingChased;
    /// <summary>
    /// This flag, settings and howToPlay select the sub-page; when paused and all three are false,
    /// the main page is drawn.
    /// </summary>
    public bool areYouSure;
    public bool settings;
    public GameObject player;
    public GUISkin mainSkin;
    /// <summary>
    /// Cleared by Update before PauseDelay starts and set again at the end of Unpause, which keeps
    /// pause requests from stacking.
    /// </summary>
    public bool canPause;
    public GameObject myrtle;
    public GameObject exitZone;
    public AudioClip clickSound;
    public GameObject kongObj;
    /// <summary>
    /// Fullscreen toggle state; OnGUI compares it with changedScreen and calls Screen.SetResolution
    /// only when the two differ, then brings changedScreen into line.
    /// </summary>
    public bool fullscreenEnabled;
    /// <summary>
    /// Edited in settings; Unpause writes it to the "Invert Y" pref and the camera's MouseLook.
    /// </summary>
    public bool invertY;
    public int sensitivityValue;
    public bool changedScreen;
    public bool howToPlay;
    public GUIStyle titleStyle3;
    public GUIStyle titleStyle4;
    public GUIStyle titleStyle5;
    public GUITexture backgroundScreen;
    public Cloth[] cloths;
    public GUIText pausedText;
    public float widthValue2;
    public float heightValue2;
    /// <summary>
    /// displayVolume and displayBrightness, with their rounded int copies, exist only to label the
    /// settings sliders.
    /// </summary>
    public float displayVolume;
    public int displayVolume2;
    public float displayBrightness;
    public int displayBrightness2;
    /// <summary>
    /// When set, the second flashlight gets the same vibration and motor handling as the first.
    /// </summary>
    public bool isFinalScene;
    public float brightnessTitleHeight;
    public string lowButton;
    public string mediumButton;
    public string highButton;
    public float hSliderValue;
    public float brightnessSlider;
    public float widthValue;
    public float heightValue;
    public GameObject mainCam;
    public GameObject cheatObject;
    public GameObject settingsHolder;
    public bool vibrationOn;
    /// <summary>
    /// Follows vibrationOn in OnGUI, as changedInvertY follows invertY.
    /// </summary>
    public bool changedVibration;
    public GameObject flashlight;
    public GameObject secondFlashlight;
    public GUIText gameSavedText;
    public bool canUncheck;
    /// <summary>
    /// Set when Yes is pressed so the quit dialog stops drawing and cannot be confirmed twice
    /// before the menu scene loads.
    /// </summary>
    public bool hasExited;
    public System.Collections.Generic.List<Transform> myList;
    private bool changedInvertY;
    /// <summary>
    /// Motor values of the first and second flashlight, stored by PauseDelay before it zeroes them
    /// and written back by Unpause.
    /// </summary>
    private float prevRight1;
    private float prevLeft1;
    private float prevRight2;
    private float prevLeft2;
    public new virtual void Start()
    {
        // Gameplay starts with a hidden, locked cursor; PauseDelay frees it and Unpause locks it
        // again.
        Cursor.visible = false;
        Screen.lockCursor = true;
        this.settingsHolder = GameObject.Find("Settings Holder");
        // If the game is already fullscreen at load, the toggle and changedScreen are synced to it
        // so OnGUI does not call SetResolution on the first settings view.
        if ((Screen.fullScreen && this.fullscreenEnabled == false))
        {
            this.fullscreenEnabled = true;
            this.changedScreen = true;
            if (this.settingsHolder != null)
                ((SettingsHolder)this.settingsHolder.GetComponent(typeof(SettingsHolder))).isFullscreen = true;
        }

        // The stored float is truncated to int, so 7.9 becomes 7.
        if (PlayerPrefs.HasKey("Look Sensitivity"))
            this.sensitivityValue = (int)PlayerPrefs.GetFloat("Look Sensitivity");

        // GetFloat returns 0 for a missing key, so a missing key or a stored 0 both reset
        // sensitivity to 10 before it is pushed into the camera and player MouseLook components.
        if ((PlayerPrefs.GetFloat("Look Sensitivity") == 0 || PlayerPrefs.HasKey("Look Sensitivity") == false))
        {
            PlayerPrefs.SetFloat("Look Sensitivity", 10f);
            this.sensitivityValue = 10;
        }

        ((MouseLook)Camera.main.GetComponent(typeof(MouseLook))).sensitivityX = this.sensitivityValue;
        ((MouseLook)Camera.main.GetComponent(typeof(MouseLook))).sensitivityY = this.sensitivityValue;
        ((MouseLook)this.player.GetComponent(typeof(MouseLook))).sensitivityX = this.sensitivityValue;
        ((MouseLook)this.player.GetComponent(typeof(MouseLook))).sensitivityY = this.sensitivityValue;
        // A missing key means full volume, and 1 is stored so later reads find it.
        if (PlayerPrefs.HasKey("Game Volume"))
            this.hSliderValue = PlayerPrefs.GetFloat("Game Volume");
        else
        {
            this.hSliderValue = 1;
            PlayerPrefs.SetFloat("Game Volume", 1f);
        }

        // The camera's ScreenBrightness is set only when a value was stored; on the missing-key
        // path 1 is saved but not pushed to the camera.
        if (PlayerPrefs.HasKey("Brightness"))
        {
            this.brightnessSlider = PlayerPrefs.GetFloat("Brightness");
            RuntimeServices.SetProperty(Camera.main.GetComponent("ScreenBrightness"), "brightness", this.brightnessSlider);
        }
        else
        {
            this.brightnessSlider = 1;
            PlayerPrefs.SetFloat("Brightness", 1f);
        }

        // Applies the loaded or default volume globally.
        AudioListener.volume = this.hSliderValue;
        // GetInt returns 0 for a missing key, so no stored value means not inverted; a stored
        // value other than 0 or 1 leaves both the field and the camera unchanged.
        if (PlayerPrefs.GetInt("Invert Y") == 1)
        {
            this.invertY = true;
            RuntimeServices.SetProperty(Camera.main.GetComponent("MouseLook"), "invertY", true);
        }

        if (PlayerPrefs.GetInt("Invert Y") == 0)
        {
            this.invertY = false;
            RuntimeServices.SetProperty(Camera.main.GetComponent("MouseLook"), "invertY", false);
        }

        // Same pattern as Invert Y: a missing key reads as 0, so vibration starts off, and the
        // second flashlight is touched only when isFinalScene is set.
        if (PlayerPrefs.GetInt("Vibration") == 0)
        {
            this.vibrationOn = false;
            RuntimeServices.SetProperty(this.flashlight.GetComponent("XInputTestCS"), "vibrationOn", false);
            if (this.isFinalScene)
                RuntimeServices.SetProperty(this.secondFlashlight.GetComponent("XInputTestCS"), "vibrationOn", false);
        }

        if (PlayerPrefs.GetInt("Vibration") == 1)
        {
            this.vibrationOn = true;
            RuntimeServices.SetProperty(this.flashlight.GetComponent("XInputTestCS"), "vibrationOn", true);
            if (this.isFinalScene)
                RuntimeServices.SetProperty(this.secondFlashlight.GetComponent("XInputTestCS"), "vibrationOn", true);
        }
    }

    public new virtual void Update()
    {
        // Keeps FluidCheat usable only while the game is unpaused and pausable; during a pause
        // transition canPause is false, so it is switched off.
        if (this.cheatObject != null && ((FluidCheat)this.cheatObject.GetComponent(typeof(FluidCheat))) != null)
        {
            if ((this.paused == false && this.canPause == false && ((FluidCheat)this.cheatObject.GetComponent(typeof(FluidCheat))).canUse))
                ((FluidCheat)this.cheatObject.GetComponent(typeof(FluidCheat))).canUse = false;
            if ((this.paused == false && this.canPause && ((FluidCheat)this.cheatObject.GetComponent(typeof(FluidCheat))).canUse == false))
                ((FluidCheat)this.cheatObject.GetComponent(typeof(FluidCheat))).canUse = true;
        }

        // While paused, the pause button first closes whichever sub-page is open, checking quit
        // confirm, then settings, then help, and resumes only when none is open.
        if (this.paused)
        {
            if ((Input.GetKeyDown(KeyCode.Tab) && this.areYouSure) || Input.GetButtonDown("360_Start") && this.areYouSure)
                this.areYouSure = false;
            else if ((Input.GetKeyDown(KeyCode.Tab) && this.settings) || Input.GetButtonDown("360_Start") && this.settings)
                this.settings = false;
            else if ((Input.GetKeyDown(KeyCode.Tab) && this.howToPlay) || Input.GetButtonDown("360_Start") && this.howToPlay)
                this.howToPlay = false;
            else if (((((((Input.GetKeyDown(KeyCode.Tab) && this.howToPlay == false) && this.settings == false) && this.areYouSure == false) 
                        && this.paused) || 
                            (Input.GetButtonDown("360_Start") && this.howToPlay == false) && this.settings == false) && this.areYouSure == false) 
                        && this.paused)
            {
                // Time must run again before Unpause starts, because its WaitForSeconds uses
                // scaled time and would never finish at a time scale of 0.
                Time.timeScale = 1f;
                this.StartCoroutine_Auto(this.Unpause());
            }
        }

        // Runs after the resume branch in the same frame, but paused and canPause are both
        // unchanged until Unpause's waits end, so the press that resumes does not pause again.
        if ((
            (Input.GetKeyDown(KeyCode.Tab) && this.areYouSure == false) && this.canPause) &&
            this.paused == false || ((Input.GetButtonDown("360_Start") && this.areYouSure == false) 
              && this.canPause) && this.paused == false)
        {
            // Cleared before the coroutine's short wait so repeated presses in that time cannot
            // start extra PauseDelay runs.
            this.canPause = false;
            this.StartCoroutine_Auto(this.PauseDelay());
        }
    }

    public new virtual void OnGUI()
    {
        GUI.skin = this.mainSkin;
        // A string converts to the style of that name in the current skin, which is why mainSkin
        // is assigned first.
        GUIStyle style = "box";
        // These four checks only make changedInvertY and changedVibration follow invertY and
        // vibrationOn.
        if (this.invertY && this.changedInvertY == false)
            this.changedInvertY = true;
        if (this.invertY == false && this.changedInvertY)
            this.changedInvertY = false;
        if (this.vibrationOn && this.changedVibration == false)
            this.changedVibration = true;
        if (this.vibrationOn == false && this.changedVibration)
            this.changedVibration = false;
        // When not paused, only an empty label strip near the top is drawn.
        if (this.paused == false)
        {
            GUILayout.BeginArea(new Rect(200f, 10f, 400f, 20f));
            GUILayout.BeginVertical();
            GUILayout.BeginHorizontal();
            GUILayout.FlexibleSpace();
            GUILayout.Label(" ");
            GUILayout.FlexibleSpace();
            GUILayout.EndHorizontal();
            GUILayout.EndVertical();
            GUILayout.EndArea();
        }
        else
        {
            // The pages are separate if blocks, each guarded by its own flag, so the main page
            // appears only when no sub-page flag is set.
            if ((this.areYouSure == false && this.settings == false && this.howToPlay == false))
            {
                // A 700 by 600 box centred on screen; on a 1920 by 1080 screen its top-left corner
                // is at 610, 240.
                GUILayout.BeginArea(new Rect(Screen.width / 2 - 350, Screen.height / 2 - 300, 700f, 
                            600f), style);
                GUILayout.BeginVertical();
                GUILayout.FlexibleSpace();
                GUILayout.Space(60f);
                // The paused text shows only on the main page; each sub-page hides it again.
                if (this.pausedText.enabled == false)
                    this.pausedText.enabled = true;
                // Same resume as the pause button in Update, plus re-enabling FluidCheat and
                // hiding pausedGUI.
                if (GUILayout.Button("Continue"))
                {
                    Time.timeScale = 1f;
                    this.StartCoroutine_Auto(this.Unpause());
                    if ((bool)this.pausedGUI)
                        this.pausedGUI.enabled = false;
                    if (this.cheatObject != null && ((FluidCheat)this.cheatObject.GetComponent(typeof(FluidCheat))) != null)
                        ((FluidCheat)this.cheatObject.GetComponent(typeof(FluidCheat))).canUse = true;
                }

                if (GUILayout.Button("Settings"))
                    this.settings = true;
                if (GUILayout.Button("How to Play"))
                    this.howToPlay = true;
                if (GUILayout.Button("Quit"))
                    this.areYouSure = true;
                GUILayout.FlexibleSpace();
                GUILayout.EndVertical();
                GUILayout.EndArea();
            }

            if (this.settings)
            {
                GUILayout.BeginArea(new Rect(Screen.width / 2 - 350, Screen.height / 2 - 300, 700f, 
                            600f), style);
                GUILayout.BeginVertical();
                GUILayout.FlexibleSpace();
                if (this.pausedText.enabled)
                    this.pausedText.enabled = false;
                // The fullscreen toggle is drawn further down, so a click here takes effect on the
                // next OnGUI call, when the toggle and changedScreen disagree.
                if ((this.fullscreenEnabled && this.changedScreen == false))
                {
                    this.changedScreen = true;
                    Screen.SetResolution(Screen.currentResolution.width, Screen.currentResolution.height, true);
                    if (this.settingsHolder != null)
                        ((SettingsHolder)this.settingsHolder.GetComponent(typeof(SettingsHolder))).isFullscreen = true;
                }
 
                if ((this.fullscreenEnabled == false && this.changedScreen))
                {
                    this.changedScreen = false;
                    // Leaving fullscreen always switches to a fixed 1138 by 640 window.
                    Screen.SetResolution(1138, 640, false);
                    if (this.settingsHolder != null)
                        ((SettingsHolder)this.settingsHolder.GetComponent(typeof(SettingsHolder))).isFullscreen = false;
                }

                GUILayout.Label("Look Sensitivity: " + this.sensitivityValue + "\n\n");
                // Sliders are placed at fixed screen coordinates rather than in the layout flow;
                // the blank lines in the labels reserve vertical space. The int cast truncates, so
                // a drag to 12.7 stores 12, within 3 to 20.
                this.sensitivityValue = (int)GUI.HorizontalSlider(new Rect(158f, 122f, 380f, 30f), 
                        (float)this.sensitivityValue, 3f, 20f);
                // Volume label as a percent: a slider value of 0.35 gives 35.
                this.displayVolume = Mathf.Clamp(this.hSliderValue / 1 * 100, 0f, 100f);
                this.displayVolume2 = Mathf.RoundToInt(this.displayVolume);
                // Brightness label is the slider times 50, clamped to 20 to 100: 0.4 shows 20, 1
                // shows 50, 2 shows 100.
                this.displayBrightness = Mathf.Clamp(this.brightnessSlider / 1 * 50, 20f, 100f);
                this.displayBrightness2 = Mathf.RoundToInt(this.displayBrightness);
                GUILayout.Label("Game Volume: " + this.displayVolume2 + "\n\n");
                this.hSliderValue = GUI.HorizontalSlider(new Rect(158f, 226f, 380f, 30f), 
                        this.hSliderValue, 0, 1);
                // Volume and brightness change live while dragging, but are saved to PlayerPrefs
                // only when Unpause runs.
                AudioListener.volume = this.hSliderValue;
                GUILayout.Label("Screen Brightness: " + this.displayBrightness2);
                this.brightnessSlider = GUI.HorizontalSlider(new Rect(158f, 332f, 380f, 30f), 
                        this.brightnessSlider, 0.4f, 2);
                RuntimeServices.SetProperty(Camera.main.GetComponent("ScreenBrightness"), "brightness", this.brightnessSlider);
                // These toggles only change fields; invert and vibration are applied in Unpause,
                // fullscreen on the next OnGUI call.
                this.fullscreenEnabled = GUI.Toggle(new Rect(243f, 410f, 98f, 16f), 
                        this.fullscreenEnabled, "Fullscreen");
                this.invertY = GUI.Toggle(new Rect(355f, 410f, 109f, 16f), this.invertY, "Invert Y-Axis");
                this.vibrationOn = GUI.Toggle(new Rect(291f, 442f, 122f, 16f), this.vibrationOn, "Vibration (360)");
                GUILayout.Label("\n\n\n\n\n");
                // Back clears the settings flag, so the main page is drawn again.
                if (GUILayout.Button("Back"))
                    this.settings = false;
                GUILayout.FlexibleSpace();
                GUILayout.EndVertical();
                GUILayout.EndArea();
            }

            if (this.howToPlay)
            {
                GUILayout.BeginArea(new Rect(Screen.width / 2 - 350, Screen.height / 2 - 300, 700f, 
                            600f), style);
                GUILayout.BeginVertical();
                GUILayout.FlexibleSpace();
                if (this.pausedText.enabled)
                    this.pausedText.enabled = false;
                GUILayout.Label("HOW TO PLAY", this.titleStyle3);
                GUILayout.Label("Your score will be based on \'Close " + "Calls\'.\n" + "Close Calls are achieved by getting close to the enemy without letting them catch you.\n" + 
                        "When your score starts increasing, the enemy is dangerously close. Try to get as many Close Calls\n" + 
                        "as possible to bring up your score, but be aware that you should not let your Close Calls\n" + 
                        "with the first enemy last for too long. This enemy is particularly volatile, and\n" + "will quickly catch you if you are close for too long.", this.titleStyle4);
                GUILayout.Label("\n\nKEYBOARD AND MOUSE:\n\n" + "Use the ARROW KEYS or W A S D to move, hold SHIFT to run, and move\n" + 
                        "the mouse to look around. LEFT-CLICK to interact/open doors, and press TAB to pause.\n" + "Press and hold SPACE to ram doors that are jammed.\n\n" + 
                        "XBOX 360 CONTROLLER:\n\n" + "Use the LEFT JOYSTICK to move, hold LT to run, and use the RIGHT JOYSTICK to look around.\n" + 
                        "Press A to interact/confirm/open doors, and press START to pause. Press and hold RT to ram\n" + 
                        "doors that are jammed, and use X and B for yes-or-no prompts.", this.titleStyle4);
                if (GUILayout.Button("Back"))
                    this.howToPlay = false;
                GUILayout.FlexibleSpace();
                GUILayout.EndVertical();
                GUILayout.EndArea();
            }

            // The quit dialog reuses the centred box and hides the paused text before drawing.
            if (this.areYouSure)
            {
                if (this.pausedText.enabled)
                    this.pausedText.enabled = false;
                if (!this.hasExited)
                {
                    GUILayout.BeginArea(new Rect(Screen.width / 2 - 350, Screen.height / 2 - 300, 700f, 
                                600f), style);
                    GUILayout.BeginVertical();
                    GUILayout.FlexibleSpace();
                    GUILayout.Label("Are you sure you want to quit?");
                    if (GUILayout.Button("Yes"))
                    {
                        // Set before anything else so the dialog stops drawing from the next OnGUI
                        // call.
                        this.hasExited = true;
                        if (this.kongObj != null)
                            UnityEngine.Object.Destroy(this.kongObj);
                        ((LindaControls1)this.player.GetComponent(typeof(LindaControls1))).gameTimer = 0;
                        ((LindaControls1)this.player.GetComponent(typeof(LindaControls1))).minutes = 0;
                        ((LindaControls1)this.player.GetComponent(typeof(LindaControls1))).hours = 0;
                        // Called directly rather than started as a coroutine, so the menu scene
                        // load begins at once after the timers on LindaControls1 are zeroed.
                        this.ExitDelay();
                    }

                    if (GUILayout.Button("No"))
                        this.areYouSure = false;
                    GUILayout.FlexibleSpace();
                    GUILayout.EndVertical();
                    GUILayout.EndArea();
                }
            }
        }
    }

    public virtual void ExitDelay()
    {
        // Time.timeScale and AudioListener.pause are global and outlast a scene load, so both are
        // reset before loading the menu.
        AudioListener.pause = false;
        Time.timeScale = 1f;
        Application.LoadLevel("menu");
    }

    public virtual IEnumerator Unpause()
    {
        // Callers set Time.timeScale to 1 before starting this, so the scaled wait can finish.
        yield return new WaitForSeconds(0.01f);
        this.paused = false;
        // Start creates this key when it is missing, so the new sensitivity is normally saved and
        // pushed to both MouseLook components.
        if (PlayerPrefs.HasKey("Look Sensitivity"))
        {
            PlayerPrefs.SetFloat("Look Sensitivity", this.sensitivityValue);
            ((MouseLook)Camera.main.GetComponent(typeof(MouseLook))).sensitivityX = this.sensitivityValue;
            ((MouseLook)Camera.main.GetComponent(typeof(MouseLook))).sensitivityY = this.sensitivityValue;
            ((MouseLook)this.player.GetComponent(typeof(MouseLook))).sensitivityX = this.sensitivityValue;
            ((MouseLook)this.player.GetComponent(typeof(MouseLook))).sensitivityY = this.sensitivityValue;
        }

        // Brightness and volume are saved on every resume, whether or not they changed.
        PlayerPrefs.SetFloat("Brightness", this.brightnessSlider);
        PlayerPrefs.SetFloat("Game Volume", this.hSliderValue);
        // The pref is written only when it disagrees with the toggle; a stored value other than 0
        // or 1 is left as it is.
        if ((this.invertY == false && PlayerPrefs.GetInt("Invert Y") == 1))
        {
            PlayerPrefs.SetInt("Invert Y", 0);
            RuntimeServices.SetProperty(Camera.main.GetComponent("MouseLook"), "invertY", false);
        }

        if ((this.invertY && PlayerPrefs.GetInt("Invert Y") == 0))
        {
            PlayerPrefs.SetInt("Invert Y", 1);
            RuntimeServices.SetProperty(Camera.main.GetComponent("MouseLook"), "invertY", true);
        }

        // Vibration follows the same compare-then-write rule as Invert Y, including the second
        // flashlight in the final scene.
        if ((this.vibrationOn == false && PlayerPrefs.GetInt("Vibration") == 1))
        {
            PlayerPrefs.SetInt("Vibration", 0);
            RuntimeServices.SetProperty(this.flashlight.GetComponent("XInputTestCS"), "vibrationOn", false);
            if (this.isFinalScene)
                RuntimeServices.SetProperty(this.secondFlashlight.GetComponent("XInputTestCS"), "vibrationOn", false);
        }

        if ((this.vibrationOn && PlayerPrefs.GetInt("Vibration") == 0))
        {
            PlayerPrefs.SetInt("Vibration", 1);
            RuntimeServices.SetProperty(this.flashlight.GetComponent("XInputTestCS"), "vibrationOn", true);
            if (this.isFinalScene)
                RuntimeServices.SetProperty(this.secondFlashlight.GetComponent("XInputTestCS"), "vibrationOn", true);
        }

        // Gives the controller back the motor strengths PauseDelay saved before it silenced them.
        RuntimeServices.SetProperty(this.flashlight.GetComponent("XInputTestCS"), "rightMotor", this.prevRight1);
        RuntimeServices.SetProperty(this.flashlight.GetComponent("XInputTestCS"), "leftMotor", this.prevLeft1);
        if (this.isFinalScene)
        {
            RuntimeServices.SetProperty(this.secondFlashlight.GetComponent("XInputTestCS"), "rightMotor", this.prevRight2);
            RuntimeServices.SetProperty(this.secondFlashlight.GetComponent("XInputTestCS"), "leftMotor", this.prevLeft2);
        }

        // The flashlight animation is re-enabled only if the flashlight has an Animation
        // component.
        if (((Animation)this.flashlight.GetComponent(typeof(Animation))) != null)
            ((Animation)this.flashlight.GetComponent(typeof(Animation))).enabled = true;
        this.backgroundScreen.enabled = false;
        ((SeeMyrtleEXTENDED)Camera.main.GetComponent(typeof(SeeMyrtleEXTENDED))).paused = false;
        // The myrtle object is optional, so its pause flag is cleared only when one is assigned.
        if (this.myrtle != null)
            ((MyrtleEXTENDED)this.myrtle.GetComponent(typeof(MyrtleEXTENDED))).paused = false;
        this.pausedText.enabled = false;
        // Every resume path hides the overlay that PauseDelay showed.
        if ((bool)this.pausedGUI)
            this.pausedGUI.enabled = false;
        // Hides and locks the cursor again for gameplay.
        Cursor.visible = false;
        Screen.lockCursor = true;
        // Marks the game as running again on the exit zone's WinGameEXTENDED, mirroring
        // PauseDelay.
        if (exitZone != null)
            ((WinGameEXTENDED)exitZone.GetComponent(typeof(WinGameEXTENDED))).gameInProgress = true;
        ((CameraShake2)Camera.main.GetComponent(typeof(CameraShake2))).enabled = true;
        // Mouse look comes back on both the camera and the player, the two components PauseDelay
        // disabled.
        RuntimeServices.SetProperty(Camera.main.GetComponent("MouseLook"), "enabled", true);
        RuntimeServices.SetProperty(this.player.GetComponent("MouseLook"), "enabled", true);
        AudioListener.pause = false;
        ((LindaControls1)this.GetComponent(typeof(LindaControls1))).canControl = true;
        // canPause returns only after a second short wait, so a new pause cannot start in the same
        // step that finished the resume.
        yield return new WaitForSeconds(0.01f);
        this.canPause = true;
    }

    public virtual IEnumerator PauseDelay()
    {
        // The wait runs before time is frozen further down, so it still elapses at normal speed.
        yield return new WaitForSeconds(0.01f);
        this.paused = true;
        ((CameraShake2)Camera.main.GetComponent(typeof(CameraShake2))).enabled = false;
        if (this.gameSavedText != null)
            this.gameSavedText.enabled = false;
        this.backgroundScreen.enabled = true;
        // paused was set just above, so this block runs on every pause.
        if (this.paused)
        {
            if (this.cheatObject != null && ((FluidCheat)this.cheatObject.GetComponent(typeof(FluidCheat))) != null)
                ((FluidCheat)this.cheatObject.GetComponent(typeof(FluidCheat))).canUse = false;
            ((SeeMyrtleEXTENDED)this.mainCam.GetComponent(typeof(SeeMyrtleEXTENDED))).paused = true;
            if (exitZone != null)
                ((WinGameEXTENDED)exitZone.GetComponent(typeof(WinGameEXTENDED))).gameInProgress = false;
            if (this.myrtle != null)
                ((MyrtleEXTENDED)this.myrtle.GetComponent(typeof(MyrtleEXTENDED))).paused = true;
            Cursor.visible = true;
            Screen.lockCursor = false;
            RuntimeServices.SetProperty(this.mainCam.GetComponent("MouseLook"), "enabled", false);
            RuntimeServices.SetProperty(this.player.GetComponent("MouseLook"), "enabled", false);
            AudioListener.pause = true;
            ((LindaControls1)this.GetComponent(typeof(LindaControls1))).canControl = false;
            // A time scale of 0 stops scaled time and physics, which is why every resume path sets
            // it back to 1 before Unpause.
            Time.timeScale = 0;
            // Current motor strengths are saved before they are set to 0, so the controller stops
            // vibrating while paused and Unpause can restore them.
            this.prevRight1 = RuntimeServices.UnboxSingle(UnityRuntimeServices.GetProperty(this.flashlight.GetComponent("XInputTestCS"), "rightMotor"));
            this.prevLeft1 = RuntimeServices.UnboxSingle(UnityRuntimeServices.GetProperty(this.flashlight.GetComponent("XInputTestCS"), "leftMotor"));
            if (this.flashlight.GetComponent(typeof(Animation)) != null)
                ((Animation)this.flashlight.GetComponent(typeof(Animation))).enabled = false;
            RuntimeServices.SetProperty(this.flashlight.GetComponent("XInputTestCS"), "rightMotor", 0);
            RuntimeServices.SetProperty(this.flashlight.GetComponent("XInputTestCS"), "leftMotor", 0);
            // The second flashlight is saved and silenced only when isFinalScene is set, matching
            // the restore in Unpause.
            if (this.isFinalScene)
            {
                this.prevRight2 = RuntimeServices.UnboxSingle(UnityRuntimeServices.GetProperty(this.secondFlashlight.GetComponent("XInputTestCS"), "rightMotor"));
                this.prevLeft2 = RuntimeServices.UnboxSingle(UnityRuntimeServices.GetProperty(this.secondFlashlight.GetComponent("XInputTestCS"), "leftMotor"));
                RuntimeServices.SetProperty(this.secondFlashlight.GetComponent("XInputTestCS"), "rightMotor", 0);
                RuntimeServices.SetProperty(this.secondFlashlight.GetComponent("XInputTestCS"), "leftMotor", 0);
            }

            // The overlay shows only when a pausedGUI is assigned.
            if ((bool)this.pausedGUI)
                this.pausedGUI.enabled = true;
        }
    }

    public virtual IEnumerator ScreenDelay()
    {
        // canUncheck becomes true 0.6 seconds of scaled time after this starts.
        yield return new WaitForSeconds(0.6f);
        this.canUncheck = true;
    }

    public virtual IEnumerator Delay2()
    {
        yield return new WaitForSeconds(0.03f);
        // After 0.03 seconds, if the window is no longer fullscreen but the toggle still says it
        // is, the toggle, changedScreen and SettingsHolder are set to windowed so OnGUI does not
        // call SetResolution again. settingsHolder must have been found, as it is used here
        // without a null check.
        if (!Screen.fullScreen && this.fullscreenEnabled)
        {
            this.fullscreenEnabled = false;
            this.changedScreen = false;
            ((SettingsHolder)this.settingsHolder.GetComponent(typeof(SettingsHolder))).isFullscreen = false;
        }
    }

    public virtual IEnumerator Delay3()
    {
        yield return new WaitForSeconds(0.03f);
        // Mirror of Delay2: a fullscreen window with the toggle off sets the toggle, changedScreen
        // and SettingsHolder to fullscreen.
        if ((Screen.fullScreen && this.fullscreenEnabled == false))
        {
            this.fullscreenEnabled = true;
            this.changedScreen = true;
            ((SettingsHolder)this.settingsHolder.GetComponent(typeof(SettingsHolder))).isFullscreen = true;
        }
    }

    public virtual void Main()
    {
    }
}

/*
 * Drives a main menu drawn with immediate-mode GUI, where OnGUI runs every frame and chooses which
 * panel to draw from a set of bool flags (menu, settings, howToPlay, selectMode, areYouSure,
 * credits, loading, dontShowTitle). Buttons flip those flags, so the next frame draws a different
 * panel. Start copies saved PlayerPrefs values into fields; the settings panel edits them live and
 * writes them back only when its Back button is pressed. Update applies the chosen speaker mode,
 * and SpeakerModeDelay resumes the music afterwards. Picking a game mode starts a coroutine that
 * covers the screen, plays a sound and loads a scene, reading save state from a SaveGame component
 * that is looked up by name at run time.
 */
using UnityEngine;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityScript.Lang;
using System.Collections;

[System.Serializable]
public class MenuButtons : MonoBehaviour
{
    /// <summary>
    /// OnGUI picks one of these three skins each frame; areYouSureSkin is assigned last, so it wins
    /// whenever areYouSure is set, even if selectMode is also true.
    /// </summary>
    public GUISkin mainSkin;
    public GUISkin selectSkin;
    public GUISkin areYouSureSkin;
    /// <summary>
    /// True while the settings panel is drawn; the Settings button sets it and that panel's Back
    /// button clears it.
    /// </summary>
    public bool settings;
    public int mouseX;
    public int mouseY;
    public GameObject player;
    public GameObject mainCam;
    /// <summary>
    /// The main button panel is drawn while this is true and settings is false; the How to Play,
    /// select, confirm and credits panels set it false on every frame they are drawn.
    /// </summary>
    public bool menu = true;
    /// <summary>
    /// Game volume in the range 0 to 1; it is copied to AudioListener.volume and stored under "Game
    /// Volume".
    /// </summary>
    public float hSliderValue = 1.0F;
    /// <summary>
    /// Brightness slider value in the range 0.4 to 2, pushed into the "brightness" property of a
    /// ScreenBrightness component and stored under "Brightness".
    /// </summary>
    public float brightnessSlider = 1.0F;
    /// <summary>
    /// Kept as an int but stored as a float preference; the slider limits it to 3..20, and Start
    /// replaces a stored 0 or a missing value with 10.
    /// </summary>
    public int sensitivityValue = 50;
    public float widthValue = 100f;
    /// <summary>
    /// heightValue, heightValue2 and heightValue3 are the y offsets of the volume, sensitivity and
    /// brightness sliders inside the settings area.
    /// </summary>
    public float heightValue = 100f;
    public float widthValue2 = 100f;
    public float heightValue2 = 100f;
    public float widthValue3 = 100f;
    public float heightValue3 = 100f;
    public int widthMultiply;
    public int heightMultiply;
    public GUIStyle titleStyle;
    public GUIStyle titleStyle2;
    public GUIStyle titleStyle3;
    public GUIStyle titleStyle4;
    public GUIStyle titleStyle5;
    public GUIStyle titleStyle6;
    public GUIStyle titleStyle7;
    public GUIStyle titleStyle8;
    public GUIStyle titleStyle9;
    public GUIStyle titleStyle10;
    public bool credits;
    public AudioClip clickSound;
    public int lightBrightness;
    public AudioClip lightLowest;
    public AudioClip lightLower;
    public string sceneToLoad = "scene_1";
    public string lowButton = "Low";
    public string mediumButton = "Medium";
    public string highButton = "High";
    public AudioClip playSound;
    public bool loading;
    public AudioSource menuMusic;
    public GameObject settingsHolder;
    public bool fullscreenEnabled;
    public bool invertY;
    public bool vibrationOn;
    /// <summary>
    /// Records whether the fullscreen state has already been applied, so the settings panel calls
    /// Screen.SetResolution only when the toggle changes, not on every frame.
    /// </summary>
    public bool changedScreen;
    public bool howToPlay;
    private bool changedVibration;
    private bool changedInvertY;
    /// <summary>
    /// displayVolume and displayBrightness are percentages computed from the sliders; the ...2
    /// fields are their rounded values shown in the labels.
    /// </summary>
    public float displayVolume;
    public int displayVolume2;
    public float displayBrightness;
    public int displayBrightness2;
    /// <summary>
    /// True while the game-mode selection panel is shown; it also selects selectSkin.
    /// </summary>
    public bool selectMode;
    public GUIText timedModeInfo;
    public GUIText storyModeInfo;
    public GameObject clearButton;
    public GUIText checkpointText;
    public GUIText scoreText;
    public GUIText noDataText;
    /// <summary>
    /// Saved score rounded to an int, read from SaveGame once each time save data is first shown.
    /// </summary>
    private int score;
    public bool areYouSure;
    public GameObject soundPlayer;
    public GUITexture blackScreen;
    public GUIText loadingText;
    public bool dontShowTitle;
    /// <summary>
    /// Index into selStrings: 0 is mono, 1 stereo, 2 5.1. Update applies it to AudioSettings, and
    /// the settings Back button stores it under "Speaker Mode".
    /// </summary>
    public int selGridInt;
    public string[] selStrings = new string[] {
        "Mono",
        "Stereo",
        "5.1 Surround"
    };
    /// <summary>
    /// Latch showing whether the save-data texts are on screen, so they are switched on or off only
    /// when SaveGame's hasLevel changes.
    /// </summary>
    public bool showingData;
    public int currentSensitivity = 2;
    public GUIText kongLink;
    public GUIText youtubeLink;
    public GUIText tumblrLink;
    public UnityEngine.UI.Text donationLink;
    /// <summary>
    /// Playback position of the menu music, saved before a speaker-mode switch so SpeakerModeDelay
    /// can resume from the same point.
    /// </summary>
    private float musicTime;
    public AudioClip monoSound;
    public AudioClip stereoSound;
    public AudioClip surroundSound;
    public GameObject backButton;
    public Rect windowRect = new Rect();
    /// <summary>
    /// Set while the controls window is in fullscreen layout, so that DoControlsWindow resizes the
    /// window only once after leaving fullscreen.
    /// </summary>
    private bool dropdownAdjustWindow;
    private object currentScene;
    private object theResolution;
    public Resolution[] resolutions;
    public string[] resolutionNames;
    /// <summary>
    /// Indexes both resolutions and resolutionNames, so the two arrays must be the same length and
    /// filled before DoControlsWindow runs.
    /// </summary>
    public int selectedResIndex;
    public int i = -1;

    public virtual void  Awake()
    {
    }

    public virtual void  Start()
    {
        Cursor.visible = true;
        Screen.lockCursor = false;
        // DeleteSavedSession is resolved by name on this object's SaveGame component at run time,
        // so renaming it is not caught at compile time.
        UnityRuntimeServices.Invoke(GetComponent("SaveGame"), "DeleteSavedSession", new object[] {}, typeof(MonoBehaviour));
        // If the game starts fullscreen, the flags are set here. Otherwise the settings panel's
        // first frame would see fullscreenEnabled without changedScreen and call SetResolution
        // again.
        if (Screen.fullScreen == true && !fullscreenEnabled)
        {
            fullscreenEnabled = true;
            changedScreen = true;
            ((SettingsHolder)settingsHolder.GetComponent(typeof(SettingsHolder))).isFullscreen = true;
        }
        // On first run the speaker mode defaults to 1 (stereo) and is saved immediately.
        if (!PlayerPrefs.HasKey("Speaker Mode"))
        {
            selGridInt = 1;
            PlayerPrefs.SetInt("Speaker Mode", 1);
        }
        else
        {
            selGridInt = PlayerPrefs.GetInt("Speaker Mode");
        }
        // A stored 0 is treated like a missing key, since GetFloat also returns 0 for a missing
        // key; for example a saved 0 becomes 10. After this the key always exists, so the next
        // branch always runs.
        if (PlayerPrefs.GetFloat("Look Sensitivity") == 0 || !PlayerPrefs.HasKey("Look Sensitivity"))
        {
            PlayerPrefs.SetFloat("Look Sensitivity", 10);
        }
        if (PlayerPrefs.HasKey("Look Sensitivity") == true)
        {
            sensitivityValue = (int)PlayerPrefs.GetFloat("Look Sensitivity");
        }
        if (!PlayerPrefs.HasKey("Game Volume"))
        {
            PlayerPrefs.SetFloat("Game Volume", 1);
        }
        // Game Volume is guaranteed to exist here, so the listener volume is restored from it at
        // once.
        hSliderValue = PlayerPrefs.GetFloat("Game Volume");
        AudioListener.volume = hSliderValue;
        // A saved brightness is pushed to a ScreenBrightness component on this object; when the
        // key is missing, only the field and the preference are set to 1.
        if (PlayerPrefs.HasKey("Brightness") == true)
        {
            brightnessSlider = PlayerPrefs.GetFloat("Brightness");
            RuntimeServices.SetProperty(GetComponent("ScreenBrightness"), "brightness", brightnessSlider);
        }
        else
        {
            brightnessSlider = 1;
            PlayerPrefs.SetFloat("Brightness", 1);
        }
        // GetInt returns 0 for a missing key, so invertY defaults to false; any stored value other
        // than 0 or 1 leaves the field as it was.
        if (PlayerPrefs.GetInt("Invert Y") == 1)
        {
            invertY = true;
        }
        if (PlayerPrefs.GetInt("Invert Y") == 0)
        {
            invertY = false;
        }
        if (PlayerPrefs.GetInt("Vibration") == 0)
        {
            vibrationOn = false;
        }
        if (PlayerPrefs.GetInt("Vibration") == 1)
        {
            vibrationOn = true;
        }
        // A leftover object with this name is destroyed only when the loaded level is the menu.
        if (GameObject.Find("Linda") != null && Application.loadedLevelName == "menu")
        {
            Destroy(GameObject.Find("Linda"));
        }
    }

    public virtual void  Update()
    {
        // Only the branch whose mode differs from the current speaker mode runs, so each change
        // happens once. The music is paused and its time saved first so it can resume afterwards.
        // The 1, 2 or 3 passed on tells the coroutine which confirmation sound to play.
        if (selGridInt == 0 && AudioSettings.speakerMode != AudioSpeakerMode.Mono)
        {
            musicTime = menuMusic.time;
            menuMusic.Pause();
            AudioSettings.speakerMode = AudioSpeakerMode.Mono;
            StartCoroutine_Auto(SpeakerModeDelay(1));
        }
        if (selGridInt == 1 && AudioSettings.speakerMode != AudioSpeakerMode.Stereo)
        {
            musicTime = menuMusic.time;
            menuMusic.Pause();
            AudioSettings.speakerMode = AudioSpeakerMode.Stereo;
            StartCoroutine_Auto(SpeakerModeDelay(2));
        }
        if (selGridInt == 2 && AudioSettings.speakerMode != AudioSpeakerMode.Mode5point1)
        {
            musicTime = menuMusic.time;
            menuMusic.Pause();
            AudioSettings.speakerMode = AudioSpeakerMode.Mode5point1;
            StartCoroutine_Auto(SpeakerModeDelay(3));
        }
        // The "no data" text belongs to the select panel, so it is hidden whenever that panel is
        // closed.
        if (!selectMode && noDataText.enabled == true)
        {
            noDataText.enabled = false;
        }
    }

    public virtual void  OnGUI()
    {
        // A higher GUI.depth draws behind GUI code that uses a lower depth.
        GUI.depth = 3;
        // The later assignments override the earlier ones, so areYouSure takes precedence over
        // selectMode.
        if (!selectMode && !areYouSure)
        {
            GUI.skin = mainSkin;
        }
        if (selectMode == true)
        {
            GUI.skin = selectSkin;
        }
        if (areYouSure == true)
        {
            GUI.skin = areYouSureSkin;
        }
        // Converting a string to GUIStyle looks up the style with that name in the current skin.
        GUIStyle box = "box";
        GUIStyle box2 = "box2";
        // The title shows only when no sub-panel is open. It switches the link texts back on,
        // because every other panel hides them.
        if (!dontShowTitle && !settings && !credits && !howToPlay && !selectMode && !areYouSure)
        {
            // Centers a 700x600 area; for example, on a 1138x640 screen it starts at x=219, y=20.
            GUILayout.BeginArea(new Rect(Screen.width / 2 - 350, Screen.height / 2 - 300, 700, 600), box);
            GUILayout.BeginVertical();
            GUILayout.FlexibleSpace();
            GUILayout.Space(60);
            GUILayout.Label("Black Rose", titleStyle);
            GUILayout.FlexibleSpace();
            GUILayout.EndVertical();
            GUILayout.EndArea();
            if (!kongLink.enabled)
            {
                kongLink.enabled = true;
            }
            if (!youtubeLink.enabled)
            {
                youtubeLink.enabled = true;
            }
            if (!tumblrLink.enabled)
            {
                tumblrLink.enabled = true;
            }
            if (!donationLink.enabled)
            {
                donationLink.enabled = true;
            }
        }
        if (loading == true)
        {
            GUILayout.BeginArea(new Rect(Screen.width / 2 - 350, Screen.height / 2 - 300, 700, 600), box);
            GUILayout.BeginVertical();
            GUILayout.FlexibleSpace();
            GUILayout.Label("LOADING...");
            GUILayout.FlexibleSpace();
            GUILayout.EndVertical();
            GUILayout.EndArea();
            if (kongLink.enabled == true)
            {
                kongLink.enabled = false;
            }
            if (youtubeLink.enabled == true)
            {
                youtubeLink.enabled = false;
            }
            if (tumblrLink.enabled == true)
            {
                tumblrLink.enabled = false;
            }
            if (donationLink.enabled == true)
            {
                donationLink.enabled = false;
            }
        }
        // Main button panel. Play, Settings and How to Play only set flags and play the click, so
        // the new panel appears on the next frame.
        if (!settings && menu == true)
        {
            GUILayout.BeginArea(new Rect(Screen.width / 2 - 350, Screen.height / 2 - 300, 700, 600), box);
            GUILayout.BeginVertical();
            GUILayout.FlexibleSpace();
            GUILayout.Space(60);
            if (GUILayout.Button("Play"))
            {
                ((AudioSource)GetComponent(typeof(AudioSource))).clip = clickSound;
                ((AudioSource)GetComponent(typeof(AudioSource))).Play();
                selectMode = true;
            }
            if (GUILayout.Button("Settings"))
            {
                ((AudioSource)GetComponent(typeof(AudioSource))).clip = clickSound;
                ((AudioSource)GetComponent(typeof(AudioSource))).Play();
                settings = true;
            }
            if (GUILayout.Button("How to Play"))
            {
                ((AudioSource)GetComponent(typeof(AudioSource))).clip = clickSound;
                ((AudioSource)GetComponent(typeof(AudioSource))).Play();
                howToPlay = true;
            }
            // Credits loads a separate scene directly instead of setting the credits flag.
            if (GUILayout.Button("Credits"))
            {
                menu = false;
                Application.LoadLevel("screen_to_credits");
            }
            if (GUILayout.Button("Exit"))
            {
                Application.Quit();
            }
            GUILayout.Label("\n\n\n\n\n\n\n\n\n\nA Game By Northwind Studio", titleStyle2);
            GUILayout.FlexibleSpace();
            GUILayout.EndVertical();
            GUILayout.EndArea();
        }
        // Settings panel. Values change live while the panel is open and are saved only by its
        // Back button.
        if (settings == true && menu == true)
        {
            GUILayout.BeginArea(new Rect(Screen.width / 2 - 350, Screen.height / 2 - 280, 700, 600), box);
            GUILayout.BeginVertical();
            GUILayout.FlexibleSpace();
            GUILayout.Label("Look Sensitivity: " + sensitivityValue + "\n\n");
            // GUI.HorizontalSlider positions are relative to the enclosing BeginArea, not the
            // screen. The int cast truncates, so the slider moves in whole steps.
            sensitivityValue = (int)GUI.HorizontalSlider(new Rect(158, heightValue2, 380, 30), sensitivityValue, 3, 20);
            // These two checks fire only on a change of the toggle, using changedScreen as the
            // last applied state. Entering fullscreen uses the desktop resolution; leaving it uses
            // a fixed 1138x640 window.
            if (fullscreenEnabled == true && !changedScreen)
            {
                changedScreen = true;
                Screen.SetResolution(Screen.currentResolution.width, Screen.currentResolution.height, true);
                ((SettingsHolder)settingsHolder.GetComponent(typeof(SettingsHolder))).isFullscreen = true;
            }
            if (!fullscreenEnabled && changedScreen == true)
            {
                changedScreen = false;
                Screen.SetResolution(1138, 640, false);
                ((SettingsHolder)settingsHolder.GetComponent(typeof(SettingsHolder))).isFullscreen = false;
            }
            if (invertY == true && !changedInvertY)
            {
                changedInvertY = true;
            }
            if (!invertY && changedInvertY == true)
            {
                changedInvertY = false;
            }
            if (vibrationOn == true && !changedVibration)
            {
                changedVibration = true;
            }
            if (!vibrationOn && changedVibration == true)
            {
                changedVibration = false;
            }
            // Dividing by 1 and multiplying turns slider values into percentages. For example,
            // volume 0.5 shows 50, and brightness 0.4, 1 and 2 show 20, 50 and 100; the clamp
            // bounds match the slider ranges.
            displayVolume = Mathf.Clamp(hSliderValue / 1 * 100, 0, 100);
            displayVolume2 = Mathf.RoundToInt(displayVolume);
            displayBrightness = Mathf.Clamp(brightnessSlider / 1 * 50, 20, 100);
            displayBrightness2 = Mathf.RoundToInt(displayBrightness);
            GUILayout.Label("Game Volume: " + displayVolume2 + "\n\n");
            // Volume is applied every frame while the panel is open and mirrored into
            // SettingsHolder, so other code can read it without PlayerPrefs.
            hSliderValue = GUI.HorizontalSlider(new Rect(158, heightValue, 380, 30), hSliderValue, 0.0F, 1.0F);
            AudioListener.volume = hSliderValue;
            ((SettingsHolder)settingsHolder.GetComponent(typeof(SettingsHolder))).audioVolume = hSliderValue;
            GUILayout.Label("Screen Brightness: " + displayBrightness2 + "\n\n");
            brightnessSlider = GUI.HorizontalSlider(new Rect(158, heightValue3, 380, 30), brightnessSlider, 0.4F, 2F);
            // Here the ScreenBrightness component is taken from Camera.main by name, while Start
            // uses the one on this object.
            RuntimeServices.SetProperty(Camera.main.GetComponent("ScreenBrightness"), "brightness", brightnessSlider);
            // The toggles use fixed pixel rectangles inside the area, so they do not move with the
            // layout labels.
            fullscreenEnabled = GUI.Toggle(new Rect(243, 348, 98, 16), fullscreenEnabled, "Fullscreen");
            invertY = GUI.Toggle(new Rect(355, 348, 109, 16), invertY, "Invert Y-Axis");
            vibrationOn = GUI.Toggle(new Rect(291, 390, 122, 16), vibrationOn, "Vibration (360)");
            GUILayout.Label("Speaker Mode", titleStyle8);
            // Three columns, one per entry in selStrings; a new pick is applied by Update on the
            // next frame, not here.
            selGridInt = GUI.SelectionGrid(new Rect(177, 480, 360, 30), selGridInt, selStrings, 3, titleStyle9);
            GUILayout.Label("\n\n\n\n\n");
            // Back writes every setting. The int keys are rewritten only when the stored value
            // differs from the field.
            if (GUILayout.Button("Back"))
            {
                ((AudioSource)GetComponent(typeof(AudioSource))).clip = clickSound;
                ((AudioSource)GetComponent(typeof(AudioSource))).Play();
                settings = false;
                PlayerPrefs.SetFloat("Look Sensitivity", sensitivityValue);
                PlayerPrefs.SetFloat("Game Volume", hSliderValue);
                PlayerPrefs.SetFloat("Brightness", brightnessSlider);
                if (!invertY && PlayerPrefs.GetInt("Invert Y") == 1)
                {
                    PlayerPrefs.SetInt("Invert Y", 0);
                }
                if (invertY == true && PlayerPrefs.GetInt("Invert Y") == 0)
                {
                    PlayerPrefs.SetInt("Invert Y", 1);
                }
                if (!vibrationOn && PlayerPrefs.GetInt("Vibration") == 1)
                {
                    PlayerPrefs.SetInt("Vibration", 0);
                }
                if (vibrationOn == true && PlayerPrefs.GetInt("Vibration") == 0)
                {
                    PlayerPrefs.SetInt("Vibration", 1);
                }
                if (selGridInt == 0 && PlayerPrefs.GetInt("Speaker Mode") != 0)
                {
                    PlayerPrefs.SetInt("Speaker Mode", 0);
                }
                if (selGridInt == 1 && PlayerPrefs.GetInt("Speaker Mode") != 1)
                {
                    PlayerPrefs.SetInt("Speaker Mode", 1);
                }
                if (selGridInt == 2 && PlayerPrefs.GetInt("Speaker Mode") != 2)
                {
                    PlayerPrefs.SetInt("Speaker Mode", 2);
                }
            }
            GUILayout.FlexibleSpace();
            GUILayout.EndVertical();
            GUILayout.EndArea();
            // Every panel except the title hides the link texts each frame it is drawn, since the
            // title is the only panel that shows them.
            if (kongLink.enabled == true)
            {
                kongLink.enabled = false;
            }
            if (youtubeLink.enabled == true)
            {
                youtubeLink.enabled = false;
            }
            if (tumblrLink.enabled == true)
            {
                tumblrLink.enabled = false;
            }
            if (donationLink.enabled == true)
            {
                donationLink.enabled = false;
            }
        }
        // How to Play keeps menu false while open; its Back button clears the flag and brings the
        // main panel back.
        if (howToPlay == true)
        {
            menu = false;
            GUILayout.BeginArea(new Rect(Screen.width / 2 - 350, Screen.height / 2 - 300, 700, 600), box);
            GUILayout.BeginVertical();
            GUILayout.FlexibleSpace();
            GUILayout.Label("HOW TO PLAY", titleStyle3);
            GUILayout.Label("Your score will be based on 'Close Calls'.\nClose Calls are achieved by getting close to the enemy without letting them catch you.\nWhen your score starts increasing, the enemy is dangerously close. Try to get as many Close Calls\nas possible to bring up your score, but be aware that you should not let your Close Calls\nwith the first enemy last for too long. This enemy is particularly volatile, and\nwill quickly catch you if you are close for too long.", titleStyle4);
            GUILayout.Label("\n\nKEYBOARD AND MOUSE:\n\nUse the ARROW KEYS or W A S D to move, hold SHIFT to run, and move\nthe mouse to look around. LEFT-CLICK to interact/open doors, and press TAB to pause.\nPress and hold SPACE to ram doors that are jammed.\n\nXBOX 360 CONTROLLER:\n\nUse the LEFT JOYSTICK to move, hold LT to run, and use the RIGHT JOYSTICK to look around.\nPress A to interact/confirm/open doors, and press START to pause. Press and hold RT to ram\ndoors that are jammed, and use X and B for yes-or-no prompts.", titleStyle4);
            if (GUILayout.Button("Back"))
            {
                ((AudioSource)GetComponent(typeof(AudioSource))).clip = clickSound;
                ((AudioSource)GetComponent(typeof(AudioSource))).Play();
                howToPlay = false;
                menu = true;
            }
            GUILayout.FlexibleSpace();
            GUILayout.EndVertical();
            GUILayout.EndArea();
            if (kongLink.enabled == true)
            {
                kongLink.enabled = false;
            }
            if (youtubeLink.enabled == true)
            {
                youtubeLink.enabled = false;
            }
            if (tumblrLink.enabled == true)
            {
                tumblrLink.enabled = false;
            }
            if (donationLink.enabled == true)
            {
                donationLink.enabled = false;
            }
        }
        // Selection panel for timed or story mode. It also shows save-data texts, which are kept
        // in sync with SaveGame's hasLevel.
        if (selectMode == true)
        {
            menu = false;
            if (!backButton.active)
            {
                backButton.SetActive(true);
            }
            GUILayout.BeginArea(new Rect(Screen.width / 2 - 225, Screen.height / 2 - 300, 450, 600), box);
            GUILayout.BeginHorizontal();
            GUILayout.FlexibleSpace();
            GUILayout.Label("SELECT GAME MODE", titleStyle7);
            // Timed mode mutes the menu music, hides the clear-save button when a save exists, and
            // hands off to StartDelay1.
            if (GUILayout.Button("Timed Mode"))
            {
                menuMusic.mute = true;
                ((AudioSource)GetComponent(typeof(AudioSource))).volume = 1;
                menu = false;
                if (RuntimeServices.EqualityOperator(UnityRuntimeServices.GetProperty(GetComponent("SaveGame"), "hasLevel"), true))
                {
                    clearButton.SetActive(false);
                }
                StartCoroutine_Auto(StartDelay1());
            }
            // GetLastRect holds the real button rectangle only during Repaint, so the hover test
            // runs only then. It switches the info text to the hovered button only once.
            if (Event.current.type == EventType.Repaint)
            {
                if (GUILayoutUtility.GetLastRect().Contains(Event.current.mousePosition) && !timedModeInfo.enabled)
                {
                    storyModeInfo.enabled = false;
                    timedModeInfo.enabled = true;
                }
            }
            // With a save, StartDelay2(2) continues the saved level; without one, StartDelay2(1)
            // starts a new story.
            if (GUILayout.Button("Story Mode"))
            {
                menuMusic.mute = true;
                ((AudioSource)GetComponent(typeof(AudioSource))).volume = 1;
                menu = false;
                if (RuntimeServices.EqualityOperator(UnityRuntimeServices.GetProperty(GetComponent("SaveGame"), "hasLevel"), true))
                {
                    clearButton.SetActive(false);
                    StartCoroutine_Auto(StartDelay2(2));
                }
                else
                {
                    StartCoroutine_Auto(StartDelay2(1));
                }
            }
            if (Event.current.type == EventType.Repaint)
            {
                if (GUILayoutUtility.GetLastRect().Contains(Event.current.mousePosition) && !storyModeInfo.enabled)
                {
                    timedModeInfo.enabled = false;
                    storyModeInfo.enabled = true;
                }
            }
            // These two checks only act when hasLevel and showingData disagree, so the texts and
            // clear button are toggled once per change. The score is read at that moment.
            if (RuntimeServices.EqualityOperator(UnityRuntimeServices.GetProperty(GetComponent("SaveGame"), "hasLevel"), true) && !showingData)
            {
                showingData = true;
                clearButton.SetActive(true);
                score = Mathf.RoundToInt(RuntimeServices.UnboxSingle(UnityRuntimeServices.GetProperty(GetComponent("SaveGame"), "scoreToApply")));
                checkpointText.enabled = true;
                scoreText.enabled = true;
            }
            if (RuntimeServices.EqualityOperator(UnityRuntimeServices.GetProperty(GetComponent("SaveGame"), "hasLevel"), false) && showingData == true)
            {
                showingData = false;
                clearButton.SetActive(false);
                checkpointText.enabled = false;
                scoreText.enabled = false;
            }
            if (showingData == true)
            {
                if (noDataText.enabled == true)
                {
                    noDataText.enabled = false;
                }
                // Maps the saved level name to a checkpoint label; any other name leaves the
                // previous text unchanged.
                if (RuntimeServices.EqualityOperator(UnityRuntimeServices.GetProperty(GetComponent("SaveGame"), "levelToLoad"), "scene_2_extended"))
                {
                    checkpointText.text = "Checkpoint: 1";
                    scoreText.text = ("Score: " + score);
                }
                if (RuntimeServices.EqualityOperator(UnityRuntimeServices.GetProperty(GetComponent("SaveGame"), "levelToLoad"), "scene_3_extended"))
                {
                    checkpointText.text = "Checkpoint: 2";
                    scoreText.text = ("Score: " + score);
                }
                if (RuntimeServices.EqualityOperator(UnityRuntimeServices.GetProperty(GetComponent("SaveGame"), "levelToLoad"), "scene_4_extended"))
                {
                    checkpointText.text = "Checkpoint: 3 (Final)";
                    scoreText.text = ("Score: " + score);
                }
            }
            else
            {
                // Shown whenever showingData is false, along with the separate no-data text
                // object.
                GUILayout.Label("No Save Data", titleStyle6);
                if (!noDataText.enabled)
                {
                    noDataText.enabled = true;
                }
            }
            GUILayout.FlexibleSpace();
            GUILayout.EndHorizontal();
            GUILayout.EndArea();
            if (kongLink.enabled == true)
            {
                kongLink.enabled = false;
            }
            if (youtubeLink.enabled == true)
            {
                youtubeLink.enabled = false;
            }
            if (tumblrLink.enabled == true)
            {
                tumblrLink.enabled = false;
            }
            if (donationLink.enabled == true)
            {
                donationLink.enabled = false;
            }
        }
        // Confirmation panel for clearing save data. Both answers return to the selection panel,
        // where the hasLevel check then hides or keeps the save texts.
        if (areYouSure == true)
        {
            menu = false;
            GUILayout.BeginArea(new Rect(Screen.width / 2 - 300, Screen.height / 2 - 300, 600, 600), box);
            GUILayout.BeginHorizontal();
            GUILayout.FlexibleSpace();
            // Hides the clear button and both info texts once when the panel opens.
            if (clearButton.active == true)
            {
                clearButton.SetActive(false);
                timedModeInfo.enabled = false;
                storyModeInfo.enabled = false;
            }
            GUILayout.Label("Clear Save Data?", titleStyle7);
            if (GUILayout.Button("Yes"))
            {
                // ClearData is called on Camera.main's SaveGame, while the rest of this class
                // reads the SaveGame on its own object.
                UnityRuntimeServices.Invoke(Camera.main.GetComponent("SaveGame"), "ClearData", new object[] {}, typeof(MonoBehaviour));
                areYouSure = false;
                selectMode = true;
            }
            if (GUILayout.Button("No"))
            {
                areYouSure = false;
                selectMode = true;
            }
            GUILayout.FlexibleSpace();
            GUILayout.EndHorizontal();
            GUILayout.EndArea();
        }
        // Credits panel; its Back button clears the flag and restores the main menu.
        if (credits == true)
        {
            menu = false;
            GUILayout.BeginArea(new Rect(Screen.width / 2 - 200, Screen.height / 2 - 300, 400, 600), box);
            GUILayout.BeginVertical();
            GUILayout.FlexibleSpace();
            GUILayout.Label("\n\n\n\n(Interface Sounds)\nUI Sound Artist (www.assets.example) \n\n\n(Sounds from Freesound.org) \nsoundfan1 \nNightOwl \nEchoMaker \nhushhush \ntapewarp \nQuietStep \nLowHum \nCreakyFloor \n12shade \nmistbell \nZoom H4 \nFastReel \nvoxel_r \n \nGhostly Whispering Copyright 2013\nJordan Example,CC-BY3 license.", titleStyle2);
            if (GUILayout.Button("Back"))
            {
                ((AudioSource)GetComponent(typeof(AudioSource))).clip = clickSound;
                ((AudioSource)GetComponent(typeof(AudioSource))).Play();
                credits = false;
                menu = true;
            }
            GUILayout.FlexibleSpace();
            GUILayout.EndVertical();
            GUILayout.EndArea();
            if (kongLink.enabled == true)
            {
                kongLink.enabled = false;
            }
            if (youtubeLink.enabled == true)
            {
                youtubeLink.enabled = false;
            }
            if (tumblrLink.enabled == true)
            {
                tumblrLink.enabled = false;
            }
            if (donationLink.enabled == true)
            {
                donationLink.enabled = false;
            }
        }
    }

    /// <summary>
    /// Closes the selection panel and title and shows the black screen and loading text. The two
    /// short waits put the overlay and load sound ahead of loading the timed-mode scene.
    /// </summary>
    public virtual IEnumerator StartDelay1()
    {
        selectMode = false;
        dontShowTitle = true;
        backButton.SetActive(false);
        blackScreen.enabled = true;
        loadingText.enabled = true;
        yield return new WaitForSeconds(0.01f);
        ((PlayLoadSound)soundPlayer.GetComponent(typeof(PlayLoadSound))).PlaySound(1);
        yield return new WaitForSeconds(0.02f);
        Application.LoadLevel("scene_1");
    }

    /// <summary>
    /// theInt picks the path: 1 plays load sound 2 and loads the first story scene; 2 loads the
    /// level named by SaveGame's levelToLoad without a sound. Any other value shows the black
    /// screen but loads nothing.
    /// </summary>
    public virtual IEnumerator StartDelay2(int theInt)
    {
        selectMode = false;
        dontShowTitle = true;
        backButton.SetActive(false);
        blackScreen.enabled = true;
        loadingText.enabled = true;
        yield return new WaitForSeconds(0.01f);
        if (theInt == 1)
        {
            ((PlayLoadSound)soundPlayer.GetComponent(typeof(PlayLoadSound))).PlaySound(2);
            yield return new WaitForSeconds(0.02f);
            Application.LoadLevel("scene_1_extended");
        }
        if (theInt == 2)
        {
            yield return new WaitForSeconds(0.02f);
            // LoadLevel is called late-bound because levelToLoad is read from SaveGame as an
            // untyped value.
            UnityRuntimeServices.Invoke(typeof(Application), "LoadLevel", new object[] {UnityRuntimeServices.GetProperty(GetComponent("SaveGame"), "levelToLoad")}, typeof(MonoBehaviour));
        }
    }

    /// <summary>
    /// Waits about a quarter second after the speaker-mode switch, then restarts the music at the
    /// saved time. The confirmation sound (1 mono, 2 stereo, 3 surround) plays only while settings
    /// is open, so a switch made at start-up is silent.
    /// </summary>
    public virtual IEnumerator SpeakerModeDelay(int modeInt)
    {
        yield return new WaitForSeconds(0.24f);
        menuMusic.time = musicTime;
        menuMusic.Play();
        if (settings == true)
        {
            if (modeInt == 1)
            {
                ((AudioSource)GetComponent(typeof(AudioSource))).PlayOneShot(monoSound, 0.87F);
            }
            if (modeInt == 2)
            {
                ((AudioSource)GetComponent(typeof(AudioSource))).PlayOneShot(stereoSound, 0.87F);
            }
            if (modeInt == 3)
            {
                ((AudioSource)GetComponent(typeof(AudioSource))).PlayOneShot(surroundSound, 0.9F);
            }
        }
    }

    /// <summary>
    /// After 0.03 s, clears the fullscreen flags if the screen is no longer fullscreen, keeping the
    /// toggle and SettingsHolder in line with the real state.
    /// </summary>
    public virtual IEnumerator Delay2()
    {
        yield return new WaitForSeconds(0.03f);
        if (Screen.fullScreen == false && fullscreenEnabled == true)
        {
            fullscreenEnabled = false;
            changedScreen = false;
            ((SettingsHolder)settingsHolder.GetComponent(typeof(SettingsHolder))).isFullscreen = false;
        }
    }

    /// <summary>
    /// The reverse of Delay2: after 0.03 s, sets the flags if the screen has become fullscreen
    /// while they said windowed.
    /// </summary>
    public virtual IEnumerator Delay3()
    {
        yield return new WaitForSeconds(0.03f);
        if (Screen.fullScreen == true && !fullscreenEnabled)
        {
            fullscreenEnabled = true;
            changedScreen = true;
            ((SettingsHolder)settingsHolder.GetComponent(typeof(SettingsHolder))).isFullscreen = true;
        }
    }

    /// <summary>
    /// Window function for GUI.Window. In windowed mode it shrinks the window to 60x200 once after
    /// leaving fullscreen. In fullscreen it shows a resolution toolbar and applies the pick.
    /// </summary>
    public virtual void  DoControlsWindow(int windowID)
    {
        if (!fullscreenEnabled)
        {
            if (dropdownAdjustWindow)
            {
                windowRect = new Rect(windowRect.xMin, windowRect.yMin, 60, 200);
                dropdownAdjustWindow = false;
            }
        }
        else
        {
            dropdownAdjustWindow = true;
            GUILayout.Label("Resolution");
            selectedResIndex = GUILayout.Toolbar(selectedResIndex, resolutionNames);
            // GUI.changed reports a change to any control in this window during the event. Only
            // the width is compared, so picking a size with the current width but a different
            // height is not applied.
            if (GUI.changed && resolutions[selectedResIndex].width != Screen.width)
            {
                Screen.SetResolution(resolutions[selectedResIndex].width, resolutions[selectedResIndex].height, true);
            }
        }
    }

    public virtual void  Main()
    {
    }
}

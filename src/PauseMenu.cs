/*
 * Runs the in-game pause screen. Tab or the controller Start button pauses after a short coroutine
 * delay, which freezes time, audio, looking, movement and several scene scripts, and a second
 * press or the Continue button undoes all of it through Unpause. While paused, OnGUI draws the
 * main, settings, how-to-play or quit panel according to the settings, howToPlay and areYouSure
 * flags. The settings panel applies volume and brightness at once but writes its values to
 * PlayerPrefs only in Unpause, and Start reads the same keys back into the camera and player
 * components.
 */
using UnityEngine;

[System.Serializable]
public class PauseMenu : MonoBehaviour
{
	/// <summary>
	/// Set only by the coroutines PauseDelay and Unpause, after their delay, not at the moment the
	/// key is pressed.
	/// </summary>
	public bool paused;
	public GUITexture pausedGUI;
	public string gameName = "Your Game";
	public bool beingChased;
	public bool areYouSure;
	public bool settings;
	public GameObject player;
	public GUISkin mainSkin;
	public bool canPause = true;
	public GameObject myrtle;
	public GameObject exitZone;
	public AudioClip clickSound;
	public GameObject kongObj;
	/// <summary>
	/// fullscreenEnabled is the value of the settings toggle, and changedScreen is the fullscreen
	/// state last applied, so OnGUI can tell when the toggle has changed.
	/// </summary>
	public bool fullscreenEnabled;
	public bool changedScreen;
	public bool howToPlay;
	public GUIStyle titleStyle3;
	public GUIStyle titleStyle4;
	public GUITexture backgroundScreen;
	public Cloth[] cloths;
	public GUIText pausedText;
	public float displayVolume;
	public int displayVolume2;
	public float displayBrightness;
	public int displayBrightness2;
	public string lowButton = "Low";
	public string mediumButton = "Medium";
	public string highButton = "High";
	/// <summary>
	/// Game volume from 0 to 1, given straight to AudioListener.volume.
	/// </summary>
	public float hSliderValue = 1.0F;
	/// <summary>
	/// Brightness multiplier; the settings slider limits it to the range 0.4 to 2.
	/// </summary>
	public float brightnessSlider = 1.0F;
	/// <summary>
	/// X position of the volume and brightness sliders.
	/// </summary>
	public float widthValue = 100.0F;
	public float heightValue = 100.0F;
	public GameObject mainCam;
	public GameObject cheatObject;
	public GameObject settingsHolder;
	public bool invertY;
	/// <summary>
	/// Look sensitivity; the settings slider keeps it between 3 and 20.
	/// </summary>
	public int sensitivityValue = 10;
	public bool vibrationOn;
	public bool changedVibration;
	public GameObject flashlight;
	/// <summary>
	/// Set by the Yes button so the quit dialog is not drawn again while the menu scene loads.
	/// </summary>
	public bool hasExited;
	public System.Collections.Generic.List<Transform> myList = new System.Collections.Generic.List<Transform>();

	private bool changedInvertY;
	/// <summary>
	/// Controller motor values saved by PauseDelay and given back by Unpause.
	/// </summary>
	private float prevRight1;
	private float prevLeft1;

	public void Start()
	{
		// Play starts with the cursor hidden and locked, as it is after every resume.
		Cursor.visible = false;
		Screen.lockCursor = true;
		settingsHolder = GameObject.Find("Settings Holder");
		// If the game is already fullscreen, the toggle and changedScreen are set to match, so
		// OnGUI does not apply fullscreen a second time.
		if (Screen.fullScreen == true && !fullscreenEnabled)
		{
			fullscreenEnabled = true;
			changedScreen = true;
			// The holder from the menu removes itself once it has handed off its settings.
			if (settingsHolder != null)
				((SettingsHolder)settingsHolder.GetComponent(typeof(SettingsHolder))).isFullscreen = true;
		}
		// The stored float is truncated, so 7.6 becomes 7.
		if (PlayerPrefs.HasKey("Look Sensitivity") == true)
		{
			sensitivityValue = (int)PlayerPrefs.GetFloat("Look Sensitivity");
		}
		// A stored 0 or a missing key gives the default 10, which is also saved so that Unpause
		// later finds the key.
		if (PlayerPrefs.GetFloat("Look Sensitivity") == 0 || !PlayerPrefs.HasKey("Look Sensitivity"))
		{
			PlayerPrefs.SetFloat("Look Sensitivity", 10);
			sensitivityValue = 10;
		}
		((MouseLook)Camera.main.GetComponent(typeof(MouseLook))).sensitivityX = sensitivityValue;
		((MouseLook)Camera.main.GetComponent(typeof(MouseLook))).sensitivityY = sensitivityValue;
		((MouseLook)player.GetComponent(typeof(MouseLook))).sensitivityX = sensitivityValue;
		((MouseLook)player.GetComponent(typeof(MouseLook))).sensitivityY = sensitivityValue;
		// With no saved volume, the game plays at full volume.
		if (PlayerPrefs.HasKey("Game Volume") == true)
		{
			hSliderValue = PlayerPrefs.GetFloat("Game Volume");
		}
		else
		{
			hSliderValue = 1;
		}
		// ScreenBrightness is fetched by its string name and its property is set dynamically by
		// name.
		if (PlayerPrefs.HasKey("Brightness") == true)
		{
			brightnessSlider = PlayerPrefs.GetFloat("Brightness");
			Boo.Lang.Runtime.RuntimeServices.SetProperty(Camera.main.GetComponent("ScreenBrightness"), "brightness", brightnessSlider);
		}
		else
		{
			brightnessSlider = 1;
			PlayerPrefs.SetFloat("Brightness", 1);
		}
		AudioListener.volume = hSliderValue;
		// GetInt returns 0 for a missing key, so a fresh install is not inverted; the same holds
		// for vibration below.
		if (PlayerPrefs.GetInt("Invert Y") == 1)
		{
			invertY = true;
			Boo.Lang.Runtime.RuntimeServices.SetProperty(Camera.main.GetComponent("MouseLook"), "invertY", true);
		}
		if (PlayerPrefs.GetInt("Invert Y") == 0)
		{
			invertY = false;
			Boo.Lang.Runtime.RuntimeServices.SetProperty(Camera.main.GetComponent("MouseLook"), "invertY", false);
		}
		if (PlayerPrefs.GetInt("Vibration") == 0)
		{
			vibrationOn = false;
			Boo.Lang.Runtime.RuntimeServices.SetProperty(flashlight.GetComponent("XInputTestCS"), "vibrationOn", false);
		}
		if (PlayerPrefs.GetInt("Vibration") == 1)
		{
			vibrationOn = true;
			Boo.Lang.Runtime.RuntimeServices.SetProperty(flashlight.GetComponent("XInputTestCS"), "vibrationOn", true);
		}
	}

	public void Update()
	{
		// Each frame, canUse copies canPause while the game is not paused.
		if (cheatObject != null && (FluidCheat)cheatObject.GetComponent(typeof(FluidCheat)) != null)
		{
			if (!paused && !canPause && ((FluidCheat)cheatObject.GetComponent(typeof(FluidCheat))).canUse == true)
			{
				var fluidCheat = (FluidCheat)cheatObject.GetComponent(typeof(FluidCheat));
				fluidCheat.canUse = false;
			}
			if (!paused && canPause == true && !((FluidCheat)cheatObject.GetComponent(typeof(FluidCheat))).canUse)
			{
				var fluidCheat = (FluidCheat)cheatObject.GetComponent(typeof(FluidCheat));
				fluidCheat.canUse = true;
			}
		}
		if (paused == true)
		{
			// The else-if chain means one press closes only the open panel, and only with no panel
			// open does it resume.
			if (Input.GetKeyDown(KeyCode.Tab) && areYouSure == true || Input.GetButtonDown("360_Start") && areYouSure == true)
			{
				areYouSure = false;
			}
			else if (Input.GetKeyDown(KeyCode.Tab) && settings == true || Input.GetButtonDown("360_Start") && settings == true)
			{
				settings = false;
			}
			else if (Input.GetKeyDown(KeyCode.Tab) && howToPlay == true || Input.GetButtonDown("360_Start") && howToPlay == true)
			{
				howToPlay = false;
			}
			else if (Input.GetKeyDown(KeyCode.Tab) && !howToPlay && !settings && !areYouSure && paused == true || Input.GetButtonDown("360_Start") && !howToPlay && !settings && !areYouSure && paused == true)
			{
				// The time scale is restored first because WaitForSeconds counts scaled time and
				// would never finish at a time scale of 0.
				Time.timeScale = 1.0F;
				StartCoroutine(Unpause());
			}
		}
		// This check runs after the resume branch in the same frame, but paused stays true until
		// Unpause's delay ends, so the press that resumes cannot also pause again.
		if (Input.GetKeyDown(KeyCode.Tab) && !areYouSure && canPause == true && !paused || Input.GetButtonDown("360_Start") && !areYouSure && canPause == true && !paused)
		{
			StartCoroutine(PauseDelay());
		}
	}

	public void OnGUI()
	{
		GUI.skin = mainSkin;
		GUIStyle boxStyle = "box";
		// These flags only follow invertY and vibrationOn; the preferences themselves are written
		// in Unpause.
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
		if (!paused)
		{
			// While not paused, only an empty label is drawn in a strip at the top.
			GUILayout.BeginArea(new Rect(200, 10, 400, 20));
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
			if (!areYouSure && !settings && !howToPlay)
			{
				// A 700 by 600 box centred on the screen; the other panels use the same rectangle.
				GUILayout.BeginArea(new Rect(Screen.width / 2 - 350, Screen.height / 2 - 300, 700, 600), boxStyle);
				GUILayout.BeginVertical();
				GUILayout.FlexibleSpace();
				GUILayout.Space(60);
				// The paused text is shown on the main panel, and the other panels hide it.
				if (!pausedText.enabled)
				{
					pausedText.enabled = true;
				}
				if (GUILayout.Button("Continue"))
				{
					Time.timeScale = 1.0F;
					StartCoroutine(Unpause());
					if (pausedGUI)
					{
						pausedGUI.enabled = false;
					}
					if ((FluidCheat)cheatObject.GetComponent(typeof(FluidCheat)) != null)
					{
						var fluidCheat = (FluidCheat)cheatObject.GetComponent(typeof(FluidCheat));
						fluidCheat.canUse = true;
					}
				}
				if (GUILayout.Button("Settings"))
				{
					settings = true;
				}
				if (GUILayout.Button("How to Play"))
				{
					howToPlay = true;
				}
				if (GUILayout.Button("Quit"))
				{
					areYouSure = true;
				}
				GUILayout.FlexibleSpace();
				GUILayout.EndVertical();
				GUILayout.EndArea();
			}
			if (settings == true)
			{
				GUILayout.BeginArea(new Rect(Screen.width / 2 - 350, Screen.height / 2 - 300, 700, 600), boxStyle);
				GUILayout.BeginVertical();
				GUILayout.FlexibleSpace();
				if (pausedText.enabled == true)
				{
					pausedText.enabled = false;
				}
				// Resolution changes happen only when the toggle differs from changedScreen, not
				// on every GUI pass.
				if (fullscreenEnabled == true && !changedScreen)
				{
					changedScreen = true;
					Screen.SetResolution(Screen.currentResolution.width, Screen.currentResolution.height, true);
					// The holder from the menu removes itself once it has handed off its settings.
					if (settingsHolder != null)
						((SettingsHolder)settingsHolder.GetComponent(typeof(SettingsHolder))).isFullscreen = true;
				}
				if (!fullscreenEnabled && changedScreen == true)
				{
					changedScreen = false;
					// Turning fullscreen off always gives a fixed 1138 by 640 window.
					Screen.SetResolution(1138, 640, false);
					// The holder from the menu removes itself once it has handed off its settings.
					if (settingsHolder != null)
						((SettingsHolder)settingsHolder.GetComponent(typeof(SettingsHolder))).isFullscreen = false;
				}
				// The blank lines at the end leave room for the slider, which is drawn at a fixed
				// rectangle instead of through the layout.
				GUILayout.Label("Look Sensitivity: " + sensitivityValue + "\n\n");
				// The cast truncates the value, so a slider position of 12.8 gives a sensitivity
				// of 12.
				sensitivityValue = (int)GUI.HorizontalSlider(new Rect(158, 122, 380, 30), sensitivityValue, 3, 20);
				// For a slider value of 0.35 this gives 35, so the label shows 35.
				displayVolume = Mathf.Clamp(hSliderValue / 1 * 100, 0, 100);
				displayVolume2 = Mathf.RoundToInt(displayVolume);
				// The factor 50 maps the range 0.4 to 2 onto 20 to 100; for example, 1.0 shows as
				// 50.
				displayBrightness = Mathf.Clamp(brightnessSlider / 1 * 50, 20, 100);
				displayBrightness2 = Mathf.RoundToInt(displayBrightness);
				GUILayout.Label("Game Volume: " + displayVolume2 + "\n\n");
				hSliderValue = GUI.HorizontalSlider(new Rect(widthValue, 226, 380, 30), hSliderValue, 0, 1);
				// Volume changes are heard at once, while the game is still paused.
				AudioListener.volume = hSliderValue;
				GUILayout.Label("Screen Brightness: " + displayBrightness2);
				brightnessSlider = GUI.HorizontalSlider(new Rect(widthValue, 332, 380, 30), brightnessSlider, 0.4F, 2);
				// Brightness is pushed to the camera on every GUI pass while this panel is open.
				Boo.Lang.Runtime.RuntimeServices.SetProperty(Camera.main.GetComponent("ScreenBrightness"), "brightness", brightnessSlider);
				// The invert and vibration toggles only change fields here; Unpause applies them
				// and saves them.
				fullscreenEnabled = GUI.Toggle(new Rect(243, 410, 98, 16), fullscreenEnabled, "Fullscreen");
				invertY = GUI.Toggle(new Rect(355, 410, 109, 16), invertY, "Invert Y-Axis");
				vibrationOn = GUI.Toggle(new Rect(291, 442, 122, 16), vibrationOn, "Vibration (360)");
				GUILayout.Label("\n\n\n\n\n");
				if (GUILayout.Button("Back"))
				{
					settings = false;
				}
				GUILayout.FlexibleSpace();
				GUILayout.EndVertical();
				GUILayout.EndArea();
			}
			if (howToPlay == true)
			{
				GUILayout.BeginArea(new Rect(Screen.width / 2 - 350, Screen.height / 2 - 300, 700, 600), boxStyle);
				GUILayout.BeginVertical();
				GUILayout.FlexibleSpace();
				if (pausedText.enabled == true)
				{
					pausedText.enabled = false;
				}
				GUILayout.Label("HOW TO PLAY", titleStyle3);
				GUILayout.Label("Your score will be based on 'Close Calls'.\nClose Calls are achieved by getting close to the enemy without letting them catch you.\nWhen your score starts increasing, the enemy is dangerously close. Try to get as many Close Calls\nas possible to bring up your score, but be aware that you should not let your Close Calls\nwith the first enemy last for too long. This enemy is particularly volatile, and\nwill quickly catch you if you are close for too long.", titleStyle4);
				GUILayout.Label(
					"\n\nKEYBOARD AND MOUSE:\n\n" +
					"Use the ARROW KEYS or W A S D to move, hold SHIFT to run, and move\n" +
					"the mouse to look around. LEFT-CLICK to interact/open doors, and press TAB to pause.\n" +
					"Press and hold SPACE to ram doors that are jammed.\n\n" +
					"XBOX 360 CONTROLLER:\n\n" +
					"Use the LEFT JOYSTICK to move, hold LT to run, and use the RIGHT JOYSTICK to look around.\n" +
					"Press A to interact/confirm/open doors, and press START to pause. Press and hold RT to ram\n" +
					"doors that are jammed, and use X and B for yes-or-no prompts.",
					titleStyle4);
				if (GUILayout.Button("Back"))
				{
					howToPlay = false;
				}
				GUILayout.FlexibleSpace();
				GUILayout.EndVertical();
				GUILayout.EndArea();
			}
			if (areYouSure == true)
			{
				if (pausedText.enabled == true)
				{
					pausedText.enabled = false;
				}
				// After Yes, hasExited stops the dialog from drawing while the scene changes.
				if (!hasExited)
				{
					GUILayout.BeginArea(new Rect(Screen.width / 2 - 350, Screen.height / 2 - 300, 700, 600), boxStyle);
					GUILayout.BeginVertical();
					GUILayout.FlexibleSpace();
					GUILayout.Label("Are you sure you want to quit?");
					if (GUILayout.Button("Yes"))
					{
						// The timers on the player's LindaControls1 are set to zero before the
						// menu scene loads.
						hasExited = true;
						UnityEngine.Object.Destroy(kongObj);
						((LindaControls1)player.GetComponent(typeof(LindaControls1))).gameTimer = 0;
						((LindaControls1)player.GetComponent(typeof(LindaControls1))).minutes = 0;
						((LindaControls1)player.GetComponent(typeof(LindaControls1))).hours = 0;
						ExitDelay();
					}
					if (GUILayout.Button("No"))
					{
						areYouSure = false;
					}
					GUILayout.FlexibleSpace();
					GUILayout.EndVertical();
					GUILayout.EndArea();
				}
			}
		}
	}

	public void ExitDelay()
	{
		// Time scale and audio pause are global and remain after a scene load, so both are reset
		// here; otherwise the menu would start frozen and silent.
		AudioListener.pause = false;
		Time.timeScale = 1;
		Application.LoadLevel("menu");
	}

	public System.Collections.IEnumerator Unpause()
	{
		// The short wait uses scaled time, so it finishes only because the caller has already
		// restored the time scale.
		yield return new WaitForSeconds(0.01F);
		paused = false;
		// Start always creates this key, so the new sensitivity is normally saved and applied to
		// both look components.
		if (PlayerPrefs.HasKey("Look Sensitivity") == true)
		{
			PlayerPrefs.SetFloat("Look Sensitivity", sensitivityValue);
			((MouseLook)Camera.main.GetComponent(typeof(MouseLook))).sensitivityX = sensitivityValue;
			((MouseLook)Camera.main.GetComponent(typeof(MouseLook))).sensitivityY = sensitivityValue;
			((MouseLook)player.GetComponent(typeof(MouseLook))).sensitivityX = sensitivityValue;
			((MouseLook)player.GetComponent(typeof(MouseLook))).sensitivityY = sensitivityValue;
		}
		// Volume and brightness are saved on every resume, even when they have not changed.
		PlayerPrefs.SetFloat("Brightness", brightnessSlider);
		PlayerPrefs.SetFloat("Game Volume", hSliderValue);
		// The invert and vibration keys are written only when the stored value differs from the
		// field.
		if (!invertY && PlayerPrefs.GetInt("Invert Y") == 1)
		{
			PlayerPrefs.SetInt("Invert Y", 0);
			Boo.Lang.Runtime.RuntimeServices.SetProperty(Camera.main.GetComponent("MouseLook"), "invertY", false);
		}
		if (invertY == true && PlayerPrefs.GetInt("Invert Y") == 0)
		{
			PlayerPrefs.SetInt("Invert Y", 1);
			Boo.Lang.Runtime.RuntimeServices.SetProperty(Camera.main.GetComponent("MouseLook"), "invertY", true);
		}
		if (!vibrationOn && PlayerPrefs.GetInt("Vibration") == 1)
		{
			PlayerPrefs.SetInt("Vibration", 0);
			Boo.Lang.Runtime.RuntimeServices.SetProperty(flashlight.GetComponent("XInputTestCS"), "vibrationOn", false);
		}
		if (vibrationOn == true && PlayerPrefs.GetInt("Vibration") == 0)
		{
			PlayerPrefs.SetInt("Vibration", 1);
			Boo.Lang.Runtime.RuntimeServices.SetProperty(flashlight.GetComponent("XInputTestCS"), "vibrationOn", true);
		}
		// Gives back the motor values saved by PauseDelay, which zeroed them while the game was
		// paused.
		Boo.Lang.Runtime.RuntimeServices.SetProperty(flashlight.GetComponent("XInputTestCS"), "rightMotor", prevRight1);
		Boo.Lang.Runtime.RuntimeServices.SetProperty(flashlight.GetComponent("XInputTestCS"), "leftMotor", prevLeft1);
		if ((Animation)flashlight.GetComponent(typeof(Animation)) != null)
		{
			var flashlightAnimation = (Animation)flashlight.GetComponent(typeof(Animation));
			flashlightAnimation.enabled = true;
		}
		backgroundScreen.enabled = false;
		var seeMyrtle = (SeeMyrtle)Camera.main.GetComponent(typeof(SeeMyrtle));
		seeMyrtle.paused = false;
		var myrtleScript = (Myrtle)myrtle.GetComponent(typeof(Myrtle));
		myrtleScript.paused = false;
		pausedText.enabled = false;
		// Every resume path hides the overlay that PauseDelay showed.
		if (pausedGUI)
		{
			pausedGUI.enabled = false;
		}
		Cursor.visible = false;
		Screen.lockCursor = true;
		// Each object frozen in PauseDelay is released here in turn: win zone, camera shake, look
		// scripts, audio and player controls.
		var winGame = (WinGame)exitZone.GetComponent(typeof(WinGame));
		winGame.gameInProgress = true;
		var cameraShake = (CameraShake2)Camera.main.GetComponent(typeof(CameraShake2));
		cameraShake.enabled = true;
		Boo.Lang.Runtime.RuntimeServices.SetProperty(Camera.main.GetComponent("MouseLook"), "enabled", true);
		Boo.Lang.Runtime.RuntimeServices.SetProperty(player.GetComponent("MouseLook"), "enabled", true);
		AudioListener.pause = false;
		// LindaControls1 is expected on this same GameObject.
		var controls = (LindaControls1)GetComponent(typeof(LindaControls1));
		controls.canControl = true;
	}

	public System.Collections.IEnumerator PauseDelay()
	{
		// Paused is set only after this wait, which stops the key press that starts the pause from
		// also being handled as a resume in the same frame.
		yield return new WaitForSeconds(0.01F);
		paused = true;
		var cameraShake = (CameraShake2)Camera.main.GetComponent(typeof(CameraShake2));
		cameraShake.enabled = false;
		backgroundScreen.enabled = true;
		// This is always true here, because paused was set just above.
		if (paused == true)
		{
			if ((FluidCheat)cheatObject.GetComponent(typeof(FluidCheat)) != null)
			{
				var fluidCheat = (FluidCheat)cheatObject.GetComponent(typeof(FluidCheat));
				fluidCheat.canUse = false;
			}
			var seeMyrtle = (SeeMyrtle)mainCam.GetComponent(typeof(SeeMyrtle));
			seeMyrtle.paused = true;
			var winGame = (WinGame)exitZone.GetComponent(typeof(WinGame));
			winGame.gameInProgress = false;
			var myrtleScript = (Myrtle)myrtle.GetComponent(typeof(Myrtle));
			myrtleScript.paused = true;
			Cursor.visible = true;
			Screen.lockCursor = false;
			Boo.Lang.Runtime.RuntimeServices.SetProperty(mainCam.GetComponent("MouseLook"), "enabled", false);
			Boo.Lang.Runtime.RuntimeServices.SetProperty(player.GetComponent("MouseLook"), "enabled", false);
			AudioListener.pause = true;
			var controls = (LindaControls1)GetComponent(typeof(LindaControls1));
			controls.canControl = false;
			// A time scale of 0 freezes scaled time, which is why each resume path sets it back to
			// 1 before Unpause is started.
			Time.timeScale = 0F;
			// The current motor values are saved before being zeroed, so Unpause can restore the
			// rumble that was running.
			prevRight1 = Boo.Lang.Runtime.RuntimeServices.UnboxSingle(UnityScript.Lang.UnityRuntimeServices.GetProperty(flashlight.GetComponent("XInputTestCS"), "rightMotor"));
			prevLeft1 = Boo.Lang.Runtime.RuntimeServices.UnboxSingle(UnityScript.Lang.UnityRuntimeServices.GetProperty(flashlight.GetComponent("XInputTestCS"), "leftMotor"));
			if ((Animation)flashlight.GetComponent(typeof(Animation)) != null)
			{
				var flashlightAnimation = (Animation)flashlight.GetComponent(typeof(Animation));
				flashlightAnimation.enabled = false;
			}
			Boo.Lang.Runtime.RuntimeServices.SetProperty(flashlight.GetComponent("XInputTestCS"), "rightMotor", 0);
			Boo.Lang.Runtime.RuntimeServices.SetProperty(flashlight.GetComponent("XInputTestCS"), "leftMotor", 0);
			if (pausedGUI)
			{
				pausedGUI.enabled = true;
			}
		}
	}

	/// <summary>
	/// After 0.03 scaled seconds, if the screen has left fullscreen while the toggle still says on,
	/// this clears both flags and the holder's setting; clearing changedScreen stops OnGUI from
	/// calling SetResolution again.
	/// </summary>
	public System.Collections.IEnumerator Delay2()
	{
		yield return new WaitForSeconds(0.03F);
		if (!Screen.fullScreen && fullscreenEnabled == true)
		{
			fullscreenEnabled = false;
			changedScreen = false;
			var settingsScript = (SettingsHolder)settingsHolder.GetComponent(typeof(SettingsHolder));
			settingsScript.isFullscreen = false;
		}
	}

	/// <summary>
	/// This is the reverse of Delay2: it sets the flags and the holder to fullscreen when the
	/// screen is fullscreen but the toggle is off.
	/// </summary>
	public System.Collections.IEnumerator Delay3()
	{
		yield return new WaitForSeconds(0.03F);
		if (Screen.fullScreen == true && !fullscreenEnabled)
		{
			fullscreenEnabled = true;
			changedScreen = true;
			var settingsScript = (SettingsHolder)settingsHolder.GetComponent(typeof(SettingsHolder));
			settingsScript.isFullscreen = true;
		}
	}
}

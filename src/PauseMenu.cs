[System.Serializable]
public class PauseMenu : UnityEngine.MonoBehaviour
{
	public bool paused;
	/// <summary>
	/// pausedGUI is optional, and every use of it checks it first.
	/// </summary>
	public UnityEngine.GUITexture pausedGUI;
	public string gameName = "Your Game";
	public bool beingChased;
	public bool areYouSure;
	public bool settings;
	public UnityEngine.GameObject player;
	public UnityEngine.GUISkin mainSkin;
	public bool canPause = true;
	public UnityEngine.GameObject myrtle;
	public UnityEngine.GameObject exitZone;
	public UnityEngine.AudioClip clickSound;
	public UnityEngine.GameObject kongObj;
	public bool fullscreenEnabled;
	public bool changedScreen;
	public bool howToPlay;
	public UnityEngine.GUIStyle titleStyle3;
	public UnityEngine.GUIStyle titleStyle4;
	public UnityEngine.GUITexture backgroundScreen;
	public UnityEngine.Cloth[] cloths;
	public UnityEngine.GUIText pausedText;
	public float displayVolume;
	public int displayVolume2;
	public float displayBrightness;
	public int displayBrightness2;
	public string lowButton = "Low";
	public string mediumButton = "Medium";
	public string highButton = "High";
	public float hSliderValue = 1.0F;
	public float brightnessSlider = 1.0F;
	public float widthValue = 100.0F;
	public float heightValue = 100.0F;
	public UnityEngine.GameObject mainCam;
	public UnityEngine.GameObject cheatObject;
	public UnityEngine.GameObject settingsHolder;
	public bool invertY;
	public int sensitivityValue = 10;
	public bool vibrationOn;
	public bool changedVibration;
	public UnityEngine.GameObject flashlight;
	public bool hasExited;
	public System.Collections.Generic.List<UnityEngine.Transform> myList = new System.Collections.Generic.List<UnityEngine.Transform>();

	private bool changedInvertY;
	private float prevRight1;
	private float prevLeft1;

	public void Start()
	{
		UnityEngine.Cursor.visible = false;
		UnityEngine.Screen.lockCursor = true;
		settingsHolder = UnityEngine.GameObject.Find("Settings Holder");
		// The starting fullscreen state is copied into both flags and the SettingsHolder. This
		// stops the settings screen from calling SetResolution again on first open.
		if (UnityEngine.Screen.fullScreen == true && !fullscreenEnabled)
		{
			fullscreenEnabled = true;
			changedScreen = true;
			// The holder from the menu removes itself once it has handed off its settings.
			if (settingsHolder != null)
				((SettingsHolder)settingsHolder.GetComponent(typeof(SettingsHolder))).isFullscreen = true;
		}
		if (UnityEngine.PlayerPrefs.HasKey("Look Sensitivity") == true)
		{
			// The saved value is a float but is truncated to an int. For example, 12.9 becomes 12.
			sensitivityValue = (int)UnityEngine.PlayerPrefs.GetFloat("Look Sensitivity");
		}
		// A missing key or a stored 0 both fall back to 10, so look sensitivity is never 0. The
		// key is always written here, which keeps the HasKey check in Unpause true.
		if (UnityEngine.PlayerPrefs.GetFloat("Look Sensitivity") == 0 || !UnityEngine.PlayerPrefs.HasKey("Look Sensitivity"))
		{
			UnityEngine.PlayerPrefs.SetFloat("Look Sensitivity", 10);
			sensitivityValue = 10;
		}
		((MouseLook)UnityEngine.Camera.main.GetComponent(typeof(MouseLook))).sensitivityX = sensitivityValue;
		((MouseLook)UnityEngine.Camera.main.GetComponent(typeof(MouseLook))).sensitivityY = sensitivityValue;
		((MouseLook)player.GetComponent(typeof(MouseLook))).sensitivityX = sensitivityValue;
		((MouseLook)player.GetComponent(typeof(MouseLook))).sensitivityY = sensitivityValue;
		if (UnityEngine.PlayerPrefs.HasKey("Game Volume") == true)
		{
			hSliderValue = UnityEngine.PlayerPrefs.GetFloat("Game Volume");
		}
		else
		{
			hSliderValue = 1;
		}
		if (UnityEngine.PlayerPrefs.HasKey("Brightness") == true)
		{
			brightnessSlider = UnityEngine.PlayerPrefs.GetFloat("Brightness");
			Boo.Lang.Runtime.RuntimeServices.SetProperty(UnityEngine.Camera.main.GetComponent("ScreenBrightness"), "brightness", brightnessSlider);
		}
		else
		{
			// The default brightness of 1 is saved, but the ScreenBrightness component is not set
			// in this branch.
			brightnessSlider = 1;
			UnityEngine.PlayerPrefs.SetFloat("Brightness", 1);
		}
		UnityEngine.AudioListener.volume = hSliderValue;
		// GetInt returns 0 for a missing key, so without a saved value invert Y starts off.
		if (UnityEngine.PlayerPrefs.GetInt("Invert Y") == 1)
		{
			invertY = true;
			Boo.Lang.Runtime.RuntimeServices.SetProperty(UnityEngine.Camera.main.GetComponent("MouseLook"), "invertY", true);
		}
		if (UnityEngine.PlayerPrefs.GetInt("Invert Y") == 0)
		{
			invertY = false;
			Boo.Lang.Runtime.RuntimeServices.SetProperty(UnityEngine.Camera.main.GetComponent("MouseLook"), "invertY", false);
		}
		// As with invert Y, a missing "Vibration" key reads as 0, so vibration starts off.
		if (UnityEngine.PlayerPrefs.GetInt("Vibration") == 0)
		{
			vibrationOn = false;
			Boo.Lang.Runtime.RuntimeServices.SetProperty(flashlight.GetComponent("XInputTestCS"), "vibrationOn", false);
		}
		if (UnityEngine.PlayerPrefs.GetInt("Vibration") == 1)
		{
			vibrationOn = true;
			Boo.Lang.Runtime.RuntimeServices.SetProperty(flashlight.GetComponent("XInputTestCS"), "vibrationOn", true);
		}
	}

	public void Update()
	{
		// The cheat is usable only while not paused and while pausing is allowed. Both checks skip
		// frames where the flag already has the wanted value.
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
		// Tab or Start first closes any open sub-screen (confirm, settings, how to play) before it
		// resumes play.
		if (paused == true)
		{
			if (UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.Tab) && areYouSure == true || UnityEngine.Input.GetButtonDown("360_Start") && areYouSure == true)
			{
				areYouSure = false;
			}
			else if (UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.Tab) && settings == true || UnityEngine.Input.GetButtonDown("360_Start") && settings == true)
			{
				settings = false;
			}
			else if (UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.Tab) && howToPlay == true || UnityEngine.Input.GetButtonDown("360_Start") && howToPlay == true)
			{
				howToPlay = false;
			}
			else if (UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.Tab) && !howToPlay && !settings && !areYouSure && paused == true || UnityEngine.Input.GetButtonDown("360_Start") && !howToPlay && !settings && !areYouSure && paused == true)
			{
				// Time scale goes back to 1 before the coroutine starts because WaitForSeconds
				// counts scaled time. At a time scale of 0 the wait inside Unpause would never
				// end.
				UnityEngine.Time.timeScale = 1.0F;
				StartCoroutine(Unpause());
			}
		}
		if (UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.Tab) && !areYouSure && canPause == true && !paused || UnityEngine.Input.GetButtonDown("360_Start") && !areYouSure && canPause == true && !paused)
		{
			// The pause happens after a short wait, not at once. So the same Tab or Start press
			// cannot also reach the paused branch above in this frame and undo itself.
			StartCoroutine(PauseDelay());
		}
	}

	public void OnGUI()
	{
		UnityEngine.GUI.skin = mainSkin;
		var boxStyle = (UnityEngine.GUIStyle)"box";
		// changedInvertY and changedVibration only mirror invertY and vibrationOn. The values are
		// actually applied and saved in Unpause.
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
			// While playing, only an empty label is drawn in a fixed strip near the top of the
			// screen.
			UnityEngine.GUILayout.BeginArea(new UnityEngine.Rect(200, 10, 400, 20));
			UnityEngine.GUILayout.BeginVertical();
			UnityEngine.GUILayout.BeginHorizontal();
			UnityEngine.GUILayout.FlexibleSpace();
			UnityEngine.GUILayout.Label(" ");
			UnityEngine.GUILayout.FlexibleSpace();
			UnityEngine.GUILayout.EndHorizontal();
			UnityEngine.GUILayout.EndVertical();
			UnityEngine.GUILayout.EndArea();
		}
		else
		{
			if (!areYouSure && !settings && !howToPlay)
			{
				UnityEngine.GUILayout.BeginArea(new UnityEngine.Rect(UnityEngine.Screen.width / 2 - 350, UnityEngine.Screen.height / 2 - 300, 700, 600), boxStyle);
				UnityEngine.GUILayout.BeginVertical();
				UnityEngine.GUILayout.FlexibleSpace();
				UnityEngine.GUILayout.Space(60);
				// The "paused" text is shown only on the main pause screen. Each sub-screen hides
				// it again.
				if (!pausedText.enabled)
				{
					pausedText.enabled = true;
				}
				if (UnityEngine.GUILayout.Button("Continue"))
				{
					// Time is restored here for the same reason as in Update. The Unpause wait
					// uses scaled time and needs a time scale above 0.
					UnityEngine.Time.timeScale = 1.0F;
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
				if (UnityEngine.GUILayout.Button("Settings"))
				{
					settings = true;
				}
				if (UnityEngine.GUILayout.Button("How to Play"))
				{
					howToPlay = true;
				}
				if (UnityEngine.GUILayout.Button("Quit"))
				{
					areYouSure = true;
				}
				UnityEngine.GUILayout.FlexibleSpace();
				UnityEngine.GUILayout.EndVertical();
				UnityEngine.GUILayout.EndArea();
			}
			if (settings == true)
			{
				UnityEngine.GUILayout.BeginArea(new UnityEngine.Rect(UnityEngine.Screen.width / 2 - 350, UnityEngine.Screen.height / 2 - 300, 700, 600), boxStyle);
				UnityEngine.GUILayout.BeginVertical();
				UnityEngine.GUILayout.FlexibleSpace();
				if (pausedText.enabled == true)
				{
					pausedText.enabled = false;
				}
				// changedScreen records the last applied fullscreen state. SetResolution is called
				// only on the frame the toggle flips, not on every OnGUI call.
				if (fullscreenEnabled == true && !changedScreen)
				{
					changedScreen = true;
					UnityEngine.Screen.SetResolution(UnityEngine.Screen.currentResolution.width, UnityEngine.Screen.currentResolution.height, true);
					// The holder from the menu removes itself once it has handed off its settings.
					if (settingsHolder != null)
						((SettingsHolder)settingsHolder.GetComponent(typeof(SettingsHolder))).isFullscreen = true;
				}
				if (!fullscreenEnabled && changedScreen == true)
				{
					changedScreen = false;
					// Leaving fullscreen always returns to a fixed 1138 x 640 window, not to the
					// previous window size.
					UnityEngine.Screen.SetResolution(1138, 640, false);
					// The holder from the menu removes itself once it has handed off its settings.
					if (settingsHolder != null)
						((SettingsHolder)settingsHolder.GetComponent(typeof(SettingsHolder))).isFullscreen = false;
				}
				UnityEngine.GUILayout.Label("Look Sensitivity: " + sensitivityValue + "\n\n");
				// The slider value is truncated to an int every frame, so sensitivity stays a
				// whole number from 3 to 20.
				sensitivityValue = (int)UnityEngine.GUI.HorizontalSlider(new UnityEngine.Rect(158, 122, 380, 30), sensitivityValue, 3, 20);
				// The volume slider runs from 0 to 1 and is shown as a percentage. For example,
				// 0.75 is shown as 75.
				displayVolume = UnityEngine.Mathf.Clamp(hSliderValue / 1 * 100, 0, 100);
				displayVolume2 = UnityEngine.Mathf.RoundToInt(displayVolume);
				// The brightness slider runs from 0.4 to 2, and multiplying by 50 gives 20 to 100.
				// For example, 1.0 is shown as 50. The clamp to 20 to 100 never cuts a value
				// inside the slider range.
				displayBrightness = UnityEngine.Mathf.Clamp(brightnessSlider / 1 * 50, 20, 100);
				displayBrightness2 = UnityEngine.Mathf.RoundToInt(displayBrightness);
				UnityEngine.GUILayout.Label("Game Volume: " + displayVolume2 + "\n\n");
				hSliderValue = UnityEngine.GUI.HorizontalSlider(new UnityEngine.Rect(widthValue, 226, 380, 30), hSliderValue, 0, 1);
				// Volume is applied live while dragging, but it is saved only in Unpause.
				UnityEngine.AudioListener.volume = hSliderValue;
				UnityEngine.GUILayout.Label("Screen Brightness: " + displayBrightness2);
				brightnessSlider = UnityEngine.GUI.HorizontalSlider(new UnityEngine.Rect(widthValue, 332, 380, 30), brightnessSlider, 0.4F, 2);
				// Brightness is applied to the camera live, but it is saved to PlayerPrefs only in
				// Unpause.
				Boo.Lang.Runtime.RuntimeServices.SetProperty(UnityEngine.Camera.main.GetComponent("ScreenBrightness"), "brightness", brightnessSlider);
				fullscreenEnabled = UnityEngine.GUI.Toggle(new UnityEngine.Rect(243, 410, 98, 16), fullscreenEnabled, "Fullscreen");
				invertY = UnityEngine.GUI.Toggle(new UnityEngine.Rect(355, 410, 109, 16), invertY, "Invert Y-Axis");
				vibrationOn = UnityEngine.GUI.Toggle(new UnityEngine.Rect(291, 442, 122, 16), vibrationOn, "Vibration (360)");
				UnityEngine.GUILayout.Label("\n\n\n\n\n");
				if (UnityEngine.GUILayout.Button("Back"))
				{
					settings = false;
				}
				UnityEngine.GUILayout.FlexibleSpace();
				UnityEngine.GUILayout.EndVertical();
				UnityEngine.GUILayout.EndArea();
			}
			if (howToPlay == true)
			{
				UnityEngine.GUILayout.BeginArea(new UnityEngine.Rect(UnityEngine.Screen.width / 2 - 350, UnityEngine.Screen.height / 2 - 300, 700, 600), boxStyle);
				UnityEngine.GUILayout.BeginVertical();
				UnityEngine.GUILayout.FlexibleSpace();
				if (pausedText.enabled == true)
				{
					pausedText.enabled = false;
				}
				UnityEngine.GUILayout.Label("HOW TO PLAY", titleStyle3);
				UnityEngine.GUILayout.Label("Your score will be based on 'Close Calls'.\nClose Calls are achieved by getting close to the enemy without letting them catch you.\nWhen your score starts increasing, the enemy is dangerously close. Try to get as many Close Calls\nas possible to bring up your score, but be aware that you should not let your Close Calls\nwith the first enemy last for too long. This enemy is particularly volatile, and\nwill quickly catch you if you are close for too long.", titleStyle4);
				UnityEngine.GUILayout.Label(
					"\n\nKEYBOARD AND MOUSE:\n\n" +
					"Use the ARROW KEYS or W A S D to move, hold SHIFT to run, and move\n" +
					"the mouse to look around. LEFT-CLICK to interact/open doors, and press TAB to pause.\n" +
					"Press and hold SPACE to ram doors that are jammed.\n\n" +
					"XBOX 360 CONTROLLER:\n\n" +
					"Use the LEFT JOYSTICK to move, hold LT to run, and use the RIGHT JOYSTICK to look around.\n" +
					"Press A to interact/confirm/open doors, and press START to pause. Press and hold RT to ram\n" +
					"doors that are jammed, and use X and B for yes-or-no prompts.",
					titleStyle4);
				if (UnityEngine.GUILayout.Button("Back"))
				{
					howToPlay = false;
				}
				UnityEngine.GUILayout.FlexibleSpace();
				UnityEngine.GUILayout.EndVertical();
				UnityEngine.GUILayout.EndArea();
			}
			if (areYouSure == true)
			{
				if (pausedText.enabled == true)
				{
					pausedText.enabled = false;
				}
				if (!hasExited)
				{
					UnityEngine.GUILayout.BeginArea(new UnityEngine.Rect(UnityEngine.Screen.width / 2 - 350, UnityEngine.Screen.height / 2 - 300, 700, 600), boxStyle);
					UnityEngine.GUILayout.BeginVertical();
					UnityEngine.GUILayout.FlexibleSpace();
					UnityEngine.GUILayout.Label("Are you sure you want to quit?");
					if (UnityEngine.GUILayout.Button("Yes"))
					{
						// Once this is set, the dialog stops drawing, so Yes cannot be clicked a
						// second time before the menu scene loads.
						hasExited = true;
						UnityEngine.Object.Destroy(kongObj);
						var timerControls = (LindaControls1)player.GetComponent(typeof(LindaControls1));
						// The game timer, minutes and hours on the player are zeroed before
						// leaving, so the next run starts from 0.
						timerControls.gameTimer = 0;
						var minutesControls = (LindaControls1)player.GetComponent(typeof(LindaControls1));
						minutesControls.minutes = 0;
						var hoursControls = (LindaControls1)player.GetComponent(typeof(LindaControls1));
						hoursControls.hours = 0;
						ExitDelay();
					}
					if (UnityEngine.GUILayout.Button("No"))
					{
						areYouSure = false;
					}
					UnityEngine.GUILayout.FlexibleSpace();
					UnityEngine.GUILayout.EndVertical();
					UnityEngine.GUILayout.EndArea();
				}
			}
		}
	}

	public void ExitDelay()
	{
		// Audio pause and time scale are global. They would stay frozen in the menu scene if they
		// were not reset before loading it.
		UnityEngine.AudioListener.pause = false;
		UnityEngine.Time.timeScale = 1;
		UnityEngine.Application.LoadLevel("menu");
	}

	public System.Collections.IEnumerator Unpause()
	{
		yield return new UnityEngine.WaitForSeconds(0.01F);
		paused = false;
		// Sensitivity is saved and applied to both the camera and player MouseLook only on resume,
		// not while the slider moves.
		if (UnityEngine.PlayerPrefs.HasKey("Look Sensitivity") == true)
		{
			UnityEngine.PlayerPrefs.SetFloat("Look Sensitivity", sensitivityValue);
			((MouseLook)UnityEngine.Camera.main.GetComponent(typeof(MouseLook))).sensitivityX = sensitivityValue;
			((MouseLook)UnityEngine.Camera.main.GetComponent(typeof(MouseLook))).sensitivityY = sensitivityValue;
			((MouseLook)player.GetComponent(typeof(MouseLook))).sensitivityX = sensitivityValue;
			((MouseLook)player.GetComponent(typeof(MouseLook))).sensitivityY = sensitivityValue;
		}
		UnityEngine.PlayerPrefs.SetFloat("Brightness", brightnessSlider);
		UnityEngine.PlayerPrefs.SetFloat("Game Volume", hSliderValue);
		// Each preference is written only when the saved value differs from the current flag. The
		// MouseLook or rumble component is updated in the same step.
		if (!invertY && UnityEngine.PlayerPrefs.GetInt("Invert Y") == 1)
		{
			UnityEngine.PlayerPrefs.SetInt("Invert Y", 0);
			Boo.Lang.Runtime.RuntimeServices.SetProperty(UnityEngine.Camera.main.GetComponent("MouseLook"), "invertY", false);
		}
		if (invertY == true && UnityEngine.PlayerPrefs.GetInt("Invert Y") == 0)
		{
			UnityEngine.PlayerPrefs.SetInt("Invert Y", 1);
			Boo.Lang.Runtime.RuntimeServices.SetProperty(UnityEngine.Camera.main.GetComponent("MouseLook"), "invertY", true);
		}
		if (!vibrationOn && UnityEngine.PlayerPrefs.GetInt("Vibration") == 1)
		{
			UnityEngine.PlayerPrefs.SetInt("Vibration", 0);
			Boo.Lang.Runtime.RuntimeServices.SetProperty(flashlight.GetComponent("XInputTestCS"), "vibrationOn", false);
		}
		if (vibrationOn == true && UnityEngine.PlayerPrefs.GetInt("Vibration") == 0)
		{
			UnityEngine.PlayerPrefs.SetInt("Vibration", 1);
			Boo.Lang.Runtime.RuntimeServices.SetProperty(flashlight.GetComponent("XInputTestCS"), "vibrationOn", true);
		}
		// Restores the motor strengths captured in PauseDelay. If play was never paused, both
		// stored values are still 0.
		Boo.Lang.Runtime.RuntimeServices.SetProperty(flashlight.GetComponent("XInputTestCS"), "rightMotor", prevRight1);
		Boo.Lang.Runtime.RuntimeServices.SetProperty(flashlight.GetComponent("XInputTestCS"), "leftMotor", prevLeft1);
		// The flashlight Animation is optional, so it is only re-enabled when the component
		// exists.
		if ((UnityEngine.Animation)flashlight.GetComponent(typeof(UnityEngine.Animation)) != null)
		{
			var flashlightAnimation = (UnityEngine.Animation)flashlight.GetComponent(typeof(UnityEngine.Animation));
			flashlightAnimation.enabled = true;
		}
		backgroundScreen.enabled = false;
		var seeMyrtle = (SeeMyrtle)UnityEngine.Camera.main.GetComponent(typeof(SeeMyrtle));
		seeMyrtle.paused = false;
		var myrtleScript = (Myrtle)myrtle.GetComponent(typeof(Myrtle));
		myrtleScript.paused = false;
		pausedText.enabled = false;
		// Every resume path hides the overlay that PauseDelay showed.
		if (pausedGUI)
		{
			pausedGUI.enabled = false;
		}
		UnityEngine.Cursor.visible = false;
		UnityEngine.Screen.lockCursor = true;
		var winGame = (WinGame)exitZone.GetComponent(typeof(WinGame));
		winGame.gameInProgress = true;
		var cameraShake = (CameraShake2)UnityEngine.Camera.main.GetComponent(typeof(CameraShake2));
		cameraShake.enabled = true;
		Boo.Lang.Runtime.RuntimeServices.SetProperty(UnityEngine.Camera.main.GetComponent("MouseLook"), "enabled", true);
		Boo.Lang.Runtime.RuntimeServices.SetProperty(player.GetComponent("MouseLook"), "enabled", true);
		UnityEngine.AudioListener.pause = false;
		var controls = (LindaControls1)GetComponent(typeof(LindaControls1));
		controls.canControl = true;
	}

	public System.Collections.IEnumerator PauseDelay()
	{
		// This wait runs while the time scale is still 1. The time scale drops to 0 only further
		// down, so the wait always finishes.
		yield return new UnityEngine.WaitForSeconds(0.01F);
		paused = true;
		var cameraShake = (CameraShake2)UnityEngine.Camera.main.GetComponent(typeof(CameraShake2));
		cameraShake.enabled = false;
		backgroundScreen.enabled = true;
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
			UnityEngine.Cursor.visible = true;
			UnityEngine.Screen.lockCursor = false;
			Boo.Lang.Runtime.RuntimeServices.SetProperty(mainCam.GetComponent("MouseLook"), "enabled", false);
			Boo.Lang.Runtime.RuntimeServices.SetProperty(player.GetComponent("MouseLook"), "enabled", false);
			UnityEngine.AudioListener.pause = true;
			var controls = (LindaControls1)GetComponent(typeof(LindaControls1));
			controls.canControl = false;
			// Freezing time comes after the Myrtle, win-zone and look scripts are told to pause.
			// Anything that reads unscaled input this frame is therefore already switched off.
			UnityEngine.Time.timeScale = 0F;
			// The current rumble strengths are stored before the motors are zeroed below. Unpause
			// writes these stored values back, so rumble that was running before the pause resumes
			// at the same strength.
			prevRight1 = Boo.Lang.Runtime.RuntimeServices.UnboxSingle(UnityScript.Lang.UnityRuntimeServices.GetProperty(flashlight.GetComponent("XInputTestCS"), "rightMotor"));
			prevLeft1 = Boo.Lang.Runtime.RuntimeServices.UnboxSingle(UnityScript.Lang.UnityRuntimeServices.GetProperty(flashlight.GetComponent("XInputTestCS"), "leftMotor"));
			if ((UnityEngine.Animation)flashlight.GetComponent(typeof(UnityEngine.Animation)) != null)
			{
				var flashlightAnimation = (UnityEngine.Animation)flashlight.GetComponent(typeof(UnityEngine.Animation));
				flashlightAnimation.enabled = false;
			}
			// Both motors are set to 0 so the controller does not keep vibrating while time is
			// frozen.
			Boo.Lang.Runtime.RuntimeServices.SetProperty(flashlight.GetComponent("XInputTestCS"), "rightMotor", 0);
			Boo.Lang.Runtime.RuntimeServices.SetProperty(flashlight.GetComponent("XInputTestCS"), "leftMotor", 0);
			if (pausedGUI)
			{
				pausedGUI.enabled = true;
			}
		}
	}

	/// <summary>
	/// After a 0.03 second wait, clears the fullscreen flags if the window has actually left
	/// fullscreen, so the toggle matches the real screen state.
	/// </summary>
	public System.Collections.IEnumerator Delay2()
	{
		yield return new UnityEngine.WaitForSeconds(0.03F);
		if (!UnityEngine.Screen.fullScreen && fullscreenEnabled == true)
		{
			fullscreenEnabled = false;
			changedScreen = false;
			var settingsScript = (SettingsHolder)settingsHolder.GetComponent(typeof(SettingsHolder));
			settingsScript.isFullscreen = false;
		}
	}

	/// <summary>
	/// This is the reverse of Delay2: after 0.03 seconds, the flags are set if the screen has
	/// actually become fullscreen.
	/// </summary>
	public System.Collections.IEnumerator Delay3()
	{
		yield return new UnityEngine.WaitForSeconds(0.03F);
		if (UnityEngine.Screen.fullScreen == true && !fullscreenEnabled)
		{
			fullscreenEnabled = true;
			changedScreen = true;
			var settingsScript = (SettingsHolder)settingsHolder.GetComponent(typeof(SettingsHolder));
			settingsScript.isFullscreen = true;
		}
	}
}

// The Unity player's part that Unity has no API for: stepping frames, pressing keys, buttons and
// axes, moving and clicking the mouse, clicking an IMGUI control by its text, typing, and reading
// what the screen showed, the sounds that played, the URLs opened and the page calls made.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Host
	{
		public static readonly List<string> played = new List<string>();
		public static readonly List<string> animations = new List<string>();

		/// <summary>Everything back to a fresh player: no objects, no input, no saved prefs.</summary>
		public static void Reset()
		{
			Engine.Reset(); Time.Reset(); Random.Reset(); Input.Reset(); Screen.Reset(); Application.Reset(); AudioListener.Reset(); Physics.Reset();
			SceneManagement.SceneManager.Reset();
			PlayerPrefs.store.Clear(); Debug.log.Clear(); Debug.exceptions.Clear(); played.Clear(); animations.Clear();
			GUI.lastFrame = new List<Drawn>(); GUI.clickText = null; Cursor.visible = true; AudioSettings.speakerMode = AudioSpeakerMode.Stereo;
			XInputDotNetPure.GamePad.Reset();
		}

		public static void Step(int frames = 1) { for (int i = 0; i < frames; i++) Engine.Frame(); }
		public static void Seconds(float seconds) { for (float t = 0; t < seconds; t += Time.frameSeconds) Engine.Frame(); }
		/// <summary>Steps until the condition holds (true) or the seconds run out (false).</summary>
		public static bool Until(Func<bool> condition, float seconds)
		{
			for (float t = 0; t < seconds; t += Time.frameSeconds) { if (condition()) return true; Engine.Frame(); }
			return condition();
		}
		/// <summary>Loads a level as the player starts it: the scene's objects are built in SceneManager.sceneLoaded.</summary>
		public static void Load(string level) { Application.LoadLevel(level); Engine.Frame(); }

		static string Name(string key) => Input.Name(key);
		public static void Press(string keyOrButton) { Input.pressNext.Add(Name(keyOrButton)); Input.releaseNext.Remove(Name(keyOrButton)); }
		public static void Release(string keyOrButton) => Input.releaseNext.Add(Name(keyOrButton));
		/// <summary>Presses for one frame and lets go on the next.</summary>
		public static void Tap(string keyOrButton) { Press(keyOrButton); Step(); Release(keyOrButton); Step(); }
		public static void Tap(KeyCode key) => Tap(key.ToString());
		public static void SetAxis(string axis, float value) => Input.axes[Name(axis)] = value;
		/// <summary>Puts the mouse at a screen point, in pixels from the bottom left as Unity counts them.</summary>
		public static void MoveMouse(float x, float y) => Input.mousePosition = new Vector3(x, y, 0);
		public static void Touch(params Touch[] touches) => Input.touches = touches;
		public static void Type(string text) => Input.typedNext = text;

		/// <summary>Clicks the IMGUI control showing this text on the next OnGUI pass; true if one took the click.</summary>
		public static bool Click(string text, int index = 0)
		{
			GUI.clickText = text; GUI.clickIndex = index; GUI.clickTaken = false;
			Engine.Frame();
			return GUI.clickTaken;
		}
		/// <summary>Drags the index-th slider of the next OnGUI pass to the value (applied on the next frame).</summary>
		public static void DragSlider(int index, float value) => GUI.sliderValues[index] = value;
		/// <summary>Types into the index-th text field of the next OnGUI pass (applied on the next frame).</summary>
		public static void TypeInto(int index, string text) => GUI.fieldValues[index] = text;

		/// <summary>
		/// Clicks the object as the mouse would: OnMouseDown, then OnMouseUp and OnMouseUpAsButton.
		/// As in Unity, a hidden GUI element or an inactive object gets none of them.
		/// </summary>
		public static void ClickObject(GameObject target)
		{
			GUIElement el = target.GetComponent<GUIElement>();
			if (el != null) { Rect r = el.ScreenRect(); MoveMouse(r.center.x, Screen.height - r.center.y); }
			bool hit = target.activeInHierarchy && (el == null || el.enabled);
			// Unity sends the mouse messages before the frame's Updates.
			Press("mouse0");
			if (hit) target.SendMessage("OnMouseDown", SendMessageOptions.DontRequireReceiver);
			Engine.Frame();
			Release("mouse0");
			if (hit) target.SendMessage("OnMouseUp", SendMessageOptions.DontRequireReceiver);
			if (hit) target.SendMessage("OnMouseUpAsButton", SendMessageOptions.DontRequireReceiver);
			Engine.Frame();
		}

		/// <summary>What the last OnGUI passes drew.</summary>
		public static IReadOnlyList<Drawn> Drawn => GUI.lastFrame;
		public static bool Shows(string text) => GUI.lastFrame.Any(d => d.text.Contains(text));
		public static IReadOnlyList<string> Urls => Application.urls;
		public static IReadOnlyList<string> PageCalls => Application.calls;
		/// <summary>The exceptions the scripts threw, each logged as Unity's console would.</summary>
		public static IReadOnlyList<Exception> Errors => Debug.exceptions;
		public static bool Quit => Application.quit;

		internal static void Heard(AudioClip clip, AudioSource source)
		{
			if (clip != null && (source == null || !source.mute)) played.Add(clip.name);
		}

	}
}

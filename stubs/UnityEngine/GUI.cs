// Stand-in for Unity's immediate-mode GUI (GUI, GUILayout, GUIStyle, GUISkin, Event)
// and the legacy GUIText/GUITexture. Each OnGUI pass records what it drew (kind, text, rect) so a
// run can read the screen; a control the host clicked returns true once, a slider the value it
// was dragged to, a text field what was typed into it.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Drawn
	{
		public string kind, text;
		public Rect rect;
	}

	public enum EventType { Repaint }
	// OnGUI runs once a frame here, as its Repaint pass.
	public class Event
	{
		public static Event current = new Event();
		public EventType type = EventType.Repaint;
		public Vector2 mousePosition => new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y);
	}

	public class RectOffset { public int top, bottom; }
	public class GUIStyleState { public Color textColor = Color.white; }
	public enum TextAnchor { UpperCenter }

	[Serializable]
	public class GUIStyle
	{
		public string name = "";
		public GUIStyleState normal = new GUIStyleState();
		public RectOffset padding = new RectOffset();
		public TextAnchor alignment;
		public static implicit operator GUIStyle(string name) => GUI.skin.GetStyle(name);
	}

	public class GUISkin : Object
	{
		public GUIStyle scrollView = new GUIStyle();
		/// <summary>
		/// Unity's GetStyle looks the name up among the skin's styles; this one returns a new style
		/// carrying that name for any string.
		/// </summary>
		public GUIStyle GetStyle(string name) => new GUIStyle { name = name };
	}

	public static class GUI
	{
		static GUISkin current = new GUISkin();
		// Setting null goes back to the default skin, as in Unity.
		public static GUISkin skin { get => current; set => current = value ?? new GUISkin(); }
		public static Color color = Color.white;
		public static int depth;
		public static Matrix4x4 matrix = Matrix4x4.identity;
		public static bool changed;

		internal static List<Drawn> drawing = new List<Drawn>(), lastFrame = new List<Drawn>();
		internal static string clickText;
		internal static bool clickTaken;
		internal static int clickIndex;
		internal static readonly Dictionary<int, float> sliderValues = new Dictionary<int, float>();
		internal static readonly Dictionary<int, string> fieldValues = new Dictionary<int, string>();
		static int sliders, fields, seen;

		internal static void BeginFrame() { GUILayout.Reset(); changed = false; drawing = new List<Drawn>(); sliders = fields = seen = 0; skin = null; color = Color.white; matrix = Matrix4x4.identity; depth = 0; }
		internal static void EndFrame()
		{
			lastFrame = drawing;
			clickText = null;
			sliderValues.Clear(); fieldValues.Clear();
		}

		/// <summary>
		/// Rects are recorded as given: GUI.matrix and GUI.depth change nothing here, while Unity
		/// draws through the matrix and orders by depth.
		/// </summary>
		internal static void Record(string kind, string text, Rect rect) => drawing.Add(new Drawn { kind = kind, text = text ?? "", rect = rect });
		// True once for the control the host clicked (by its text; the clickIndex-th of that text).
		internal static bool Clicked(string kind, string text, Rect rect)
		{
			Record(kind, text, rect);
			if (clickText == null || text != clickText || seen++ != clickIndex) return false;
			clickText = null;
			clickTaken = true;
			changed = true;
			return true;
		}

		public static void Label(Rect r, string text) => Record("label", text, r);
		public static void Label(Rect r, string text, GUIStyle s) => Record("label", text, r);
		public static void Box(Rect r, string text, GUIStyle s) => Record("box", text, r);
		public static void DrawTexture(Rect r, Texture t) => Record("texture", t?.name, r);
		public static bool Button(Rect r, string text) => Clicked("button", text, r);
		public static bool Toggle(Rect r, bool value, string text) => Clicked("toggle", text, r) ? !value : value;
		public static float HorizontalSlider(Rect r, float value, float left, float right)
		{
			int i = sliders++;
			Record("slider", value.ToString("0.##"), r);
			if (sliderValues.TryGetValue(i, out float v)) { changed = true; return Mathf.Clamp(v, Math.Min(left, right), Math.Max(left, right)); }
			return value;
		}
		public static string TextField(Rect r, string text, int maxLength)
		{
			int i = fields++;
			Record("textfield", text, r);
			if (fieldValues.TryGetValue(i, out string v)) { changed = true; return v.Length > maxLength ? v.Substring(0, maxLength) : v; }
			return text;
		}
		public static int SelectionGrid(Rect r, int selected, string[] texts, int xCount, GUIStyle s) => Choose("grid", r, selected, texts);
		internal static int Choose(string kind, Rect r, int selected, string[] texts)
		{
			int chosen = selected;
			for (int i = 0; i < texts.Length; i++) if (Clicked(kind, texts[i], r)) chosen = i;
			return chosen;
		}
		/// <summary>
		/// Unity clips the view to r and scrolls it by pos; here nothing is clipped or offset, so
		/// controls inside are recorded at their view coordinates.
		/// </summary>
		public static Vector2 BeginScrollView(Rect r, Vector2 pos, Rect view) => pos;
		public static void EndScrollView() { }
		public delegate void WindowFunction(int id);
	}

	// A plain layout: each control is a row of its area, or the next cell of a horizontal group.
	public static class GUILayout
	{
		const float cellWidth = 100, rowHeight = 30;
		static readonly Stack<Rect> areas = new Stack<Rect>();
		static Rect Area => areas.Count > 0 ? areas.Peek() : new Rect(0, 0, Screen.width, Screen.height);
		internal static Rect last;
		static float x, y;
		static int horizontal;
		/// <summary>
		/// Unity sizes each layout control from its content and style; here every row is 30 pixels
		/// high and every horizontal cell 100 wide, whatever the text.
		/// </summary>
		static Rect Next()
		{
			if (horizontal > 0) { last = new Rect(Area.x + x, Area.y + y, cellWidth, rowHeight); x += cellWidth; }
			else { last = new Rect(Area.x, Area.y + y, Area.width, rowHeight); y += rowHeight; }
			return last;
		}

		public static void BeginArea(Rect r) { areas.Push(r); x = y = 0; }
		public static void BeginArea(Rect r, GUIStyle s) => BeginArea(r);
		public static void EndArea() { if (areas.Count > 0) areas.Pop(); }
		public static void BeginVertical() { }
		public static void EndVertical() { }
		public static void BeginHorizontal() => horizontal++;
		public static void EndHorizontal() { horizontal--; x = 0; y += rowHeight; }
		public static void FlexibleSpace() { }
		public static void Space(float pixels) { }
		public static void Label(string text) => GUI.Record("label", text, Next());
		public static void Label(string text, GUIStyle s) => GUI.Record("label", text, Next());
		public static bool Button(string text) => GUI.Clicked("button", text, Next());
		public static int Toolbar(int selected, string[] texts) => GUI.Choose("toolbar", Next(), selected, texts);
		public static Rect Window(int id, Rect r, GUI.WindowFunction f, string title)
		{
			GUI.Record("window", title, r);
			// Unity places the window function's controls relative to the window; here f runs at
			// once and its rects are recorded unshifted.
			f(id);
			return r;
		}
		internal static void Reset() { areas.Clear(); horizontal = 0; }
	}

	public static class GUILayoutUtility
	{
		public static Rect GetLastRect() => GUILayout.last;
	}

	// Legacy screen-space elements. Their rect on screen comes from the transform's viewport position.
	public class GUIElement : Behaviour
	{
		public Color color = Color.white;
		internal virtual Rect ScreenRect()
		{
			Vector3 p = transform.position;
			return new Rect(p.x * Screen.width - 50, (1 - p.y) * Screen.height - 15, 100, 30);
		}
		public bool HitTest(Vector3 screenPosition) => ScreenRect().Contains(new Vector2(screenPosition.x, Screen.height - screenPosition.y));
	}

	public class GUIText : GUIElement
	{
		public string text = "";
		public int fontSize;
		public Vector2 pixelOffset;
		internal override Rect ScreenRect()
		{
			Vector3 p = transform.position;
			// Unity measures GUIText with its font; here the size is estimated, for example 5
			// characters at fontSize 0 give 5 × 16 × 0.6 = 48 by 24 pixels.
			float w = Math.Max(text.Length, 1) * Math.Max(fontSize, 16) * 0.6f, h = Math.Max(fontSize, 16) * 1.5f;
			return new Rect(p.x * Screen.width + pixelOffset.x - w / 2, (1 - p.y) * Screen.height - pixelOffset.y - h / 2, w, h);
		}
	}

	// Its scale (in screen widths and heights) adds to the pixel inset, as in Unity.
	public class GUITexture : GUIElement
	{
		public Texture texture;
		public Rect pixelInset;
		internal override Rect ScreenRect()
		{
			Vector3 p = transform.position, s = transform.localScale;
			return new Rect(p.x * Screen.width + pixelInset.x - s.x * Screen.width / 2, (1 - p.y) * Screen.height - pixelInset.y - pixelInset.height - s.y * Screen.height / 2,
				pixelInset.width + s.x * Screen.width, pixelInset.height + s.y * Screen.height);
		}
	}
}

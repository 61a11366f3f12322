// Stand-in for Unity's immediate-mode GUI (GUI, GUILayout, GUIStyle, GUISkin, GUIContent, Event)
// and the legacy GUIText/GUITexture. Each OnGUI pass records what it drew (kind, text, rect) so a
// run can read the screen; a control the host clicked returns true once, a slider the value it
// was dragged to, a text field what was typed into it.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Drawn
	{
		public string kind, text;
		public Rect rect;
		public override string ToString() => kind + " \"" + text + "\" " + rect;
	}

	public enum EventType { MouseDown, MouseUp, MouseDrag, KeyDown, KeyUp, Repaint, Layout, Used }
	public class Event
	{
		public static Event current = new Event();
		public EventType type = EventType.Repaint;
		public Vector2 mousePosition => new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y);
		public KeyCode keyCode;
		public void Use() { type = EventType.Used; }
	}

	public class RectOffset
	{
		public int left, right, top, bottom;
		public RectOffset() { }
		public RectOffset(int left, int right, int top, int bottom) { this.left = left; this.right = right; this.top = top; this.bottom = bottom; }
	}
	public class GUIStyleState { public Color textColor = Color.white; public Texture2D background; }
	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }
	public enum FontStyle { Normal, Bold, Italic, BoldAndItalic }
	public enum ScaleMode { StretchToFill, ScaleAndCrop, ScaleToFit }
	public class Font : Object { }

	[Serializable]
	public class GUIStyle
	{
		public string name = "";
		public GUIStyleState normal = new GUIStyleState(), hover = new GUIStyleState(), active = new GUIStyleState(), focused = new GUIStyleState();
		public RectOffset padding = new RectOffset(), margin = new RectOffset(), border = new RectOffset();
		public TextAnchor alignment;
		public int fontSize;
		public FontStyle fontStyle;
		public Font font;
		public bool wordWrap, richText;
		public float fixedWidth, fixedHeight;
		public GUIStyle() { }
		public GUIStyle(GUIStyle other) { if (other != null) { name = other.name; alignment = other.alignment; fontSize = other.fontSize; fontStyle = other.fontStyle; normal = other.normal; } }
		public static implicit operator GUIStyle(string name) => GUI.skin.GetStyle(name);
	}

	public class GUISkin : Object
	{
		public GUIStyle box = new GUIStyle(), button = new GUIStyle(), toggle = new GUIStyle(), label = new GUIStyle(), textField = new GUIStyle(),
			horizontalSlider = new GUIStyle(), horizontalSliderThumb = new GUIStyle(), window = new GUIStyle(), scrollView = new GUIStyle();
		public GUIStyle[] customStyles = new GUIStyle[0];
		public Font font;
		public GUIStyle GetStyle(string name) => customStyles.FirstOrDefault(s => s.name == name) ?? new GUIStyle { name = name };
	}

	public class GUIContent
	{
		public string text = "";
		public Texture image;
		public string tooltip = "";
		public GUIContent() { }
		public GUIContent(string text) { this.text = text; }
		public GUIContent(string text, Texture image) { this.text = text; this.image = image; }
		public GUIContent(Texture image) { this.image = image; }
		public static GUIContent none => new GUIContent();
	}

	public class GUILayoutOption { }

	public static class GUI
	{
		static GUISkin current = new GUISkin();
		// Setting null goes back to the default skin, as in Unity.
		public static GUISkin skin { get => current; set => current = value ?? new GUISkin(); }
		public static Color color = Color.white, backgroundColor = Color.white, contentColor = Color.white;
		public static bool enabled = true;
		public static int depth;
		public static Matrix4x4 matrix = Matrix4x4.identity;
		public static bool changed;
		public static string tooltip = "";

		internal static List<Drawn> drawing = new List<Drawn>(), lastFrame = new List<Drawn>();
		internal static string clickText;
		internal static bool clickTaken;
		internal static int clickIndex;
		internal static readonly Dictionary<int, float> sliderValues = new Dictionary<int, float>();
		internal static readonly Dictionary<int, string> fieldValues = new Dictionary<int, string>();
		static int sliders, fields, seen;

		internal static void BeginFrame() { changed = false; drawing = new List<Drawn>(); sliders = fields = seen = 0; skin = new GUISkin(); color = Color.white; matrix = Matrix4x4.identity; depth = 0; }
		internal static void EndFrame()
		{
			lastFrame = drawing;
			clickText = null;
			sliderValues.Clear(); fieldValues.Clear();
		}

		internal static void Record(string kind, string text, Rect rect) => drawing.Add(new Drawn { kind = kind, text = text ?? "", rect = rect });
		// True once for the control the host clicked (by its text; the clickIndex-th of that text).
		internal static bool Clicked(string kind, string text, Rect rect)
		{
			Record(kind, text, rect);
			if (!enabled || clickText == null || text != clickText || seen++ != clickIndex) return false;
			clickText = null;
			clickTaken = true;
			changed = true;
			return true;
		}
		static string Text(GUIContent c) => c?.text ?? "";
		static string Text(Texture t) => t == null ? "" : t.name;

		public static void Label(Rect r, string text) => Record("label", text, r);
		public static void Label(Rect r, string text, GUIStyle s) => Record("label", text, r);
		public static void Label(Rect r, GUIContent c) => Record("label", Text(c), r);
		public static void Label(Rect r, GUIContent c, GUIStyle s) => Record("label", Text(c), r);
		public static void Label(Rect r, Texture t) => Record("texture", Text(t), r);
		public static void Label(Rect r, Texture t, GUIStyle s) => Record("texture", Text(t), r);
		public static void Box(Rect r, string text) => Record("box", text, r);
		public static void Box(Rect r, string text, GUIStyle s) => Record("box", text, r);
		public static void Box(Rect r, Texture t) => Record("box", Text(t), r);
		public static void Box(Rect r, Texture t, GUIStyle s) => Record("box", Text(t), r);
		public static void Box(Rect r, GUIContent c) => Record("box", Text(c), r);
		public static void DrawTexture(Rect r, Texture t) => Record("texture", Text(t), r);
		public static void DrawTexture(Rect r, Texture t, ScaleMode m) => Record("texture", Text(t), r);
		public static void DrawTexture(Rect r, Texture t, ScaleMode m, bool alpha) => Record("texture", Text(t), r);
		public static bool Button(Rect r, string text) => Clicked("button", text, r);
		public static bool Button(Rect r, string text, GUIStyle s) => Clicked("button", text, r);
		public static bool Button(Rect r, GUIContent c) => Clicked("button", Text(c), r);
		public static bool Button(Rect r, GUIContent c, GUIStyle s) => Clicked("button", Text(c), r);
		public static bool Button(Rect r, Texture t) => Clicked("button", Text(t), r);
		public static bool Button(Rect r, Texture t, GUIStyle s) => Clicked("button", Text(t), r);
		public static bool Toggle(Rect r, bool value, string text) => Clicked("toggle", text, r) ? !value : value;
		public static bool Toggle(Rect r, bool value, string text, GUIStyle s) => Toggle(r, value, text);
		public static bool Toggle(Rect r, bool value, GUIContent c) => Toggle(r, value, Text(c));
		public static float HorizontalSlider(Rect r, float value, float left, float right)
		{
			int i = sliders++;
			Record("slider", value.ToString("0.##"), r);
			if (sliderValues.TryGetValue(i, out float v)) { changed = true; return Mathf.Clamp(v, Math.Min(left, right), Math.Max(left, right)); }
			return value;
		}
		public static float HorizontalSlider(Rect r, float value, float left, float right, GUIStyle s, GUIStyle thumb) => HorizontalSlider(r, value, left, right);
		public static float VerticalSlider(Rect r, float value, float top, float bottom) => HorizontalSlider(r, value, top, bottom);
		public static string TextField(Rect r, string text) => TextField(r, text, int.MaxValue);
		public static string TextField(Rect r, string text, int maxLength)
		{
			int i = fields++;
			Record("textfield", text, r);
			if (fieldValues.TryGetValue(i, out string v)) { changed = true; return v.Length > maxLength ? v.Substring(0, maxLength) : v; }
			return text;
		}
		public static string TextField(Rect r, string text, GUIStyle s) => TextField(r, text);
		public static string TextField(Rect r, string text, int maxLength, GUIStyle s) => TextField(r, text, maxLength);
		public static int SelectionGrid(Rect r, int selected, string[] texts, int xCount) => Choose("grid", r, selected, texts);
		public static int SelectionGrid(Rect r, int selected, string[] texts, int xCount, GUIStyle s) => Choose("grid", r, selected, texts);
		public static int Toolbar(Rect r, int selected, string[] texts) => Choose("toolbar", r, selected, texts);
		internal static int Choose(string kind, Rect r, int selected, string[] texts)
		{
			int chosen = selected;
			for (int i = 0; i < texts.Length; i++) if (Clicked(kind, texts[i], r)) chosen = i;
			return chosen;
		}
		public static Vector2 BeginScrollView(Rect r, Vector2 pos, Rect view) => pos;
		public static void EndScrollView() { }
		public static void BeginGroup(Rect r) { }
		public static void EndGroup() { }
		public delegate void WindowFunction(int id);
		public static Rect Window(int id, Rect r, WindowFunction f, string title) { Record("window", title, r); f(id); return r; }
		public static void DragWindow() { }
		public static void FocusControl(string name) { }
		public static void SetNextControlName(string name) { }
	}

	public static class GUILayout
	{
		static readonly Stack<Rect> areas = new Stack<Rect>();
		static Rect Area => areas.Count > 0 ? areas.Peek() : new Rect(0, 0, Screen.width, Screen.height);
		internal static Rect last;
		static Rect Next() => last = Area;

		public static void BeginArea(Rect r) => areas.Push(r);
		public static void BeginArea(Rect r, GUIStyle s) => areas.Push(r);
		public static void BeginArea(Rect r, string text) { Record("box", text, r); areas.Push(r); }
		public static void BeginArea(Rect r, string text, GUIStyle s) => BeginArea(r, text);
		public static void BeginArea(Rect r, Texture t) => areas.Push(r);
		public static void EndArea() { if (areas.Count > 0) areas.Pop(); }
		public static void BeginVertical(params GUILayoutOption[] o) { }
		public static void BeginVertical(GUIStyle s, params GUILayoutOption[] o) { }
		public static void BeginVertical(string text, GUIStyle s, params GUILayoutOption[] o) { }
		public static void EndVertical() { }
		public static void BeginHorizontal(params GUILayoutOption[] o) { }
		public static void BeginHorizontal(GUIStyle s, params GUILayoutOption[] o) { }
		public static void EndHorizontal() { }
		public static void FlexibleSpace() { }
		public static void Space(float pixels) { }
		static void Record(string kind, string text, Rect r) => GUI.Record(kind, text, r);
		public static void Label(string text, params GUILayoutOption[] o) => Record("label", text, Next());
		public static void Label(string text, GUIStyle s, params GUILayoutOption[] o) => Record("label", text, Next());
		public static void Label(GUIContent c, params GUILayoutOption[] o) => Record("label", c.text, Next());
		public static void Label(GUIContent c, GUIStyle s, params GUILayoutOption[] o) => Record("label", c.text, Next());
		public static void Label(Texture t, params GUILayoutOption[] o) => Record("texture", t?.name, Next());
		public static void Label(Texture t, GUIStyle s, params GUILayoutOption[] o) => Record("texture", t?.name, Next());
		public static void Box(string text, params GUILayoutOption[] o) => Record("box", text, Next());
		public static void Box(string text, GUIStyle s, params GUILayoutOption[] o) => Record("box", text, Next());
		public static bool Button(string text, params GUILayoutOption[] o) => GUI.Clicked("button", text, Next());
		public static bool Button(string text, GUIStyle s, params GUILayoutOption[] o) => GUI.Clicked("button", text, Next());
		public static bool Button(GUIContent c, params GUILayoutOption[] o) => GUI.Clicked("button", c.text, Next());
		public static bool Button(GUIContent c, GUIStyle s, params GUILayoutOption[] o) => GUI.Clicked("button", c.text, Next());
		public static bool Button(Texture t, params GUILayoutOption[] o) => GUI.Clicked("button", t?.name, Next());
		public static bool Button(Texture t, GUIStyle s, params GUILayoutOption[] o) => GUI.Clicked("button", t?.name, Next());
		public static int Toolbar(int selected, string[] texts, params GUILayoutOption[] o) => GUI.Choose("toolbar", Next(), selected, texts);
		public static bool Toggle(bool value, string text, params GUILayoutOption[] o) => GUI.Toggle(Next(), value, text);
		public static float HorizontalSlider(float value, float left, float right, params GUILayoutOption[] o) => GUI.HorizontalSlider(Next(), value, left, right);
		public static string TextField(string text, params GUILayoutOption[] o) => GUI.TextField(Next(), text);
		public static Rect Window(int id, Rect r, GUI.WindowFunction f, string title, params GUILayoutOption[] o) => GUI.Window(id, r, f, title);
		public static GUILayoutOption Width(float w) => new GUILayoutOption();
		public static GUILayoutOption Height(float h) => new GUILayoutOption();
		public static GUILayoutOption MinWidth(float w) => new GUILayoutOption();
		public static GUILayoutOption MaxWidth(float w) => new GUILayoutOption();
		public static GUILayoutOption ExpandWidth(bool e) => new GUILayoutOption();
		internal static void Reset() => areas.Clear();
	}

	public static class GUILayoutUtility
	{
		public static Rect GetLastRect() => GUILayout.last;
		public static Rect GetRect(float w, float h) => new Rect(0, 0, w, h);
	}

	public class GUIUtility
	{
		public static int hotControl, keyboardControl;
		public static void RotateAroundPivot(float angle, Vector2 pivot) { }
		public static void ScaleAroundPivot(Vector2 scale, Vector2 pivot) { }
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
		public bool HitTest(Vector3 screenPosition, Camera cam) => HitTest(screenPosition);
		public Rect GetScreenRect() => ScreenRect();
	}

	public class GUIText : GUIElement
	{
		public string text = "";
		public Material material = new Material();
		public int fontSize;
		public FontStyle fontStyle;
		public Font font;
		public TextAnchor anchor;
		public Vector2 pixelOffset;
		public bool richText;
		internal override Rect ScreenRect()
		{
			Vector3 p = transform.position;
			float w = Math.Max(text.Length, 1) * Math.Max(fontSize, 16) * 0.6f, h = Math.Max(fontSize, 16) * 1.5f;
			return new Rect(p.x * Screen.width + pixelOffset.x - w / 2, (1 - p.y) * Screen.height - pixelOffset.y - h / 2, w, h);
		}
	}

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

// Stand-in for Unity's player loop: Awake/OnEnable, a UnityScript's Main (its code outside
// functions) then Start, FixedUpdate, trigger messages, Update, coroutines, Invoke, LateUpdate,
// OnGUI, OnPostRender, end-of-frame destruction and level loading.
// Messages are found by name, public or private, as Unity does; one returning IEnumerator runs as
// a coroutine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	internal static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Object> pendingDestroy = new List<Object>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<Invocation> invokes = new List<Invocation>();
		internal static string levelToLoad;

		internal class Invocation { public MonoBehaviour owner; public string method; public float at, repeat; }

		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		internal static MethodInfo FindMethod(Type t, string name)
		{
			if (methods.TryGetValue((t, name), out MethodInfo m)) return m;
			for (Type x = t; x != null && m == null; x = x.BaseType)
				m = x.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.Where(mi => mi.Name == name && mi.GetParameters().Length <= 1).OrderBy(mi => mi.GetParameters().Length).FirstOrDefault();
			return methods[(t, name)] = m;
		}

		internal static Type FindType(string name) =>
			AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(name) ?? a.GetType("UnityEngine." + name)).FirstOrDefault(t => t != null)
			?? AppDomain.CurrentDomain.GetAssemblies().SelectMany(a => { try { return a.GetTypes(); } catch { return new Type[0]; } }).FirstOrDefault(t => t.Name == name && typeof(Component).IsAssignableFrom(t));

		// Calls a message by name; true if the component has it.
		internal static bool Call(MonoBehaviour mb, string name, object arg = null)
		{
			MethodInfo m = FindMethod(mb.GetType(), name);
			if (m == null) return false;
			object[] args = m.GetParameters().Length == 0 ? null : new[] { arg };
			object r;
			// As in Unity, an exception in a script is logged and the frame goes on.
			try { r = m.Invoke(mb, args); }
			catch (TargetInvocationException e) { Debug.LogException(e.InnerException); return true; }
			if (r is IEnumerator e2) Start(mb, e2, null);
			return true;
		}

		internal static Coroutine Start(MonoBehaviour mb, IEnumerator routine, string name)
		{
			if (!mb.go.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the game object '" + mb.name + "' is inactive!");
				return null;
			}
			var c = new Coroutine { owner = mb, methodName = name };
			c.stack.Push(routine);
			coroutines.Add(c);
			c.Step();
			return c;
		}

		// As Unity's serializer does for a script in a scene: public fields of plain serializable
		// types (strings, arrays, lists, GUIStyle and the like) are never null.
		internal static void Serialize(Component c)
		{
			// Unity also serializes private fields marked SerializeField and fills them the same
			// way; this stub looks at public fields only, so an unset private serialized string or
			// array can stay null here.
			foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
			{
				Type t = f.FieldType;
				if (f.GetValue(c) != null || typeof(Object).IsAssignableFrom(t) || t == typeof(object) || t.IsInterface || t.IsAbstract) continue;
				if (t == typeof(string)) f.SetValue(c, "");
				else if (t.IsArray) f.SetValue(c, Array.CreateInstance(t.GetElementType(), 0));
				else if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>) || t.IsSerializable && t.GetConstructor(Type.EmptyTypes) != null && t.Namespace != "System") f.SetValue(c, Activator.CreateInstance(t));
			}
		}

		// While a scene is being built its objects are only put together; Awake and OnEnable come
		// once the whole scene is there, as when Unity loads a scene.
		static List<Component> building;

		internal static void Added(Component c)
		{
			if (building != null) { building.Add(c); return; }
			if (c is MonoBehaviour mb && c.go.activeInHierarchy && !mb.awoken)
			{
				mb.awoken = true;
				Call(mb, "Awake");
				if (mb.enabled && !mb.destroyed) Call(mb, "OnEnable");
			}
		}

		internal static void Enabled(Behaviour b)
		{
			if (!(b is MonoBehaviour mb)) return;
			if (!mb.awoken) { mb.awoken = true; Call(mb, "Awake"); }
			if (mb.enabled) Call(mb, "OnEnable");
		}

		internal static void Disabled(Behaviour b)
		{
			if (!(b is MonoBehaviour mb)) return;
			if (!mb.go.activeInHierarchy)
			{
				foreach (Coroutine c in coroutines.Where(c => c.owner == mb)) c.done = true;
			}
			if (mb.awoken) Call(mb, "OnDisable");
		}

		static IEnumerable<MonoBehaviour> Live() =>
			objects.ToArray().Where(g => g.activeInHierarchy).SelectMany(g => g.components.ToArray()).OfType<MonoBehaviour>();

		static void Each(string message)
		{
			foreach (MonoBehaviour mb in Live().ToArray())
				if (!mb.destroyed && mb.enabled && mb.go.activeInHierarchy && mb.started) Call(mb, message);
		}

		internal static void Frame()
		{
			Time.BeginFrame();
			Input.BeginFrame();
			foreach (MonoBehaviour mb in Live().ToArray())
				if (!mb.started && mb.enabled && !mb.destroyed && mb.go.activeInHierarchy) { mb.started = true; Call(mb, "Main"); Call(mb, "Start"); }
			// Unity runs FixedUpdate on a fixed timestep, zero or several times in one frame; this
			// stub runs it and Physics.Step exactly once per frame, whatever Time.deltaTime is.
			Each("FixedUpdate");
			Physics.Step();
			Each("Update");
			foreach (Coroutine c in coroutines.ToArray())
				if (!c.done && c.owner.go.activeInHierarchy && !c.owner.destroyed) c.Step();
			coroutines.RemoveAll(c => c.done || c.owner.destroyed);
			foreach (Invocation i in invokes.ToArray().Where(i => i.at <= Time.time))
			{
				i.at += Math.Max(i.repeat, 1e-4f);
				if (!i.owner.destroyed && i.owner.go.activeInHierarchy) Call(i.owner, i.method);
			}
			Each("LateUpdate");
			GUI.BeginFrame();
			// Unity calls OnGUI several times a frame, once per GUI event such as Layout, Repaint
			// or a mouse event; here it runs once, so Event.current.type is only ever Repaint.
			Each("OnGUI");
			GUI.EndFrame();
			foreach (Camera cam in objects.ToArray().Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<Camera>().Where(c => c.enabled).ToArray())
				foreach (MonoBehaviour mb in cam.go.components.OfType<MonoBehaviour>().Where(m => m.enabled && m.started).ToArray()) Call(mb, "OnPostRender");
			// Unity carries out a Destroy before the frame is rendered; here pending objects are
			// destroyed only after OnGUI and OnPostRender have run.
			foreach (Object o in pendingDestroy.ToArray()) DestroyNow(o);
			pendingDestroy.Clear();
			if (levelToLoad != null) LoadNow();
		}

		internal static void DestroyNow(Object o)
		{
			if (o == null) return;
			if (o is GameObject g)
			{
				foreach (Transform t in Descendants(g.transform, true).Reverse().ToArray())
				{
					// Unity also sends OnDestroy to every script on a destroyed object; DestroyNow
					// sends only OnDisable, and only to enabled scripts on active objects.
					foreach (Component c in t.go.components.ToArray()) if (c is MonoBehaviour mb && mb.enabled && t.go.activeInHierarchy) Call(mb, "OnDisable");
					foreach (Component c in t.go.components) c.destroyed = true;
					t.go.destroyed = true;
					objects.Remove(t.go);
				}
				g.transform.parentT?.children.Remove(g.transform);
			}
			else if (o is Component c && !(c is Transform))
			{
				if (c is MonoBehaviour mb && mb.enabled && c.go.activeInHierarchy) Call(mb, "OnDisable");
				c.destroyed = true;
				c.go.components.Remove(c);
			}
			else o.destroyed = true;
			invokes.RemoveAll(i => i.owner.destroyed);
		}

		internal static IEnumerable<Transform> Descendants(Transform t, bool includeInactive)
		{
			if (!includeInactive && !t.go.activeInHierarchy) yield break;
			yield return t;
			foreach (Transform c in t.children.ToArray())
				foreach (Transform d in Descendants(c, includeInactive)) yield return d;
		}

		static void LoadNow()
		{
			string level = levelToLoad;
			levelToLoad = null;
			foreach (GameObject g in objects.ToArray().Where(g => g.transform.parent == null && !g.keep)) DestroyNow(g);
			coroutines.RemoveAll(c => c.owner.destroyed);
			Application.loadedLevelName = level;
			Time.levelLoadedAt = Time.time;
			building = new List<Component>();
			try { SceneManagement.SceneManager.RaiseLoaded(level); }
			finally
			{
				List<Component> built = building;
				building = null;
				foreach (Component c in built) if (!c.destroyed) Added(c);
			}
			foreach (GameObject g in objects.ToArray().Where(g => g.keep))
				g.SendMessage("OnLevelWasLoaded", Application.loadedLevel, SendMessageOptions.DontRequireReceiver);
		}

		internal static void Reset()
		{
			foreach (GameObject g in objects.ToArray()) { g.destroyed = true; foreach (Component c in g.components) c.destroyed = true; }
			objects.Clear(); pendingDestroy.Clear(); coroutines.Clear(); invokes.Clear();
			levelToLoad = null;
			building = null;
		}
	}
}

// Stand-in for Unity's object model: Object (destroyed objects compare equal to null), GameObject,
// Component, Behaviour and Transform, with the members the game calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string objName;
		public virtual string name { get => objName ?? ""; set => objName = value; }
		public int GetInstanceID() => System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);

		static bool IsNull(Object o) => ReferenceEquals(o, null) || o.destroyed;
		public static bool operator ==(Object a, Object b) => IsNull(a) ? IsNull(b) : !IsNull(b) && ReferenceEquals(a, b);
		public static bool operator !=(Object a, Object b) => !(a == b);
		public static implicit operator bool(Object o) => !IsNull(o);
		public override bool Equals(object o) => o is Object u ? this == u : o == null && IsNull(this);
		public override int GetHashCode() => GetInstanceID();
		public override string ToString() => name + " (" + GetType().Name + ")";

		public static void Destroy(Object obj) { if (!IsNull(obj)) Engine.pendingDestroy.Add(obj); }
		public static void Destroy(Object obj, float t)
		{
			if (IsNull(obj)) return;
			if (t <= 0) Destroy(obj);
			else Engine.delayedDestroy.Add((Time.time + t, obj));
		}
		public static void DestroyImmediate(Object obj) { Engine.DestroyNow(obj); }
		public static void DontDestroyOnLoad(Object obj)
		{
			GameObject go = obj as GameObject ?? (obj as Component)?.gameObject;
			if (go != null) go.transform.root.gameObject.keep = true;
		}
		public static T FindObjectOfType<T>() where T : Object => (T)FindObjectOfType(typeof(T));
		public static Object FindObjectOfType(Type t) => FindObjectsOfType(t).FirstOrDefault();
		// The array is of the type asked for, as Unity's is, so "as GUIText[]" works on it.
		public static Object[] FindObjectsOfType(Type t)
		{
			Object[] found = Engine.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).Where(c => !c.destroyed && t.IsInstanceOfType(c)).Cast<Object>()
				.Concat(t.IsAssignableFrom(typeof(GameObject)) ? Engine.objects.Where(g => g.activeInHierarchy) : Enumerable.Empty<Object>()).ToArray();
			Array typed = Array.CreateInstance(t, found.Length);
			found.CopyTo(typed, 0);
			return (Object[])typed;
		}
		public static T[] FindObjectsOfType<T>() where T : Object => FindObjectsOfType(typeof(T)).Cast<T>().ToArray();

		public static Object Instantiate(Object original) => Instantiate(original, Vector3.zero, Quaternion.identity, false);
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => Instantiate(original, position, rotation, true);
		public static T Instantiate<T>(T original) where T : Object => (T)Instantiate((Object)original);
		static Object Instantiate(Object original, Vector3 position, Quaternion rotation, bool place)
		{
			GameObject src = original as GameObject ?? ((Component)original).gameObject;
			GameObject copy = Engine.Clone(src, null);
			if (place) { copy.transform.position = position; copy.transform.rotation = rotation; }
			else { copy.transform.position = src.transform.position; copy.transform.rotation = src.transform.rotation; }
			return original is GameObject ? copy : copy.GetComponent(original.GetType());
		}
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }
	public enum HideFlags { None }

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelfFlag = true;
		internal bool keep;
		public string tag = "Untagged";
		public int layer;
		public bool isStatic;
		public HideFlags hideFlags;

		public GameObject() : this("New Game Object") { }
		public GameObject(string name, params Type[] types)
		{
			this.name = name;
			Engine.objects.Add(this);
			AddComponent(typeof(Transform));
			foreach (Type t in types) AddComponent(t);
		}

		public Transform transform => (Transform)components[0];
		public GameObject gameObject => this;
		public bool activeSelf => activeSelfFlag;
		public bool activeInHierarchy => !destroyed && activeSelfFlag && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		public bool active { get => activeInHierarchy; set => SetActive(value); }
		public void SetActiveRecursively(bool state) { foreach (Transform t in transform.GetComponentsInChildren<Transform>(true)) t.gameObject.SetActive(state); }
		public void SetActive(bool value)
		{
			if (activeSelfFlag == value) return;
			var before = transform.GetComponentsInChildren<Behaviour>(true).Where(b => b.gameObject.activeInHierarchy).ToList();
			activeSelfFlag = value;
			foreach (Behaviour b in transform.GetComponentsInChildren<Behaviour>(true))
			{
				bool now = b.gameObject.activeInHierarchy;
				bool was = before.Contains(b);
				if (was && !now) Engine.Disabled(b);
				else if (!was && now) Engine.Enabled(b);
			}
		}

		public Component AddComponent(Type t)
		{
			foreach (RequireComponent r in t.GetCustomAttributes(typeof(RequireComponent), true))
				if (GetComponent(r.type) == null) AddComponent(r.type);
			Component c = (Component)Activator.CreateInstance(t);
			Engine.Serialize(c);
			c.go = this;
			components.Add(c);
			Engine.Added(c);
			return c;
		}
		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
		public Component AddComponent(string className) => AddComponent(Engine.FindType(className));

		public Component GetComponent(Type t) => components.FirstOrDefault(c => !c.destroyed && t.IsInstanceOfType(c));
		public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));
		public Component GetComponent(string type) => components.FirstOrDefault(c => !c.destroyed && c.GetType().Name == type);
		public Component[] GetComponents(Type t) => components.Where(c => !c.destroyed && t.IsInstanceOfType(c)).ToArray();
		public T[] GetComponents<T>() => components.Where(c => !c.destroyed).OfType<T>().ToArray();
		public Component GetComponentInChildren(Type t) => transform.GetComponentInChildren(t);
		public T GetComponentInChildren<T>() => transform.GetComponentInChildren<T>();
		public Component[] GetComponentsInChildren(Type t, bool includeInactive = false) => transform.GetComponentsInChildren(t, includeInactive);
		public T[] GetComponentsInChildren<T>(bool includeInactive = false) => transform.GetComponentsInChildren<T>(includeInactive);
		public bool CompareTag(string t) => tag == t;

		public void SendMessage(string method) => SendMessage(method, null, SendMessageOptions.RequireReceiver);
		public void SendMessage(string method, object value) => SendMessage(method, value, SendMessageOptions.RequireReceiver);
		public void SendMessage(string method, SendMessageOptions options) => SendMessage(method, null, options);
		public void SendMessage(string method, object value, SendMessageOptions options)
		{
			bool got = false;
			foreach (Component c in components.ToArray())
				if (c is MonoBehaviour mb && !c.destroyed) got |= Engine.Call(mb, method, value);
			if (!got && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + method + " has no receiver!");
		}
		public void BroadcastMessage(string method, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			foreach (Transform t in transform.GetComponentsInChildren<Transform>()) t.gameObject.SendMessage(method, value, SendMessageOptions.DontRequireReceiver);
		}

		public static GameObject Find(string name)
		{
			if (name.Contains('/'))
			{
				string[] parts = name.TrimStart('/').Split('/');
				foreach (GameObject g in Engine.objects.Where(g => g.activeInHierarchy && g.name == parts[0] && g.transform.parent == null))
				{
					Transform t = g.transform.Find(string.Join("/", parts.Skip(1)));
					if (parts.Length == 1) return g;
					if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
				}
				return null;
			}
			return Engine.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
		}
		public static GameObject FindWithTag(string tag) => FindGameObjectWithTag(tag);
		public static GameObject FindGameObjectWithTag(string tag) => Engine.objects.FirstOrDefault(g => g.tag == tag && g.activeInHierarchy);
		public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.objects.Where(g => g.tag == tag && g.activeInHierarchy).ToArray();
	}

	public class Component : Object
	{
		internal GameObject go;
		public GameObject gameObject => go;
		public Transform transform => go?.transform;
		public override string name { get => go.name; set => go.name = value; }
		public string tag { get => go.tag; set => go.tag = value; }
		public bool CompareTag(string t) => go.tag == t;

		public Component GetComponent(Type t) => go.GetComponent(t);
		public T GetComponent<T>() => go.GetComponent<T>();
		public Component GetComponent(string type) => go.GetComponent(type);
		public Component[] GetComponents(Type t) => go.GetComponents(t);
		public T[] GetComponents<T>() => go.GetComponents<T>();
		public Component GetComponentInChildren(Type t) => GetComponentsInChildren(t).FirstOrDefault();
		public T GetComponentInChildren<T>() => GetComponentsInChildren<T>().FirstOrDefault();
		public Component[] GetComponentsInChildren(Type t, bool includeInactive = false) =>
			Engine.Descendants(transform, includeInactive).SelectMany(x => x.go.components).Where(c => !c.destroyed && t.IsInstanceOfType(c)).ToArray();
		public T[] GetComponentsInChildren<T>(bool includeInactive = false) => GetComponentsInChildren(typeof(T), includeInactive).Cast<T>().ToArray();
		public void SendMessage(string method, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) => go.SendMessage(method, value, options);
		public void SendMessage(string method, SendMessageOptions options) => go.SendMessage(method, null, options);
		public void BroadcastMessage(string method, object value = null) => go.BroadcastMessage(method, value);

		// Legacy shortcuts Unity once had on every component.
		public Camera camera => GetComponent<Camera>();
		public Light light => GetComponent<Light>();
		public AudioSource audio => GetComponent<AudioSource>();
		public Animation animation => GetComponent<Animation>();
		public Renderer renderer => GetComponent<Renderer>();
		public Collider collider => GetComponent<Collider>();
		public Rigidbody rigidbody => GetComponent<Rigidbody>();
		public GUIText guiText => GetComponent<GUIText>();
		public GUITexture guiTexture => GetComponent<GUITexture>();
		public ParticleSystem particleSystem => GetComponent<ParticleSystem>();
	}

	public class Behaviour : Component
	{
		bool enabledFlag = true;
		public bool enabled
		{
			get => enabledFlag;
			set
			{
				if (enabledFlag == value) return;
				bool live = go != null && go.activeInHierarchy && !destroyed;
				enabledFlag = value;
				if (live && value) Engine.Enabled(this);
				else if (live) Engine.Disabled(this);
			}
		}
		public bool isActiveAndEnabled => enabledFlag && go.activeInHierarchy;
	}

	public class Transform : Component, IEnumerable
	{
		internal Transform parentT;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition = Vector3.zero;
		Quaternion localRot = Quaternion.identity;
		// Unity keeps a transform's rotation normalized, whatever is assigned.
		public Quaternion localRotation
		{
			get => localRot;
			set { float m = (float)Math.Sqrt(Quaternion.Dot(value, value)); localRot = m > 1e-6f ? new Quaternion(value.x / m, value.y / m, value.z / m, value.w / m) : Quaternion.identity; }
		}
		public Vector3 localScale = Vector3.one;

		public Transform parent
		{
			get => parentT;
			set => SetParent(value, true);
		}
		public void SetParent(Transform p) => SetParent(p, true);
		public void SetParent(Transform p, bool worldPositionStays)
		{
			Vector3 pos = position; Quaternion rot = rotation;
			parentT?.children.Remove(this);
			parentT = p;
			p?.children.Add(this);
			if (worldPositionStays) { position = pos; rotation = rot; }
		}
		public Transform root => parentT == null ? this : parentT.root;
		public int childCount => children.Count;
		public Transform GetChild(int i) => children[i];
		public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();
		public Transform Find(string path)
		{
			Transform t = this;
			foreach (string part in path.Split('/'))
			{
				t = t.children.FirstOrDefault(c => !c.destroyed && c.go.name == part);
				if (t == null) return null;
			}
			return t;
		}
		public Transform FindChild(string path) => Find(path);
		public bool IsChildOf(Transform p) => this == p || (parentT != null && parentT.IsChildOf(p));

		public Matrix4x4 localToWorldMatrix => Matrix4x4.TRS(position, rotation, lossyScale);
		public Vector3 lossyScale => parentT == null ? localScale : Vector3.Scale(parentT.lossyScale, localScale);
		public Vector3 position
		{
			get => parentT == null ? localPosition : parentT.TransformPoint(localPosition);
			set => localPosition = parentT == null ? value : parentT.InverseTransformPoint(value);
		}
		public Quaternion rotation
		{
			get => parentT == null ? localRotation : parentT.rotation * localRotation;
			set => localRotation = parentT == null ? value : Quaternion.Inverse(parentT.rotation) * value;
		}
		public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
		public Vector3 localEulerAngles { get => localRotation.eulerAngles; set => localRotation = Quaternion.Euler(value); }
		public Vector3 forward { get => rotation * Vector3.forward; set => rotation = Quaternion.LookRotation(value); }
		public Vector3 right => rotation * Vector3.right;
		public Vector3 up => rotation * Vector3.up;

		public Vector3 TransformPoint(Vector3 p) => rotation * Vector3.Scale(p, lossyScale) + position;
		public Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 s = lossyScale, v = Quaternion.Inverse(rotation) * (p - position);
			return new Vector3(v.x / s.x, v.y / s.y, v.z / s.z);
		}
		public Vector3 TransformDirection(Vector3 d) => rotation * d;
		public Vector3 TransformDirection(float x, float y, float z) => rotation * new Vector3(x, y, z);
		public Vector3 InverseTransformDirection(Vector3 d) => Quaternion.Inverse(rotation) * d;
		public void Translate(Vector3 d) => position += rotation * d;
		public void Translate(float x, float y, float z) => Translate(new Vector3(x, y, z));
		public void Translate(Vector3 d, Space space) { if (space == Space.World) position += d; else Translate(d); }
		public void Rotate(Vector3 euler) => localRotation = localRotation * Quaternion.Euler(euler);
		public void Rotate(float x, float y, float z) => Rotate(new Vector3(x, y, z));
		public void Rotate(Vector3 euler, Space space) { if (space == Space.World) rotation = Quaternion.Euler(euler) * rotation; else Rotate(euler); }
		public void Rotate(float x, float y, float z, Space space) => Rotate(new Vector3(x, y, z), space);
		public void RotateAround(Vector3 point, Vector3 axis, float angle)
		{
			Quaternion q = Quaternion.AngleAxis(angle, axis);
			position = point + q * (position - point);
			rotation = q * rotation;
		}
		public void LookAt(Transform target) => LookAt(target.position);
		public void LookAt(Vector3 point) { Vector3 d = point - position; if (d.sqrMagnitude > 0) rotation = Quaternion.LookRotation(d); }
		public void DetachChildren() { foreach (Transform c in children.ToList()) c.parent = null; }
	}

	public enum Space { World, Self }
}

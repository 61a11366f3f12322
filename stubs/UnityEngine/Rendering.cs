// Stand-in for what Unity draws with: Camera (Camera.main is the enabled camera tagged
// "MainCamera"), Light, renderers, Material, Texture/Texture2D, Mesh and CombineInstance,
// ParticleSystem, Cloth, the legacy Animation with its AnimationStates, LayerMask and
// RenderSettings. Nothing is drawn; the values are kept for the game to read back.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float fieldOfView = 60, nearClipPlane = 0.3f, farClipPlane = 1000, depth;
		public int cullingMask = -1;
		public Color backgroundColor = Color.black;
		public Rect rect = new Rect(0, 0, 1, 1);
		public static Camera main => Engine.objects.Where(g => g.tag == "MainCamera" && g.activeInHierarchy)
			.Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);
		public Ray ScreenPointToRay(Vector3 p) => new Ray(transform.position, transform.forward);
		public Ray ViewportPointToRay(Vector3 p) => new Ray(transform.position, transform.forward);
		public Vector3 WorldToScreenPoint(Vector3 p) => new Vector3(Screen.width / 2f, Screen.height / 2f, Vector3.Distance(p, transform.position));
	}

	public enum LightType { Spot, Directional, Point }
	public class Light : Behaviour
	{
		public float intensity = 1, range = 10, spotAngle = 30;
		public Color color = Color.white;
		public LightType type = LightType.Point;
	}

	public class Texture : Object { public int width = 1, height = 1; }
	public enum TextureFormat { RGB24, ARGB32, RGBA32 }
	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
		public Texture2D(int width, int height, TextureFormat f, bool mip) : this(width, height) { }
		public void ReadPixels(Rect source, int x, int y) { }
		public void Apply() { }
		public byte[] EncodeToPNG() => Host.BlankPng();
	}
	public class MovieTexture : Texture { public bool isPlaying; public void Play() { isPlaying = true; } public void Stop() { isPlaying = false; } }
	public class RenderTexture : Texture { }
	public class Shader : Object { public static Shader Find(string name) => new Shader { name = name }; }

	public class Material : Object
	{
		public Color color = Color.white;
		public Texture mainTexture;
		public Shader shader;
		public Material() { }
		public Material(Material m) { if (m != null) { color = m.color; mainTexture = m.mainTexture; shader = m.shader; } }
		public Material(Shader s) { shader = s; }
		readonly Dictionary<string, object> props = new Dictionary<string, object>();
		public void SetColor(string p, Color c) { props[p] = c; if (p == "_Color") color = c; }
		public Color GetColor(string p) => p == "_Color" ? color : props.TryGetValue(p, out object v) ? (Color)v : Color.white;
		public void SetFloat(string p, float f) => props[p] = f;
		public float GetFloat(string p) => props.TryGetValue(p, out object v) ? (float)v : 0;
		public void SetTexture(string p, Texture t) { props[p] = t; if (p == "_MainTex") mainTexture = t; }
		public Vector2 mainTextureOffset, mainTextureScale = new Vector2(1, 1);
		public void SetTextureOffset(string p, Vector2 o) { if (p == "_MainTex") mainTextureOffset = o; }
	}

	public class Renderer : Component
	{
		public bool enabled = true, castShadows, receiveShadows;
		public int lightmapIndex = -1;
		public Vector4 lightmapScaleOffset;
		Material[] mats = { new Material() };
		public Material material { get => mats[0]; set => mats[0] = value; }
		public Material sharedMaterial { get => mats[0]; set => mats[0] = value; }
		public Material[] materials { get => mats; set => mats = value; }
		public Material[] sharedMaterials { get => mats; set => mats = value; }
		public Bounds bounds => new Bounds(transform.position, transform.lossyScale);
		public bool isVisible => enabled && gameObject.activeInHierarchy;
	}
	public class MeshRenderer : Renderer { }
	public class SkinnedMeshRenderer : Renderer { public Mesh sharedMesh; }
	public class LineRenderer : Renderer { }
	public class TrailRenderer : Renderer { }

	public class Mesh : Object
	{
		public Vector3[] vertices = new Vector3[0];
		public int[] triangles = new int[0];
		public int vertexCount => vertices.Length;
		public void RecalculateNormals() { }
		public void RecalculateBounds() { }
		public void Clear() { vertices = new Vector3[0]; triangles = new int[0]; }
		// Joins the meshes, each placed by its matrix, into this one.
		public void CombineMeshes(CombineInstance[] combine) => CombineMeshes(combine, true);
		public void CombineMeshes(CombineInstance[] combine, bool mergeSubMeshes)
		{
			var verts = new List<Vector3>(); var tris = new List<int>();
			foreach (CombineInstance ci in combine)
			{
				if (ci.mesh == null) continue;
				int at = verts.Count;
				verts.AddRange(ci.mesh.vertices.Select(v => ci.transform.MultiplyPoint(v)));
				tris.AddRange(ci.mesh.triangles.Select(i => i + at));
			}
			vertices = verts.ToArray(); triangles = tris.ToArray();
		}
	}
	public struct CombineInstance
	{
		public Mesh mesh;
		public Matrix4x4 transform;
		public int subMeshIndex;
	}
	public class MeshFilter : Component
	{
		public Mesh mesh;
		public Mesh sharedMesh { get => mesh; set => mesh = value; }
	}

	public class ParticleSystem : Component
	{
		bool playing;
		public bool isPlaying => playing;
		public bool isStopped => !playing;
		public bool loop = true, playOnAwake = true;
		public float emissionRate = 10, startSpeed = 5, startSize = 1;
		public Color startColor = Color.white;
		public bool enableEmission = true;
		public void Play() { playing = true; }
		public void Play(bool withChildren) => Play();
		public void Stop() { playing = false; }
		public void Stop(bool withChildren) => Stop();
		public void Pause() { playing = false; }
		public void Emit(int count) { }
	}
	public class ParticleEmitter : Component { public bool emit = true; }

	public class Cloth : Component
	{
		public bool enabled = true;
		public Vector3 externalAcceleration, randomAcceleration;
		public float damping, stiffnessFrequency = 10, useGravity;
	}

	public enum WrapMode { Once = 1, Loop = 2, PingPong = 4, Default = 0, ClampForever = 8 }
	public enum PlayMode { StopSameLayer, StopAll }
	public enum QueueMode { CompleteOthers, PlayNow }
	public enum AnimationBlendMode { Blend, Additive }

	public class AnimationState
	{
		public string name;
		public float length = 1, speed = 1, weight = 1, normalizedTime;
		public int layer;
		public bool enabled;
		public WrapMode wrapMode;
		public AnimationBlendMode blendMode;
		internal float startedAt = -1;
		public AnimationClip clip;
		public float time
		{
			get => startedAt < 0 ? 0 : (Time.time - startedAt) * speed;
			set => startedAt = Time.time - value / (speed == 0 ? 1 : speed);
		}
		internal bool Playing(WrapMode fallback)
		{
			if (startedAt < 0) return false;
			WrapMode w = wrapMode == WrapMode.Default ? fallback : wrapMode;
			return w == WrapMode.Loop || w == WrapMode.PingPong || w == WrapMode.ClampForever || time < length;
		}
	}
	public class AnimationClip : Object { public float length = 1; public WrapMode wrapMode; }

	// Legacy Animation: a state per clip name, made on first use; a state plays for its length.
	public class Animation : Behaviour, IEnumerable
	{
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		public AnimationClip clip;
		public bool playAutomatically = true, animatePhysics;
		public WrapMode wrapMode;
		public AnimationState this[string name]
		{
			get
			{
				if (!states.TryGetValue(name, out AnimationState s)) states[name] = s = new AnimationState { name = name };
				return s;
			}
		}
		public void AddClip(AnimationClip c, string name) => this[name].length = c.length;
		public bool isPlaying => states.Values.Any(s => s.Playing(wrapMode));
		public bool IsPlaying(string name) => states.TryGetValue(name, out AnimationState s) && s.Playing(wrapMode);
		public bool Play() => Play(clip != null ? clip.name : states.Keys.FirstOrDefault() ?? "");
		public bool Play(string name) => Play(name, PlayMode.StopSameLayer);
		public bool Play(string name, PlayMode mode)
		{
			AnimationState s = this[name];
			foreach (AnimationState o in states.Values) if (o != s && (mode == PlayMode.StopAll || o.layer == s.layer)) o.startedAt = -1;
			s.startedAt = Time.time; s.enabled = true;
			Host.animations.Add(name);
			return true;
		}
		public bool Play(PlayMode mode) => Play();
		public void CrossFade(string name) => Play(name);
		public void CrossFade(string name, float fade) => Play(name);
		public void CrossFade(string name, float fade, PlayMode mode) => Play(name, mode);
		public void Blend(string name, float weight = 1, float fade = 0.3f) => this[name].weight = weight;
		public AnimationState PlayQueued(string name) { Play(name); return this[name]; }
		public AnimationState CrossFadeQueued(string name) { Play(name); return this[name]; }
		public AnimationState CrossFadeQueued(string name, float fade, QueueMode q) { Play(name); return this[name]; }
		public void Stop() { foreach (AnimationState s in states.Values) { s.startedAt = -1; s.enabled = false; } }
		public void Stop(string name) { this[name].startedAt = -1; this[name].enabled = false; }
		public void Rewind() { foreach (AnimationState s in states.Values) if (s.startedAt >= 0) s.startedAt = Time.time; }
		public void Sample() { }
		public IEnumerator GetEnumerator() => states.Values.ToList().GetEnumerator();
	}

	public class Animator : Behaviour
	{
		public float speed = 1;
		public void SetBool(string n, bool v) { }
		public void SetTrigger(string n) { }
		public void Play(string n) { Host.animations.Add(n); }
	}

	public struct LayerMask
	{
		public int value;
		public static implicit operator int(LayerMask m) => m.value;
		public static implicit operator LayerMask(int v) => new LayerMask { value = v };
		public static int NameToLayer(string name) => Array.IndexOf(layerNames, name);
		public static string LayerToName(int layer) => layer >= 0 && layer < layerNames.Length ? layerNames[layer] : "";
		public static int GetMask(params string[] names) => names.Aggregate(0, (m, n) => m | 1 << NameToLayer(n));
		internal static string[] layerNames = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "", "Player", "Sight" };
	}

	public static class RenderSettings
	{
		public static bool fog;
		public static float fogDensity = 0.01f, fogStartDistance, fogEndDistance = 300;
		public static Color fogColor = Color.grey, ambientLight = Color.grey;
	}

	public class LightmapData { public Texture2D lightmapFar, lightmapNear, lightmapColor, lightmapDir; }
	public static class LightmapSettings { public static LightmapData[] lightmaps = new LightmapData[0]; }

	public static class QualitySettings
	{
		public static int GetQualityLevel() => level;
		public static void SetQualityLevel(int l) { level = l; }
		public static void SetQualityLevel(int l, bool expensive) { level = l; }
		static int level = 3;
		public static string[] names = { "Fastest", "Fast", "Simple", "Good", "Beautiful", "Fantastic" };
	}

	public class Resources
	{
		public static Object Load(string path) => new Object { name = path };
		public static Object Load(string path, Type t) => (Object)Activator.CreateInstance(t);
		public static T Load<T>(string path) where T : Object, new() => new T { name = path };
		public static void UnloadUnusedAssets() { }
	}
}

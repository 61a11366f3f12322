// Stand-in for what Unity draws with: Camera (Camera.main is the enabled camera tagged
// "MainCamera"), Light, renderers, Material, Texture/Texture2D, Mesh and CombineInstance,
// ParticleSystem, Cloth, the legacy Animation with its AnimationStates, LayerMask and lightmaps.
// Nothing is drawn; the values are kept for the game to read back.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float fieldOfView = 60;
		public int cullingMask = -1;
		public static Camera main => Engine.objects.Where(g => g.tag == "MainCamera" && g.activeInHierarchy)
			.Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);
	}

	public class Light : Behaviour
	{
		public float range = 10;
	}

	public class Texture : Object { }
	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { }
		public void ReadPixels(Rect source, int x, int y) { }
		public void Apply() { }
	}

	public class Material : Object
	{
		public Color color = Color.white;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		Material[] mats = { new Material() };
		public Material material { get => mats[0]; set => mats[0] = value; }
		public Material sharedMaterial => mats[0];
		public Material[] materials { get => mats; set => mats = value; }
	}
	public class MeshRenderer : Renderer { }
	public class SkinnedMeshRenderer : Renderer { }

	public class Mesh : Object
	{
		public Vector3[] vertices = new Vector3[0];
		public int[] triangles = new int[0];
		public int vertexCount => vertices.Length;
		// Joins the meshes, each placed by its matrix, into this one.
		public void CombineMeshes(CombineInstance[] combine)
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
	}
	public class MeshFilter : Component
	{
		public Mesh mesh;
		public Mesh sharedMesh { get => mesh; set => mesh = value; }
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }
		public Color startColor = Color.white;
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class Cloth : Component
	{
		public bool enabled = true;
		public Vector3 externalAcceleration, randomAcceleration;
	}

	public enum WrapMode { Once = 1, Loop = 2, PingPong = 4, Default = 0, ClampForever = 8 }

	public class AnimationState
	{
		public float length = 1, speed = 1;
		public int layer;
		public WrapMode wrapMode;
	}

	// Legacy Animation: a state per clip name, made on first use; the clips played are recorded.
	public class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		public AnimationState this[string name]
		{
			get
			{
				if (!states.TryGetValue(name, out AnimationState s)) states[name] = s = new AnimationState();
				return s;
			}
		}
		public bool Play(string name)
		{
			Host.animations.Add(name);
			return true;
		}
		public void CrossFade(string name) => Play(name);
		public void CrossFade(string name, float fade) => Play(name);
		public void Stop(string name) { }
	}

	public struct LayerMask
	{
		public int value;
		public static implicit operator int(LayerMask m) => m.value;
		public static implicit operator LayerMask(int v) => new LayerMask { value = v };
	}

	public class LightmapData { public Texture2D lightmapFar, lightmapNear; }
	public static class LightmapSettings { public static LightmapData[] lightmaps = new LightmapData[0]; }
}

// The player's side for the tests: a fresh engine for each test, the build's level list, and
// scenes built when their level loads, as the example does for the menu.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

public abstract class Play : IDisposable
{
	protected readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
	/// <summary>Where a test's scene lacks what a surviving script looks for, as the real one may.</summary>
	protected bool errorsExpected;

	// Unity logs a script's exception and goes on; a test fails on any it did not expect.
	public void Dispose()
	{
		if (!errorsExpected) Xunit.Assert.Empty(Host.Errors);
	}

	protected Play()
	{
		Host.Reset();
		ScoreServices.ScoreServer.Reset();
		Application.levels = new[] { "menu", "scene_1", "scene_1_extended", "scene_2_extended", "scene_3_extended", "scene_4_extended", "gameover", "results", "outside" };
		scenes["menu"] = () => MenuScene.Build();
		SceneManager.sceneLoaded += (scene, mode) => { if (scenes.TryGetValue(scene.name, out Action build)) build(); };
	}

	/// <summary>The "results" scene: the texts the win scripts write and the submit buttons.</summary>
	protected static void ResultsScene()
	{
		foreach (string name in new[] { "Results", "Controls", "Submit?", "Yes", "No", "BACK TO MENU" })
		{
			GUIText text = new GameObject(name, typeof(AudioSource)).AddComponent<GUIText>();
			text.text = name;
			text.enabled = name == "Results";
			if (name == "Yes" || name == "No" || name == "BACK TO MENU") text.gameObject.AddComponent<SubmitScore>();
		}
	}

	/// <summary>
	/// Fills a script's unset scene references with plain objects, as a scene holds them: a game
	/// object with animation, audio and a renderer, a light, a cloth, an audio source with a clip.
	/// </summary>
	protected static void Wire(MonoBehaviour script)
	{
		foreach (System.Reflection.FieldInfo f in script.GetType().GetFields())
		{
			Type t = f.FieldType.IsArray ? f.FieldType.GetElementType() : f.FieldType;
			object current = f.GetValue(script);
			if (current is Array a && a.Length > 0 || current != null && !(current is Array) && !(current is UnityEngine.Object o && o == null)) continue;
			object made = null;
			GameObject g = new GameObject(f.Name);
			if (t == typeof(GameObject)) { g.AddComponent<Animation>(); g.AddComponent<AudioSource>(); g.AddComponent<MeshRenderer>(); made = g; }
			else if (t == typeof(AudioSource)) { AudioSource s = g.AddComponent<AudioSource>(); s.clip = Clip(f.Name, 1); g.AddComponent<Animation>(); made = s; }
			else if (t == typeof(Light) || t == typeof(Cloth) || t == typeof(Transform)) { made = t == typeof(Transform) ? g.transform : g.AddComponent(t); g.AddComponent<Animation>(); }
			else if (t == typeof(AudioClip)) made = Clip(f.Name, 1);
			else if (t == typeof(Material)) made = new Material();
			else { UnityEngine.Object.Destroy(g); continue; }
			if (f.FieldType.IsArray) { Array one = Array.CreateInstance(t, 1); one.SetValue(made, 0); made = one; }
			f.SetValue(script, made);
		}
	}

	/// <summary>A trigger zone with an AudioSource, a cube of the size at the spot.</summary>
	protected static GameObject Zone(string name, Vector3 at, float size = 2)
	{
		GameObject zone = new GameObject(name, typeof(AudioSource));
		zone.transform.position = at;
		zone.AddComponent<BoxCollider>().isTrigger = true;
		zone.GetComponent<BoxCollider>().size = Vector3.one * size;
		return zone;
	}

	/// <summary>Something on the wall right in front of the player, where the Sight collider reaches it.</summary>
	protected static GameObject Ahead(string name) => Zone(name, new Vector3(0, 1.6f, 1.5f), 0.5f);

	protected static GameObject Make(string name, params Type[] components) => new GameObject(name, components);

	protected static T Add<T>(GameObject go) where T : Component => go.AddComponent<T>();

	protected static AudioClip Clip(string name, float length = 1) => new AudioClip(name, length);
}

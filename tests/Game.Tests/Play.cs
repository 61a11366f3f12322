// The player's side for the tests: a fresh engine for each test, the build's level list, and
// scenes built when their level loads, as the example does for the menu.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

public abstract class Play : IDisposable
{
	protected readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
	// Unity logs a script's exception and goes on; a test fails on any it did not expect.
	public void Dispose()
	{
		Assert.Empty(Host.Errors);
	}

	protected Play()
	{
		Host.Reset();
		ScoreServices.ScoreServer.Reset();
		Application.levels = new[] { "menu", "scene_1", "scene_1_extended", "scene_2_extended", "scene_3_extended", "scene_4_extended", "gameover", "results", "outside" };
		scenes["menu"] = () => MenuScene.Build();
		SceneManager.sceneLoaded += (scene, mode) => { if (scenes.TryGetValue(scene.name, out Action build)) build(); };
	}

	// The "results" scene: the score text, the Submit? choice, the name and token fields and the
	// messages, each button a GUIText with its SubmitScore.
	protected static void ResultsScene(bool kong)
	{
		GUIText Text(string name, bool on = false)
		{
			GUIText t = new GameObject(name, typeof(AudioSource)).AddComponent<GUIText>();
			t.text = name; t.enabled = on;
			return t;
		}
		Text("Results", true); Text("Controls"); Text("Submit?");
		GUIText yes = Text("Yes"), no = Text("No"), back = Text("BACK TO MENU"), submit = Text("Submit"), cancel = Text("Cancel");
		GUIText verify = Text("Could not verify"), sent = Text("Score sent!"), notSent = Text("Could not send"), score = Text("Your score", true);
		foreach (GUIText b in new[] { yes, no, back, submit, cancel })
		{
			SubmitScore s = b.gameObject.AddComponent<SubmitScore>();
			s.isKong = kong; s.isGameJolt = !kong;
			s.otherButton = b == yes ? no : yes;
			s.submitButtonText = submit; s.cancelButtonText = cancel; s.couldNotVerifyText = verify; s.scoreSentText = sent;
			s.couldNotSendText = notSent; s.scoreText = score; s.submitScoreQuestion = GameObject.Find("Submit?").GetComponent<GUIText>();
		}
		yes.GetComponent<SubmitScore>().yesButton = true;
		no.GetComponent<SubmitScore>().noButton = back.GetComponent<SubmitScore>().noButton = true;
		submit.GetComponent<SubmitScore>().submitButton = true;
		submit.GetComponent<SubmitScore>().canSubmit = true;
		submit.gameObject.AddComponent<CallScoreScript>();
		cancel.GetComponent<SubmitScore>().cancelButton = true;
		cancel.GetComponent<SubmitScore>().canLeave = true;
	}

	// Yes, then the name and token typed into the fields it shows, then Submit.
	protected static void Submit(string token)
	{
		Host.ClickObject(GameObject.Find("Yes"));
		Assert.True(Host.Shows("Username:"));
		Host.TypeInto(0, "Linda");
		Host.TypeInto(1, token);
		Host.Step();
		Host.ClickObject(GameObject.Find("Submit"));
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

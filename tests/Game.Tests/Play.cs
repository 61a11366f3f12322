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

	protected static GameObject Make(string name, params Type[] components) => new GameObject(name, components);

	protected static T Add<T>(GameObject go) where T : Component => go.AddComponent<T>();

	protected static AudioClip Clip(string name, float length = 1) => new AudioClip(name, length);
}

// The start: plays the Unity player for the game. It builds the "menu" scene, runs frames, prints
// what the menu draws, clicks Play and then Timed Mode, and prints the level that loaded.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program
{
	public static int Main()
	{
		Application.levels = new[] { "menu", "scene_1", "scene_1_extended", "scene_2_extended", "scene_3_extended", "scene_4_extended", "gameover", "results" };
		SceneManager.sceneLoaded += (scene, mode) =>
		{
			Console.WriteLine("Loaded level: " + scene.name);
			if (scene.name == "menu") MenuScene.Build();
		};
		Host.Load("menu");
		Host.Step(2);
		Print("The menu shows:");
		foreach (string button in new[] { "Play", "Timed Mode" })
		{
			Console.WriteLine("> click " + button);
			if (!Host.Click(button)) { Console.WriteLine("  no control shows " + button); return 1; }
			Host.Step();
		}
		Host.Seconds(0.5f);
		Console.WriteLine("Sounds played: " + string.Join(", ", Host.played));
		return Application.loadedLevelName == "scene_1" ? 0 : 1;
	}

	static void Print(string title)
	{
		Console.WriteLine(title);
		foreach (Drawn d in Host.Drawn.Where(d => d.text.Trim().Length > 0))
			Console.WriteLine("  " + d.kind + ": " + d.text.Trim().Split('\n')[0]);
	}
}

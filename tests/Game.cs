// Test helpers: load a scene as the host does, from empty prefs, and run its frames.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Game
{
	public static void Start(string scene, params (string key, object value)[] prefs)
	{
		System.Environment.SetEnvironmentVariable("UNITY_PREFS_FILE", null);
		Scenes.RegisterAll();
		Engine.Reset();
		PlayerPrefs.DeleteAll();
		foreach (var p in prefs)
			if (p.value is int i) PlayerPrefs.SetInt(p.key, i); else PlayerPrefs.SetString(p.key, (string)p.value);
		Engine.LoadScene(scene);
		Run(0.1f);
	}

	/// A second start of the scene, keeping the prefs.
	public static void Restart(string scene) { Engine.LoadScene(scene); Run(0.1f); }

	public static void Run(float seconds) { Engine.Run(seconds); }

	public static void Do(params string[] lines)
	{
		foreach (string line in lines) { Program.Execute(line); Run(0.05f); }
	}

	public static string Text(string name) { return GameObject.Find(name).GetComponent<Text>().text; }

	public static bool Shown(string canvas) { return GameObject.Find(canvas).GetComponent<Canvas>().enabled; }

	public static bool Active(string name) { return GameObject.Find(name) != null; }
}

// Host example, standing in for the Unity player: it loads the scene named on the command line, runs
// frames in real time and passes on the input read from stdin, a command a line:
//   tap NAME | send NAME METHOD [ARG] | swipe up|down | key escape | axis NAME VALUE
//   slide NAME VALUE | move NAME X Y Z | wait SECONDS | show [NAME] | pref KEY | quit
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;
using UnitySampleAssets.CrossPlatformInput;

public static class Program
{
	const float FrameTime = 1f / 60f;
	static readonly Stopwatch clock = Stopwatch.StartNew();
	static double lastFrame;

	public static int Main(string[] args)
	{
		Scenes.RegisterAll();
		Engine.Reset();
		Engine.LoadScene(args.Length > 0 ? string.Join(" ", args) : "main");
		var lines = new BlockingCollection<string>();
		new Thread(() => { string l; while ((l = Console.ReadLine()) != null) lines.Add(l); lines.CompleteAdding(); }) { IsBackground = true }.Start();
		lastFrame = clock.Elapsed.TotalSeconds;
		while (!Engine.QuitRequested)
		{
			// A frame after each command, as a player's taps come on separate frames.
			if (lines.TryTake(out string line)) { Console.WriteLine("> " + line); Execute(line); }
			else if (lines.IsCompleted) break;
			if (!Engine.QuitRequested) Step();
		}
		PlayerPrefs.Save();
		return 0;
	}

	// One frame of the real time elapsed since the last, at about 60 frames a second.
	static void Step()
	{
		double wait = lastFrame + FrameTime - clock.Elapsed.TotalSeconds;
		if (wait > 0) Thread.Sleep(TimeSpan.FromSeconds(wait));
		double now = clock.Elapsed.TotalSeconds;
		Engine.Frame((float)Math.Min(now - lastFrame, 0.1));
		lastFrame = now;
	}

	public static void Execute(string line)
	{
		string[] w = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0) return;
		string arg = string.Join(" ", w.Skip(1));
		switch (w[0])
		{
			case "tap":
				GameObject go = GameObject.Find(arg);
				Button button = go == null ? null : go.GetComponent<Button>();
				if (button == null) Console.WriteLine("no active button " + arg);
				else if (!button.enabled || !button.interactable) Console.WriteLine(arg + " is not interactable");
				// The player's event system logs an exception from a handler and carries on.
				else try { button.onClick.Invoke(); } catch (Exception e) { UnityEngine.Debug.Log(e); }
				break;
			case "send":
				GameObject target = GameObject.Find(w[1]);
				if (target == null) Console.WriteLine("no active object " + w[1]);
				else target.SendMessage(w[2], w.Length > 3 ? string.Join(" ", w.Skip(3)) : null);
				break;
			case "swipe":
				float dy = w[1] == "up" ? 400 : -400;
				Input.QueueTouch(TouchPhase.Began, new Vector2(500, 900));
				Input.QueueTouch(TouchPhase.Ended, new Vector2(500, 900 + dy));
				break;
			case "key":
				Input.PressKey(KeyCode.Escape);
				break;
			case "axis":
				CrossPlatformInputManager.SetAxis(w[1], float.Parse(w[2], CultureInfo.InvariantCulture));
				break;
			case "slide":
				GameObject slider = GameObject.Find(w[1]);
				if (slider == null) Console.WriteLine("no active object " + w[1]);
				else slider.GetComponent<Slider>().value = F(w[2]);
				break;
			case "move":
				GameObject moved = GameObject.Find(w[1]);
				if (moved == null) Console.WriteLine("no active object " + w[1]);
				else moved.transform.position = new Vector3(F(w[2]), F(w[3]), F(w[4]));
				break;
			case "wait":
				double until = clock.Elapsed.TotalSeconds + F(w[1]);
				while (clock.Elapsed.TotalSeconds < until && !Engine.QuitRequested) Step();
				break;
			case "show":
				Console.Write(Screen(arg));
				break;
			case "pref":
				Console.WriteLine(arg + " = " + Pref(arg));
				break;
			case "quit":
				Application.Quit();
				break;
			default:
				Console.WriteLine("unknown command " + w[0]);
				break;
		}
	}

	static float F(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	public static string Pref(string key)
	{
		if (!PlayerPrefs.HasKey(key)) return "(none)";
		if (PlayerPrefs.GetInt(key, int.MinValue) != int.MinValue) return PlayerPrefs.GetInt(key).ToString();
		if (!float.IsNaN(PlayerPrefs.GetFloat(key, float.NaN))) return PlayerPrefs.GetFloat(key).ToString(CultureInfo.InvariantCulture);
		return "\"" + PlayerPrefs.GetString(key) + "\"";
	}

	/// Each Canvas with its enabled state, each active Text, and buttons that are off and images hidden, under the named object or in the scene.
	public static string Screen(string under = "")
	{
		var text = new System.Text.StringBuilder();
		var roots = string.IsNullOrEmpty(under) ? Engine.AllObjects().Where(g => g.transform.parent == null) : new[] { GameObject.Find(under) }.Where(g => g != null);
		foreach (GameObject root in roots)
			foreach (Transform t in root.GetComponentsInChildren<Transform>())
			{
				string path = Path(t);
				Canvas canvas = t.GetComponent<Canvas>();
				if (canvas != null) text.AppendLine("[" + path + (canvas.enabled ? "]" : "] (hidden)"));
				Text label = t.GetComponent<Text>();
				if (label != null) text.AppendLine("  " + path + ": " + label.text);
				Button button = t.GetComponent<Button>();
				if (button != null && (!button.enabled || !button.interactable)) text.AppendLine("  " + path + " (button off)");
				Image image = t.GetComponent<Image>();
				if (image != null && !image.enabled) text.AppendLine("  " + path + " (image hidden)");
			}
		return text.ToString();
	}

	static string Path(Transform t) { return t.parent == null ? t.name : Path(t.parent) + "/" + t.name; }
}

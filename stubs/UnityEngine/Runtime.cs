// Stand-in for the Unity engine: time, input, application, scene loading, player prefs and Social.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		static float frameDelta;
		internal static bool inFixed;
		public static float timeScale = 1f;
		/// <summary>
		/// Inside FixedUpdate this still gives the frame time, while Unity returns fixedTime there.
		/// </summary>
		public static float time { get; private set; }
		public static float fixedTime { get; internal set; }
		public static float fixedDeltaTime = 0.02f;
		public static float deltaTime { get { return inFixed ? fixedDeltaTime : frameDelta; } }

		internal static void Reset() { time = fixedTime = 0; timeScale = 1f; frameDelta = 0; }
		internal static void BeginFrame(float realDelta)
		{
			frameDelta = realDelta * timeScale;
			time += frameDelta;
		}
	}

	public enum KeyCode { None, Escape }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input
	{
		static readonly Queue<Touch> pendingTouches = new Queue<Touch>();
		static readonly HashSet<KeyCode> pendingKeys = new HashSet<KeyCode>();
		static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		static Touch[] frameTouches = new Touch[0];

		/// Host input: the key counts as pressed in the next frame.
		public static void PressKey(KeyCode key) { pendingKeys.Add(key); }
		/// Host input: each queued touch is seen in a frame of its own, in order.
		public static void QueueTouch(TouchPhase phase, Vector2 position) { pendingTouches.Enqueue(new Touch { phase = phase, position = position }); }

		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
		public static int touchCount { get { return frameTouches.Length; } }
		public static Touch[] touches { get { return frameTouches; } }

		internal static void Reset() { pendingTouches.Clear(); pendingKeys.Clear(); keysDown.Clear(); frameTouches = new Touch[0]; }
		internal static void BeginFrame()
		{
			keysDown.UnionWith(pendingKeys);
			pendingKeys.Clear();
			// At most one touch is seen per frame and its fingerId is always 0, whereas Unity
			// reports every touch of the frame together.
			frameTouches = pendingTouches.Count > 0 ? new[] { pendingTouches.Dequeue() } : new Touch[0];
		}
		internal static void EndFrame() { keysDown.Clear(); }
	}

	public static class Application
	{
		public static void LoadLevel(string name) { Engine.RequestScene(name); }
		public static void Quit() { Engine.QuitRequested = true; PlayerPrefs.Save(); }
		/// <summary>
		/// Only prints the URL; Unity opens it in the browser.
		/// </summary>
		public static void OpenURL(string url) { Console.WriteLine("OpenURL: " + url); }
	}

	/// PlayerPrefs kept in the file named by UNITY_PREFS_FILE, a line each: TYPE KEY VALUE, TYPE being
	/// int, float or string. Without the setting they live in memory only.
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();
		static bool changed;

		static string File { get { return Environment.GetEnvironmentVariable("UNITY_PREFS_FILE"); } }

		public static void Load()
		{
			values.Clear();
			changed = false;
			if (string.IsNullOrEmpty(File) || !System.IO.File.Exists(File)) return;
			foreach (string line in System.IO.File.ReadAllLines(File))
			{
				string[] parts = line.Split(new[] { ' ' }, 3);
				if (parts.Length < 2) continue;
				string v = parts.Length > 2 ? parts[2] : "";
				if (parts[0] == "int") values[parts[1]] = int.Parse(v, CultureInfo.InvariantCulture);
				else if (parts[0] == "float") values[parts[1]] = float.Parse(v, CultureInfo.InvariantCulture);
				else values[parts[1]] = v;
			}
		}

		public static void Save()
		{
			changed = false;
			if (string.IsNullOrEmpty(File)) return;
			System.IO.File.WriteAllLines(File, values.OrderBy(p => p.Key, StringComparer.Ordinal).Select(p =>
				(p.Value is int ? "int " : p.Value is float ? "float " : "string ") + p.Key + " " + Convert.ToString(p.Value, CultureInfo.InvariantCulture)));
		}

		internal static void SaveIfChanged() { if (changed) Save(); }

		static void Set(string key, object value) { values[key] = value; changed = true; }
		public static void SetInt(string key, int value) { Set(key, value); }
		public static void SetFloat(string key, float value) { Set(key, value); }
		public static void SetString(string key, string value) { Set(key, value); }
		public static int GetInt(string key, int defaultValue = 0) { return values.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
		public static float GetFloat(string key, float defaultValue = 0f) { return values.TryGetValue(key, out object v) && v is float f ? f : defaultValue; }
		public static string GetString(string key, string defaultValue = "") { return values.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }
		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static void DeleteAll() { values.Clear(); changed = true; }
	}

	public static class Social
	{
		/// The scores reported to each leaderboard, newest last.
		public static readonly Dictionary<string, List<long>> Boards = new Dictionary<string, List<long>>();

		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			if (!Boards.ContainsKey(board)) Boards[board] = new List<long>();
			Boards[board].Add(score);
			// Always reports success at once with no signed-in user, whereas Unity's result
			// depends on the platform.
			if (callback != null) callback(true);
		}

		public static void ShowLeaderboardUI()
		{
			// Prints the stored scores to the console instead of showing a platform UI.
			Console.WriteLine("Leaderboards:" + (Boards.Count == 0 ? " none" : ""));
			foreach (var board in Boards) Console.WriteLine("  " + board.Key + ": " + string.Join(", ", board.Value));
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static void LoadScene(string sceneName) { Engine.RequestScene(sceneName); }
	}
}

namespace UnityEngine.SocialPlatforms
{
	public interface ILeaderboard { }
}

namespace UnityEngine.Events
{
	public delegate void UnityAction();
	public delegate void UnityAction<T0>(T0 arg0);

	public class UnityEvent
	{
		readonly List<UnityAction> listeners = new List<UnityAction>();
		public void AddListener(UnityAction call) { listeners.Add(call); }
		public void RemoveListener(UnityAction call) { listeners.Remove(call); }
		public void Invoke() { foreach (UnityAction a in listeners.ToList()) a(); }
	}

	public class UnityEvent<T0>
	{
		readonly List<UnityAction<T0>> listeners = new List<UnityAction<T0>>();
		public void AddListener(UnityAction<T0> call) { listeners.Add(call); }
		public void RemoveListener(UnityAction<T0> call) { listeners.Remove(call); }
		public void Invoke(T0 arg) { foreach (UnityAction<T0> a in listeners.ToList()) a(arg); }
	}
}

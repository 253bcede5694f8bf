// Test helpers: load a scene as the host does, from empty prefs, and run its frames.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Game
{
	public static void Start(string scene, params (string key, object value)[] prefs) { Start(scene, null, prefs); }

	/// Starts the scene from empty prefs and fresh script statics, its requests going to the server
	/// (or to a closed port).
	public static void Start(string scene, Server server, params (string key, object value)[] prefs)
	{
		System.Environment.SetEnvironmentVariable("UNITY_PREFS_FILE", null);
		System.Environment.SetEnvironmentVariable("GAME_SERVER_URL", server == null ? "http://127.0.0.1:9" : server.Url);
		SpinningManager.ShowCoinCounting = SpinningManager.wantCheckPassResult = SpinningManager.bNoInternetAccess = false;
		SpinningManager.nCountStep = 1000;
		SpinningManager.TotalWon = 0;
		CountDownManager.StopCountFlag = true;
		CoinCouting.DisableMoneyFalling = false;
		LocalNotification.Scheduled.Clear();
		Social.Boards.Clear();
		Scenes.RegisterAll();
		Engine.Reset();
		PlayerPrefs.DeleteAll();
		foreach (var p in prefs)
			if (p.value is int i) PlayerPrefs.SetInt(p.key, i);
			else if (p.value is float f) PlayerPrefs.SetFloat(p.key, f);
			else PlayerPrefs.SetString(p.key, (string)p.value);
		Engine.LoadScene(scene);
		Run(0.1f);
	}

	/// A second start of the scene, keeping the prefs.
	public static void Restart(string scene) { Engine.LoadScene(scene); Run(0.1f); }

	public static void Run(float seconds) { Engine.Run(seconds); }

	/// Runs frames in real time, for the scripts that count wall-clock seconds; stops early once done.
	public static void RunReal(float seconds, System.Func<bool> done = null)
	{
		var clock = System.Diagnostics.Stopwatch.StartNew();
		double last = 0;
		while (clock.Elapsed.TotalSeconds < seconds && (done == null || !done()))
		{
			System.Threading.Thread.Sleep(10);
			double now = clock.Elapsed.TotalSeconds;
			Engine.Frame((float)(now - last));
			last = now;
		}
	}


	public static void Do(params string[] lines)
	{
		foreach (string line in lines) { Program.Execute(line); Run(0.05f); }
	}

	/// Types the keys on the active bet board, "|" standing for Bet.
	public static void Keys(string keys)
	{
		foreach (char c in keys) Do(c == '|' ? "tap Bet" : "tap Key" + c);
	}

	/// What the action prints to the console, the server stand-in's lines included.
	public static string Output(System.Action action)
	{
		var output = new System.IO.StringWriter();
		System.Console.SetOut(output);
		try { action(); }
		finally { System.Console.SetOut(new System.IO.StreamWriter(System.Console.OpenStandardOutput()) { AutoFlush = true }); }
		return output.ToString();
	}

	public static string Text(string name) { return GameObject.Find(name).GetComponent<Text>().text; }

	public static bool Shown(string canvas) { return GameObject.Find(canvas).GetComponent<Canvas>().enabled; }

	public static bool Active(string name) { return GameObject.Find(name) != null; }
}

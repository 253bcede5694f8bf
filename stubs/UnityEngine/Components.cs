// Stand-in for the Unity engine: plain holders for sound, rendering and animation, which keep what
// they are told and draw or play nothing.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Canvas : Behaviour { }
	public class AudioClip : Object { }
	public class Texture : Object { }
	public class Texture2D : Texture { }
	public class Sprite : Object { }
	public class Material : Object { public Texture mainTexture; }
	public class SkinnedMeshRenderer : Component { public Material material = new Material(); }
	public static class RenderSettings { public static Material skybox; }
	/// <summary>
	/// Fixed, writable values in this stub; Unity's Screen.width and Screen.height are read-only
	/// and report the real screen or window size.
	/// </summary>
	public static class Screen { public static int width = 1080, height = 1920; }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public bool isPlaying { get; private set; }
		bool paused;
		public void Play() { isPlaying = true; paused = false; }
		public void Stop() { isPlaying = false; paused = false; }
		public void Pause() { paused = isPlaying; isPlaying = false; }
		public void UnPause() { isPlaying = paused; paused = false; }
	}

	public class Light : Behaviour { public float intensity = 1f; }

	public class LineRenderer : Component
	{
		public bool enabled = true;
		public Vector3[] positions = new Vector3[2];
		public void SetPosition(int index, Vector3 position) { positions[index] = position; }
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
		/// <summary>
		/// Empty in this stub; Unity's Simulate advances the particle system by t seconds.
		/// </summary>
		public void Simulate(float t, bool withChildren, bool restart) { }
	}

	public static class GUI
	{
		public static Color color = Color.white;
		public static int depth;
		public static void DrawTexture(Rect position, Texture image) { }
	}

	/// Keeps speed, enabled, triggers, bools and the state played: no state machine.
	public class Animator : Behaviour
	{
		public float speed = 1f;
		public readonly HashSet<string> triggers = new HashSet<string>();
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
		public string state;
		public void SetTrigger(string name) { triggers.Add(name); }
		public void SetBool(string name, bool value) { bools[name] = value; }
		public bool GetBool(string name) { return bools.TryGetValue(name, out bool b) && b; }
		public void Play(string stateName, int layer, float normalizedTime) { state = stateName; }
		public void Update(float deltaTime) { }
	}
}

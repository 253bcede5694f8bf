// Stand-in for the Unity player loop. The host example registers scene builders, loads a scene and
// calls Frame; everything the scripts see of objects, messages, time and scene loads runs through here.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly Dictionary<string, Action> sceneBuilders = new Dictionary<string, Action>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<(MonoBehaviour owner, string method, float at, float repeat)> invokes = new List<(MonoBehaviour, string, float, float)>();
		static readonly List<(Object obj, float at)> destroyQueue = new List<(Object, float)>();
		static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
		static bool building;
		static string pendingScene;
		static float fixedAccumulator;

		public static string SceneName { get; private set; }
		public static bool QuitRequested { get; internal set; }

		public static void RegisterScene(string name, Action build) { sceneBuilders[name] = build; }

		/// Clears all engine state: no scene, no prefs, time at 0. Tests call it first.
		public static void Reset()
		{
			objects.Clear(); coroutines.Clear(); invokes.Clear(); destroyQueue.Clear();
			pendingScene = null; SceneName = null; QuitRequested = false; fixedAccumulator = 0;
			Time.Reset(); Input.Reset(); Physics.Reset();
			PlayerPrefs.Load();
		}

		/// Keeps an object out of the scene as a template for Instantiate.
		public static GameObject Prefab(GameObject go)
		{
			foreach (GameObject g in Subtree(go)) { g.isPrefab = true; objects.Remove(g); }
			return go;
		}

		internal static void Created(GameObject go) { objects.Add(go); }

		/// The scene's objects in hierarchy order.
		public static List<GameObject> AllObjects()
		{
			var all = new List<GameObject>();
			foreach (GameObject root in objects) if (root.transform.parent == null) AddSubtree(root, all);
			return all;
		}

		static List<GameObject> Subtree(GameObject go)
		{
			var all = new List<GameObject>();
			AddSubtree(go, all);
			return all;
		}

		static void AddSubtree(GameObject go, List<GameObject> all)
		{
			all.Add(go);
			foreach (Transform c in go.transform.children) AddSubtree(c.gameObject, all);
		}

		static IEnumerable<MonoBehaviour> Behaviours(IEnumerable<GameObject> gos)
		{
			return gos.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
		}

		internal static GameObject Find(string name)
		{
			if (name.Contains("/"))
			{
				string[] parts = name.TrimStart('/').Split(new[] { '/' }, 2);
				foreach (GameObject root in AllObjects().Where(g => g.name == parts[0] && g.activeInHierarchy))
				{
					Transform t = root.transform.Find(parts[1]);
					if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
				}
				return null;
			}
			return AllObjects().FirstOrDefault(g => g.name == name && g.activeInHierarchy);
		}

		// ---- messages ----
		static MethodInfo Method(Type type, string name, int argc)
		{
			var key = (type, name, argc);
			if (methods.TryGetValue(key, out MethodInfo m)) return m;
			for (Type t = type; t != null && m == null; t = t.BaseType)
				m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(x => x.Name == name && x.GetParameters().Length == argc);
			return methods[key] = m;
		}

		internal static object Call(MonoBehaviour b, string name, params object[] args)
		{
			MethodInfo m = Method(b.GetType(), name, args.Length);
			if (m == null) return null;
			ParameterInfo[] ps = m.GetParameters();
			for (int i = 0; i < args.Length; i++)
				if (args[i] is string text && ps[i].ParameterType != typeof(string)) args[i] = Convert.ChangeType(text, ps[i].ParameterType, System.Globalization.CultureInfo.InvariantCulture);
			try { return m.Invoke(b, args); }
			catch (TargetInvocationException e) { Debug.Log(e.InnerException); return null; }
		}

		/// Calls a message on every script of the object; an IEnumerator result runs as a coroutine.
		internal static void Send(GameObject go, string name, object[] args, bool activeOnly)
		{
			// A message name that no script defines is skipped silently, whereas Unity's
			// SendMessage, with its default options, logs an error when nothing receives the
			// message.
			foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToList())
			{
				if (b.destroyed || (activeOnly && !b.isActiveAndEnabled)) continue;
				if (Call(b, name, args) is IEnumerator routine) b.StartCoroutine(routine);
			}
		}

		// ---- life cycle ----
		static void Wake(MonoBehaviour b)
		{
			if (!b.awoken) { b.awoken = true; Call(b, "Awake"); }
			if (b.enabled && !b.onEnableCalled && b.gameObject.activeInHierarchy && !b.destroyed) { b.onEnableCalled = true; Call(b, "OnEnable"); }
		}

		static void Sleep(MonoBehaviour b)
		{
			if (b.onEnableCalled) { b.onEnableCalled = false; Call(b, "OnDisable"); }
		}

		internal static void Added(Component c)
		{
			if (!building && c is MonoBehaviour b && !c.gameObject.isPrefab && c.gameObject.activeInHierarchy) Wake(b);
		}

		internal static void ActiveChanged(GameObject go, bool active)
		{
			if (building || go.isPrefab) return;
			foreach (GameObject g in Subtree(go))
			{
				if (active && !g.activeInHierarchy) continue;
				if (!active && !g.activeSelf && g != go) continue;
				foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToList())
				{
					if (active) Wake(b);
					else { Sleep(b); StopCoroutines(b); }
				}
			}
		}

		internal static void EnabledChanged(Behaviour c, bool enabled)
		{
			if (building || !(c is MonoBehaviour b) || !b.awoken || !c.gameObject.activeInHierarchy) return;
			if (enabled) Wake(b); else Sleep(b);
		}

		// ---- scenes ----
		public static void LoadScene(string name)
		{
			if (!sceneBuilders.ContainsKey(name)) { Debug.Log("Scene '" + name + "' couldn't be loaded: it is not in the build."); return; }
			foreach (GameObject go in AllObjects()) foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>()) { Sleep(b); if (b.awoken) Call(b, "OnDestroy"); }
			foreach (GameObject go in objects) { go.destroyed = true; foreach (Component c in go.components) c.destroyed = true; }
			objects.Clear(); coroutines.Clear(); invokes.Clear(); destroyQueue.Clear(); Physics.Reset();
			SceneName = name;
			building = true;
			try { sceneBuilders[name](); }
			finally { building = false; }
			List<MonoBehaviour> all = Behaviours(AllObjects()).ToList();
			// Called on every script at each scene load; in Unity, OnValidate runs only in the
			// editor, when a script loads or a value changes in the Inspector.
			foreach (MonoBehaviour b in all) Call(b, "OnValidate");
			foreach (MonoBehaviour b in all) if (b.gameObject.activeInHierarchy && !b.destroyed) Wake(b);
			// Called with no arguments, so Method only matches an OnLevelWasLoaded with no
			// parameters; Unity passes the loaded level's index as an int, and a script that
			// declares OnLevelWasLoaded(int) is never reached here.
			foreach (MonoBehaviour b in all) if (b.isActiveAndEnabled) Call(b, "OnLevelWasLoaded");
		}

		internal static void RequestScene(string name) { pendingScene = name; }

		// ---- objects ----
		internal static void Destroy(Object obj, float t)
		{
			if ((object)obj != null) destroyQueue.Add((obj, Time.time + t));
		}

		static void DestroyNow(Object obj)
		{
			if (obj.destroyed) return;
			if (obj is GameObject go)
			{
				foreach (GameObject g in Enumerable.Reverse(Subtree(go)))
				{
					foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>()) { Sleep(b); StopCoroutines(b); if (b.awoken) Call(b, "OnDestroy"); }
					g.destroyed = true;
					foreach (Component c in g.components) c.destroyed = true;
					objects.Remove(g);
				}
				go.transform.SetParent(null);
			}
			else if (obj is Component c)
			{
				if (c is MonoBehaviour b) { Sleep(b); StopCoroutines(b); if (b.awoken) Call(b, "OnDestroy"); }
				c.destroyed = true;
				c.gameObject.components.Remove(c);
			}
		}

		internal static Object Clone(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = original is Component oc ? oc.gameObject : (GameObject)original;
			var map = new Dictionary<Object, Object>();
			bool wasBuilding = building;
			building = true;
			GameObject copy = CloneTree(source, null, map);
			foreach (var pair in map.ToList()) if (pair.Key is Component from && !(from is Transform)) CopyFields(from, (Component)pair.Value, map);
			building = wasBuilding;
			copy.name = source.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			if (!building && copy.activeInHierarchy)
				foreach (MonoBehaviour b in Behaviours(Subtree(copy))) if (b.gameObject.activeInHierarchy) Wake(b);
			return original is Component ? map[original] : copy;
		}

		static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject go = new GameObject(source.name, source.transform is RectTransform ? new[] { typeof(RectTransform) } : new Type[0]);
			go.tag = source.tag; go.layer = source.layer; go.active = source.active;
			go.transform.SetParent(parent);
			go.transform.localPosition = source.transform.localPosition;
			go.transform.localRotation = source.transform.localRotation;
			map[source] = go; map[source.transform] = go.transform;
			foreach (Component c in source.components.Where(c => !(c is Transform)))
			{
				Component n = (Component)Activator.CreateInstance(c.GetType());
				go.Attach(n);
				map[c] = n;
			}
			foreach (Transform child in source.transform.children.ToList()) CloneTree(child.gameObject, go.transform, map);
			return go;
		}

		static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
		{
			Assembly engine = typeof(Engine).Assembly;
			for (Type t = from.GetType(); t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsNotSerialized || !(f.IsPublic || f.IsDefined(typeof(SerializeField)) || t.Assembly == engine)) continue;
					object v = f.GetValue(from);
					if (v is Object o && map.TryGetValue(o, out Object mapped)) v = mapped;
					f.SetValue(to, v);
				}
		}

		// ---- coroutines and Invoke ----
		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			var co = new Coroutine { owner = owner };
			if (routine == null) { co.done = true; return co; }
			co.stack.Push(routine);
			coroutines.Add(co);
			Step(co);
			return co;
		}

		internal static void StopCoroutines(MonoBehaviour owner)
		{
			foreach (Coroutine co in coroutines.Where(c => c.owner == (object)owner)) co.done = true;
			coroutines.RemoveAll(c => c.done);
		}

		static void Step(Coroutine co)
		{
			co.waiting = null;
			while (co.stack.Count > 0)
			{
				IEnumerator top = co.stack.Peek();
				bool more;
				try { more = top.MoveNext(); }
				catch (Exception e) { Debug.Log(e); more = false; co.stack.Clear(); break; }
				if (!more) { co.stack.Pop(); continue; }
				object y = top.Current;
				if (y is WaitForSeconds w) { float at = Time.time + w.seconds; co.waiting = () => Time.time < at; }
				else if (y is Coroutine inner) co.waiting = () => !inner.done;
				else if (y is CustomYieldInstruction cy) co.waiting = () => cy.keepWaiting;
				else if (y is IEnumerator nested) { co.stack.Push(nested); continue; }
				return;
			}
			co.done = true;
		}

		internal static void Invoke(MonoBehaviour owner, string method, float time, float repeat)
		{
			invokes.Add((owner, method, Time.time + time, repeat));
		}

		internal static void CancelInvoke(MonoBehaviour owner) { invokes.RemoveAll(i => i.owner == (object)owner); }

		// ---- the frame ----
		/// Runs one frame of dt real seconds.
		public static void Frame(float dt)
		{
			Time.BeginFrame(dt);
			Input.BeginFrame();
			// Unity calls Start once, before a script's first Update; here a script woken during
			// another script's Start gets its Start in a further pass, and after 10 passes any
			// still waiting start on the next frame.
			for (int pass = 0; pass < 10; pass++)
			{
				var starting = Behaviours(AllObjects()).Where(b => b.awoken && !b.started && b.isActiveAndEnabled).ToList();
				if (starting.Count == 0) break;
				foreach (MonoBehaviour b in starting)
				{
					if (b.started || !b.isActiveAndEnabled) continue;
					b.started = true;
					if (Call(b, "Start") is IEnumerator routine) b.StartCoroutine(routine);
				}
			}
			fixedAccumulator += Time.deltaTime;
			while (fixedAccumulator >= Time.fixedDeltaTime - 1e-6f)
			{
				fixedAccumulator -= Time.fixedDeltaTime;
				Time.inFixed = true;
				Broadcast("FixedUpdate");
				Physics.Step(AllObjects().ToList());
				Time.inFixed = false;
				Time.fixedTime += Time.fixedDeltaTime;
			}
			// This loop sends no LateUpdate, while Unity calls LateUpdate on active scripts after
			// every Update; Update also goes out in hierarchy order here, whereas Unity fixes no
			// order across scripts unless an execution order is set.
			Broadcast("Update");
			foreach (GameObject go in AllObjects()) foreach (AI.NavMeshAgent agent in go.GetComponents<AI.NavMeshAgent>()) if (agent.isActiveAndEnabled) agent.Move(Time.deltaTime);
			foreach (Coroutine co in coroutines.ToList())
				if (!co.done && (co.waiting == null || !co.waiting())) Step(co);
			coroutines.RemoveAll(c => c.done);
			foreach (var inv in invokes.ToList())
			{
				if (inv.at > Time.time || !invokes.Contains(inv)) continue;
				invokes.Remove(inv);
				if (inv.owner.destroyed) continue;
				if (inv.repeat >= 0) invokes.Add((inv.owner, inv.method, inv.at + Math.Max(inv.repeat, 0.001f), inv.repeat));
				Call(inv.owner, inv.method);
			}
			Broadcast("OnGUI");
			foreach (var d in destroyQueue.Where(d => d.at <= Time.time).ToList()) { destroyQueue.Remove(d); DestroyNow(d.obj); }
			Input.EndFrame();
			PlayerPrefs.SaveIfChanged();
			if (pendingScene != null) { string s = pendingScene; pendingScene = null; LoadScene(s); }
		}

		// A frame message to every started, active and enabled script, in hierarchy order.
		static void Broadcast(string message)
		{
			foreach (MonoBehaviour b in Behaviours(AllObjects())) if (b.started && b.isActiveAndEnabled && !b.destroyed) Call(b, message);
		}

		/// Runs frames of dt for the given scaled-or-not real seconds.
		public static void Run(float seconds, float dt = 1f / 60f)
		{
			for (float t = 0; t < seconds - 1e-6f && !QuitRequested; t += dt) Frame(dt);
		}
	}
}

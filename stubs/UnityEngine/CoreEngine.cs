// Stand-in for the Unity player loop and its services (a plain engine, no renderer): the frame,
// scene loading, Invoke, coroutines, deferred Destroy, Time, Input, Application, Camera,
// PlayerPrefs, Resources and Debug. The host (example/) drives it through Engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static int suppress;
		static bool loading;

		class Invocation { public MonoBehaviour target; public string method; public double due; public float rate; }
		class Routine { public MonoBehaviour owner; public IEnumerator body; public double resume; }
		class PendingDestroy { public Object target; public double due; }

		static readonly List<Invocation> invocations = new List<Invocation>();
		static readonly List<Routine> routines = new List<Routine>();
		static readonly List<PendingDestroy> destroys = new List<PendingDestroy>();
		static readonly List<string> sceneNames = new List<string>();
		static readonly List<Action> sceneBuilders = new List<Action>();
		internal static double now;
		static double fixedBank;
		internal static int pendingLoad = -1;
		internal static int loadedLevel = -1;

		public static void RegisterScene(string name, Action build)
		{
			sceneNames.Add(name);
			sceneBuilders.Add(build);
		}

		internal static int SceneIndex(string name) { return sceneNames.IndexOf(name); }
		internal static string SceneName(int index) { return index >= 0 && index < sceneNames.Count ? sceneNames[index] : ""; }
		internal static int SceneCount { get { return sceneNames.Count; } }

		/// <summary>Loads a registered scene at once (the host's start).</summary>
		public static void LoadScene(string name)
		{
			int index = SceneIndex(name);
			if (index < 0) { Debug.LogError("Scene '" + name + "' couldn't be loaded: it is not registered"); return; }
			Load(index);
		}

		static void Load(int index)
		{
			DestroyAll();
			loadedLevel = index;
			loading = true;
			try { sceneBuilders[index](); }
			finally { loading = false; }
			foreach (GameObject g in objects.ToArray()) if (g.transform.parent == null) Refresh(g);
			RunDestroys();
			foreach (MonoBehaviour mb in LiveBehaviours()) Messages.Send(mb, "OnLevelWasLoaded", index);
		}

		static void DestroyAll()
		{
			foreach (GameObject g in objects.ToArray()) if (!g.destroyed && g.transform.parent == null) DestroyNow(g);
			objects.Clear();
			invocations.Clear();
			routines.Clear();
			destroys.Clear();
			Physics2DWorld.Reset();
		}

		/// <summary>A GameObject outside the scene: it gets no messages and Find does not see it.</summary>
		public static GameObject CreatePrefab(string name)
		{
			GameObject g = new GameObject(name);
			g.isPrefab = true;
			return g;
		}

		/// <summary>The active scene objects, in creation order.</summary>
		public static List<GameObject> SceneObjects()
		{
			List<GameObject> list = new List<GameObject>();
			foreach (GameObject g in objects) if (g.Live) list.Add(g);
			return list;
		}

		public static void SetKey(string key, bool held) { Input.SetKey(key, held); }
		public static void SetMouse(float x, float y) { Input.mousePosition = new Vector3(x, y, 0); }
		public static void SetMouseButton(bool held) { Input.mouseHeld = held; }

		public static void Reset()
		{
			DestroyAll();
			loadedLevel = -1;
			pendingLoad = -1;
			now = 0;
			fixedBank = 0;
			Time.timeScale = 1;
			Time.deltaTime = 0;
			Input.Clear();
			PlayerPrefs.DeleteAll();
			Soomla.StoreInventory.Reset();
		}

		public static void RunSeconds(float seconds)
		{
			int frames = (int)Math.Round(seconds * 60);
			for (int i = 0; i < frames; i++) RunFrame();
		}

		/// <summary>
		/// One frame of 1/60 s: input edges, Start, fixed steps (FixedUpdate and physics), Update,
		/// due Invokes, coroutines, deferred Destroys, a pending level load.
		/// </summary>
		public static void RunFrame()
		{
			Input.BeginFrame();
			float dt = Time.timeScale / 60f;
			now += dt;
			Time.deltaTime = dt;
			foreach (MonoBehaviour mb in LiveBehaviours())
				if (!mb.started && mb.enabled && mb.gameObject.Live) { mb.started = true; Messages.Send(mb, "Start", null); }
			fixedBank += dt;
			while (fixedBank >= Time.fixedDeltaTime - 1e-7)
			{
				fixedBank -= Time.fixedDeltaTime;
				Time.deltaTime = Time.fixedDeltaTime;
				foreach (MonoBehaviour mb in LiveBehaviours())
					if (mb.started && mb.enabled && mb.gameObject.Live) Messages.Send(mb, "FixedUpdate", null);
				Physics2DWorld.Step(Time.fixedDeltaTime);
				Time.deltaTime = dt;
			}
			foreach (MonoBehaviour mb in LiveBehaviours())
				if (mb.started && mb.enabled && mb.gameObject.Live) Messages.Send(mb, "Update", null);
			RunInvokes();
			RunRoutines();
			RunDestroys();
			if (pendingLoad >= 0)
			{
				int index = pendingLoad;
				pendingLoad = -1;
				Load(index);
			}
		}

		static List<MonoBehaviour> LiveBehaviours()
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject g in objects.ToArray())
				if (g.Live)
					foreach (Component c in g.components)
					{
						MonoBehaviour mb = c as MonoBehaviour;
						if (mb != null && !mb.destroyed && mb.awoken) list.Add(mb);
					}
			return list;
		}

		internal static List<T> ActiveComponents<T>() where T : Component
		{
			List<T> list = new List<T>();
			foreach (GameObject g in objects)
				if (g.Live)
					foreach (Component c in g.components)
						if (!c.destroyed && c is T) list.Add((T)c);
			return list;
		}

		/// <summary>
		/// Sends Awake (once) and OnEnable to the behaviours of the object's subtree that are now
		/// live, and OnDisable to those that no longer are. Nothing is sent while a scene is built.
		/// </summary>
		internal static void Refresh(GameObject root)
		{
			if (loading || suppress > 0 || root.destroyed || !root.InScene) return;
			bool live = root.activeInHierarchy;
			foreach (Component c in root.components.ToArray())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb == null || mb.destroyed) continue;
				if (live && !mb.awoken) { mb.awoken = true; Messages.Send(mb, "Awake", null); }
				bool on = mb.enabled && root.activeInHierarchy;
				if (on && !mb.onEnabledSent) { mb.onEnabledSent = true; Messages.Send(mb, "OnEnable", null); }
				else if (!on && mb.onEnabledSent) { mb.onEnabledSent = false; Messages.Send(mb, "OnDisable", null); }
			}
			foreach (Transform child in root.transform.children.ToArray()) Refresh(child.gameObject);
		}

		internal static void ScheduleDestroy(Object obj, float t)
		{
			destroys.Add(new PendingDestroy { target = obj, due = now + t });
		}

		static void RunDestroys()
		{
			foreach (PendingDestroy d in destroys.ToArray())
				if (d.due <= now + 1e-9)
				{
					destroys.Remove(d);
					DestroyNow(d.target);
				}
		}

		/// <summary>OnDisable then OnDestroy, children too; the object then compares equal to null.</summary>
		static void DestroyNow(Object obj)
		{
			if (obj.destroyed) return;
			GameObject g = obj as GameObject;
			Component c = obj as Component;
			if (g != null)
			{
				foreach (Transform child in g.transform.children.ToArray()) DestroyNow(child.gameObject);
				foreach (Component part in g.components.ToArray()) if (!(part is Transform)) DestroyNow(part);
				if (g.transform.parent != null) g.transform.parent.children.Remove(g.transform);
				g.destroyed = true;
				g.transform.destroyed = true;
				objects.Remove(g);
			}
			else if (c != null)
			{
				if (c is Transform) { DestroyNow(c.gameObject); return; }
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb != null)
				{
					if (mb.onEnabledSent) { mb.onEnabledSent = false; Messages.Send(mb, "OnDisable", null); }
					if (mb.awoken) Messages.Send(mb, "OnDestroy", null);
					invocations.RemoveAll(i => i.target == (object)mb);
					routines.RemoveAll(r => r.owner == (object)mb);
				}
				c.destroyed = true;
				c.gameObject.components.Remove(c);
			}
			else obj.destroyed = true;
		}

		internal static void AddInvoke(MonoBehaviour target, string method, float time, float rate)
		{
			if (!Messages.Has(target, method))
			{
				Debug.LogError("Trying to Invoke method: " + target.GetType().Name + "." + method + " couldn't be called.");
				return;
			}
			invocations.Add(new Invocation { target = target, method = method, due = now + time, rate = rate });
		}

		internal static void CancelInvokes(MonoBehaviour target)
		{
			invocations.RemoveAll(i => i.target == (object)target);
		}

		/// <summary>Invokes run in scaled time and keep firing while the object is inactive.</summary>
		static void RunInvokes()
		{
			for (int guard = 0; guard < 10000; guard++)
			{
				Invocation next = null;
				foreach (Invocation i in invocations)
					if (i.due <= now + 1e-9 && (next == null || i.due < next.due)) next = i;
				if (next == null) return;
				if (next.rate > 0) next.due += next.rate;
				else invocations.Remove(next);
				if (next.target.destroyed) { invocations.Remove(next); continue; }
				Messages.Send(next.target, next.method, null);
			}
		}

		internal static Coroutine AddCoroutine(MonoBehaviour owner, IEnumerator body)
		{
			Routine r = new Routine { owner = owner, body = body };
			if (Step(r)) routines.Add(r);
			return new Coroutine();
		}

		/// <summary>Runs a coroutine to its next yield; false when it has ended.</summary>
		static bool Step(Routine r)
		{
			try
			{
				if (!r.body.MoveNext()) return false;
			}
			catch (Exception e)
			{
				Debug.LogError(e.GetType().Name + ": " + e.Message + " (coroutine of " + r.owner.GetType().Name + ")");
				return false;
			}
			WaitForSeconds wait = r.body.Current as WaitForSeconds;
			// Anything but WaitForSeconds resumes next frame, so yielding a Coroutine does not
			// wait for it to end as it does in Unity.
			r.resume = wait != null ? now + wait.seconds : now + 1e-9;
			return true;
		}

		/// <summary>`yield return null` waits a frame; WaitForSeconds waits scaled seconds.</summary>
		static void RunRoutines()
		{
			foreach (Routine r in routines.ToArray())
			{
				if (!routines.Contains(r)) continue;
				if (r.owner.destroyed || !r.owner.gameObject.activeInHierarchy) { routines.Remove(r); continue; }
				if (r.resume <= now && !Step(r)) routines.Remove(r);
			}
		}
	}

	public static class Time
	{
		public static float deltaTime;
		public static float timeScale = 1f;
		public static float fixedDeltaTime = 0.02f;
		public static float time { get { return (float)Engine.now; } }
	}

	public static class Input
	{
		static readonly HashSet<string> held = new HashSet<string>();
		static HashSet<string> now = new HashSet<string>(), before = new HashSet<string>();
		internal static bool mouseHeld;
		static bool mouseNow, mouseBefore;
		public static Vector3 mousePosition;

		internal static void SetKey(string key, bool down) { if (down) held.Add(key.ToLowerInvariant()); else held.Remove(key.ToLowerInvariant()); }
		internal static void Clear() { held.Clear(); now.Clear(); before.Clear(); mouseHeld = mouseNow = mouseBefore = false; mousePosition = new Vector3(); }

		/// <summary>"Down" and "Up" are true only in the frame of the change.</summary>
		internal static void BeginFrame()
		{
			before = now;
			now = new HashSet<string>(held);
			mouseBefore = mouseNow;
			mouseNow = mouseHeld;
		}

		static string Name(KeyCode key) { return key.ToString().ToLowerInvariant(); }
		/// <summary>
		/// Names are matched as given against lowercased keys; an unknown name gives false here,
		/// where Unity throws ArgumentException.
		/// </summary>
		public static bool GetKeyDown(string name) { return now.Contains(name) && !before.Contains(name); }
		public static bool GetKeyUp(string name) { return !now.Contains(name) && before.Contains(name); }
		public static bool GetKeyUp(KeyCode key) { return GetKeyUp(Name(key)); }
		/// <summary>
		/// Only button 0 is tracked, so other buttons always give false; Unity reports the right
		/// and middle buttons too.
		/// </summary>
		public static bool GetMouseButtonDown(int button) { return button == 0 && mouseNow && !mouseBefore; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && !mouseNow && mouseBefore; }
	}

	public static class Application
	{
		public static string loadedLevelName { get { return Engine.SceneName(Engine.loadedLevel); } }
		public static int loadedLevel { get { return Engine.loadedLevel; } }

		/// <summary>The load happens at the end of the frame; an unregistered name logs an error.</summary>
		public static void LoadLevel(string name)
		{
			int index = Engine.SceneIndex(name);
			if (index < 0) { Debug.LogError("Level '" + name + "' (-1) couldn't be loaded because it has not been added to the build settings."); return; }
			Engine.pendingLoad = index;
		}

		public static void LoadLevel(int index)
		{
			if (index < 0 || index >= Engine.SceneCount) { Debug.LogError("Level " + index + " couldn't be loaded because it has not been added to the build settings."); return; }
			Engine.pendingLoad = index;
		}
	}

	/// <summary>Orthographic: a 1280 x 720 screen centred on the camera, 100 pixels per world unit.</summary>
	public class Camera : Behaviour
	{
		public static Camera main
		{
			get
			{
				foreach (Camera c in Engine.ActiveComponents<Camera>()) if (c.enabled && c.CompareTag("MainCamera")) return c;
				return null;
			}
		}

		public Vector3 ScreenToWorldPoint(Vector3 screen)
		{
			Vector3 p = transform.position;
			return new Vector3(p.x + (screen.x - 640f) / 100f, p.y + (screen.y - 360f) / 100f, p.z + screen.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 world)
		{
			Vector3 p = transform.position;
			return new Vector3(640f + (world.x - p.x) * 100f, 360f + (world.y - p.y) * 100f, world.z - p.z);
		}
	}

	/// <summary>In memory for the run: "" and 0 when unset.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, string> strings = new Dictionary<string, string>();
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

		public static string GetString(string key) { string v; return strings.TryGetValue(key, out v) ? v : ""; }
		public static void SetString(string key, string value) { strings[key] = value; }
		public static int GetInt(string key) { int v; return ints.TryGetValue(key, out v) ? v : 0; }
		public static void SetInt(string key, int value) { ints[key] = value; }
		public static void DeleteAll() { strings.Clear(); ints.Clear(); }
	}

	public class TextAsset : Object
	{
		public string text;
	}

	public static class Resources
	{
		/// <summary>Reads Resources/&lt;path&gt;.json (or .txt) beside the game's assembly; a missing one gives null.</summary>
		public static Object Load(string path)
		{
			foreach (string ext in new[] { ".json", ".txt" })
			{
				string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ext);
				if (File.Exists(file)) return new TextAsset { text = File.ReadAllText(file), name = Path.GetFileName(path) };
			}
			return null;
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
	}
}

// Stand-in for the Unity engine: the frame loop, coroutines, input, screen, time, physics queries,
// PlayerPrefs, Resources and the log. Members marked host-facing are not Unity's: the host uses them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		class Routine { public MonoBehaviour owner; public IEnumerator body; public int frame; public double wakeAt; }

		static readonly List<Routine> routines = new List<Routine>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static bool running;
		static int frame;
		static double now;

		// Host-facing: forgets the scene and all state, before a new scene is built.
		public static void Reset()
		{
			running = false;
			frame = 0;
			now = 0;
			routines.Clear();
			GameObject.scene.Clear();
			Resources.prefabs.Clear();
			PlayerPrefs.values.Clear();
			PlayerPrefs.file = null;
			Debug.history.Clear();
			Application.hasQuit = false;
		}

		// Host-facing: runs one frame. The first one wakes the scene that the host built.
		public static void Frame(float deltaTime)
		{
			if (!running)
			{
				running = true;
				foreach (var g in GameObject.scene.ToArray())
					if (ReferenceEquals(g.transform.parent, null) && g.activeSelf) Activated(g, true);
			}
			frame++;
			now += deltaTime;
			Time.deltaTime = deltaTime;
			var scripts = GameObject.scene.ToArray().SelectMany(g => g.All<MonoBehaviour>()).ToArray();
			foreach (var m in scripts)
				if (Runs(m) && !m.started) { m.started = true; Call(m, "Start"); }
			foreach (var m in scripts)
				if (Runs(m) && m.started) Call(m, "Update");
			foreach (var r in routines.ToArray())
				if (r.frame < frame && now >= r.wakeAt && (!r.owner || !r.owner.gameObject.activeInHierarchy || !Step(r))) routines.Remove(r);
			foreach (var m in scripts)
				if (Runs(m) && m.started) Call(m, "LateUpdate");
			var cam = Camera.main;
			foreach (var r in GameObject.scene.ToArray().SelectMany(g => g.All<Renderer>()))
			{
				bool seen = cam && r.enabled && r.gameObject.activeInHierarchy && cam.Sees(r.transform.position);
				if (seen && !r.visible)
					foreach (var m in r.gameObject.All<MonoBehaviour>()) Call(m, "OnBecameVisible");
				r.visible = seen;
			}
			Input.mouseDown = Input.mouseUp = false;
			Input.keyDown = KeyCode.None;
		}

		static bool Runs(MonoBehaviour m) { return m && m.enabled && m.gameObject.activeInHierarchy; }

		// Awake when first active, then OnEnable; OnDisable when it goes inactive.
		internal static void Activated(GameObject g, bool on)
		{
			foreach (var m in g.All<MonoBehaviour>())
			{
				if (on && !m.awoken) { m.awoken = true; Call(m, "Awake"); }
				if (m.awoken && m.enabled) Call(m, on ? "OnEnable" : "OnDisable");
			}
			foreach (var c in g.transform.children.ToArray())
				if (c.gameObject.activeSelf) Activated(c.gameObject, on);
		}

		// Calls one of the engine's messages where the script has it; an error is logged and the frame goes on.
		internal static void Call(MonoBehaviour m, string name)
		{
			var key = (m.GetType(), name);
			if (!methods.TryGetValue(key, out var method))
				methods[key] = method = m.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			try { method?.Invoke(m, BindingFlags.DoNotWrapExceptions, null, null, null); }
			catch (Exception e) { LogError(e, m.GetType().Name + "." + name); }
		}

		static void LogError(Exception e, string where) { Debug.Log(e.GetType().Name + ": " + e.Message + " (in " + where + ")"); }

		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
		{
			var r = new Routine { owner = owner, body = body };
			if (Step(r)) routines.Add(r);
		}

		// Runs a coroutine up to its next yield; WaitForSeconds resumes after that much frame time, anything else next frame.
		static bool Step(Routine r)
		{
			try { if (!r.body.MoveNext()) return false; }
			catch (Exception e) { LogError(e, r.owner.GetType().Name + " coroutine"); return false; }
			r.frame = frame;
			r.wakeAt = now + (r.body.Current is WaitForSeconds w ? w.seconds : 0);
			return true;
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public enum KeyCode { None = 0, Escape = 27 }

	public static class Input
	{
		public static Vector3 mousePosition;
		// Host-facing: button 0 pressed or released, and the key pressed, in this frame.
		public static bool mouseDown, mouseUp;
		public static KeyCode keyDown;

		public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && mouseUp; }
		public static bool GetKeyDown(KeyCode key) { return key == keyDown; }
	}

	public static class Screen
	{
		// Set by the host.
		public static int width = 1920, height = 1080;
	}

	public static class Time
	{
		public static float deltaTime;
	}

	public static class Application
	{
		public static int targetFrameRate;
		// Host-facing: Quit was called.
		public static bool hasQuit;

		public static void Quit() { hasQuit = true; Debug.Log("Application.Quit"); }
		public static void OpenURL(string url) { Debug.Log("Application.OpenURL " + url); }
	}

	public static class Debug
	{
		// Host-facing: every line logged since the scene was built.
		public static readonly List<string> history = new List<string>();

		public static void Log(object message)
		{
			history.Add("" + message);
			Console.WriteLine(message);
		}
	}

	public static class PlayerPrefs
	{
		// Host-facing: the values, and the file that Save writes.
		public static readonly Dictionary<string, object> values = new Dictionary<string, object>();
		public static string file;

		public static int GetInt(string key, int defaultValue = 0) { return values.TryGetValue(key, out var v) && v is int i ? i : defaultValue; }
		public static string GetString(string key, string defaultValue = "") { return values.TryGetValue(key, out var v) && v is string s ? s : defaultValue; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static void SetString(string key, string value) { values[key] = value; }
		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static void DeleteKey(string key) { values.Remove(key); }
		public static void DeleteAll() { values.Clear(); }

		// One line a key: type (i or s), key and value, tab-separated.
		public static void Save()
		{
			if (file != null) File.WriteAllLines(file, values.Select(p => (p.Value is int ? "i\t" : "s\t") + p.Key + "\t" + p.Value));
		}

		// Host-facing: reads back what Save wrote to that file, which later saves go to.
		public static void Load(string path)
		{
			file = path;
			if (!File.Exists(path)) return;
			foreach (var line in File.ReadAllLines(path).Select(l => l.Split('\t')).Where(l => l.Length == 3))
				values[line[1]] = line[0] == "i" ? int.Parse(line[2]) : line[2];
		}
	}

	public static class Resources
	{
		internal static readonly Dictionary<string, Object> prefabs = new Dictionary<string, Object>();

		// Host-facing: takes the object out of the scene and serves it under that path.
		public static void Register(string path, GameObject prefab)
		{
			foreach (var g in prefab.Tree()) GameObject.scene.Remove(g);
			prefabs[path] = prefab;
		}

		public static Object Load(string path) { return prefabs.TryGetValue(path, out var p) ? p : null; }
	}

	public static class Physics2D
	{
		// Enabled colliders on active objects in the layer mask that hold the point; the lowest z wins.
		public static Collider2D OverlapPoint(Vector2 point, int layerMask)
		{
			Collider2D best = null;
			foreach (var g in GameObject.scene)
				if (g.activeInHierarchy && (layerMask & 1 << g.layer) != 0)
					foreach (var c in g.All<BoxCollider2D>())
						if (c.enabled && c.Holds(point) && (!best || c.transform.position.z < best.transform.position.z)) best = c;
			return best;
		}
	}
}

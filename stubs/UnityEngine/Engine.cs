// Stand-in for the Unity engine (not the engine): the frame loop, scenes, time, input, saved
// settings and the application, driven by a host that registers the scenes and steps the frames.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine {
	public static class Engine {
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<(double due, MonoBehaviour owner, Action run)> timers = new List<(double, MonoBehaviour, Action)>();
		internal static List<(double due, Object obj)> destroys = new List<(double, Object)>();
		static HashSet<(Collider2D, Collider2D)> contacts = new HashSet<(Collider2D, Collider2D)>();
		static Dictionary<int, (string name, Action build)> scenes = new Dictionary<int, (string, Action)>();
		internal static double time;
		internal static int pending = -1;

		public static string scene => scenes[Application.loadedLevel].name;
		public static IEnumerable<T> All<T>() => objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<T>();
		public static void Register(int index, string name, Action build) { scenes[index] = (name, build); }
		internal static int indexOf(string name) => scenes.First(s => s.Value.name == name).Key;

		public static void Load(int index) {
			foreach (GameObject o in objects) o.destroyed = true;
			objects.Clear();
			timers.Clear();
			destroys.Clear();
			contacts.Clear();
			pending = -1;
			Application.loadedLevel = index;
			scenes[index].build();
		}

		public static void Step() {
			// Every frame lasts a fixed sixtieth of a second times timeScale, unlike Unity, where
			// deltaTime follows the real frame time.
			Time.deltaTime = Time.timeScale / 60f;
			List<MonoBehaviour> scripts = All<MonoBehaviour>().ToList();
			foreach (MonoBehaviour s in scripts) if (!s.started && s.running) {
				s.started = true;
				s.send("Start");
			}
			foreach (MonoBehaviour s in scripts) if (s.started && s.running) s.send("Update");
			time += Time.deltaTime;
			var timersDue = timers.Where(t => t.due <= time).OrderBy(t => t.due).ToList();
			timers.RemoveAll(t => t.due <= time);
			foreach (var t in timersDue) if (t.owner) t.run();
			physics();
			var destroysDue = destroys.Where(d => d.due <= time).ToList();
			destroys.RemoveAll(d => d.due <= time);
			foreach (var d in destroysDue) d.obj.kill();
			Input.wasMouse = Input.mouse;
			if (pending >= 0) Load(pending);
		}

		static void physics() {
			List<Collider2D> colliders = All<Collider2D>().ToList();
			var now = new HashSet<(Collider2D, Collider2D)>();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++)
					if (colliders[i].overlaps(colliders[j])) now.Add((colliders[i], colliders[j]));
			foreach (var (a, b) in now.Except(contacts)) { message(a, b, true); message(b, a, true); }
			foreach (var (a, b) in contacts.Except(now)) { message(a, b, false); message(b, a, false); }
			contacts = now;
		}
		/// <summary>
		/// Any two overlapping solid colliders get OnCollisionEnter2D here, whereas Unity needs a
		/// Rigidbody2D on one of them, and no OnCollisionExit2D is ever sent.
		/// </summary>
		static void message(Collider2D to, Collider2D other, bool enter) {
			if (to.isTrigger || other.isTrigger) send(to, enter ? "OnTriggerEnter2D" : "OnTriggerExit2D", other);
			else if (enter) send(to, "OnCollisionEnter2D", new Collision2D(other.gameObject));
		}
		static void send(Collider2D to, string message, object arg) {
			foreach (MonoBehaviour s in to.gameObject.components.OfType<MonoBehaviour>().ToList()) if (s) s.send(message, arg);
		}
	}

	public static class Time {
		public static float timeScale = 1f;
		public static float deltaTime { get; internal set; }
	}

	public enum KeyCode { Escape = 27 }

	public static class Input {
		// Set by the host for each frame.
		public static bool mouse, escape;
		internal static bool wasMouse;
		/// <summary>
		/// The button number is ignored, unlike Unity, which reads the given mouse button.
		/// </summary>
		public static bool GetMouseButton(int button) => mouse;
		public static bool GetMouseButtonDown(int button) => mouse && !wasMouse;
		public static bool GetMouseButtonUp(int button) => !mouse && wasMouse;
		public static bool GetKey(KeyCode key) => key == KeyCode.Escape && escape;
	}

	public static class PlayerPrefs {
		/// <summary>
		/// Kept in memory only, unlike Unity, which saves the settings between runs.
		/// </summary>
		static readonly Dictionary<string, int> prefs = new Dictionary<string, int>();
		public static int GetInt(string key) => prefs.GetValueOrDefault(key);
		public static void SetInt(string key, int value) { prefs[key] = value; }
		public static bool HasKey(string key) => prefs.ContainsKey(key);
		public static void DeleteAll() { prefs.Clear(); }
	}

	public static class Application {
		public static bool quit;
		public static int loadedLevel { get; internal set; }
		public static void LoadLevel(int index) { SceneManager.LoadScene(index); }
		public static void LoadLevel(string name) { SceneManager.LoadScene(Engine.indexOf(name)); }
		public static void Quit() { quit = true; }
		public static void OpenURL(string url) { Console.WriteLine("open " + url); }
	}

	public static class Debug {
		public static void Log(object message) { Console.Error.WriteLine(message); }
	}
}

namespace UnityEngine.SceneManagement {
	public static class SceneManager {
		public static void LoadScene(int sceneBuildIndex) { Engine.pending = sceneBuildIndex; }
	}
}

// Stand-in for the Unity engine: the player loop (scene loading, Awake/Start/Update, coroutines,
// end-of-frame Destroy), time, input, scenes by name, PlayerPrefs, Screen, Debug and Random.
// Engine is the host's side of it: the host registers a builder for each scene and runs frames.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine {

	public static class Engine {
		public static int frame;
		/// <summary>Called with each scene's name once it has loaded.</summary>
		public static Action<string> onLoad;
		static string _prefsFile = "playerprefs.txt";
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action> ();
		internal static readonly List<GameObject> objects = new List<GameObject> ();
		internal static readonly HashSet<GameObject> destroyed = new HashSet<GameObject> ();
		internal static readonly List<(string, bool)> loads = new List<(string, bool)> ();
		internal static readonly List<AsyncOperation> pending = new List<AsyncOperation> ();
		internal static List<GameObject> created;
		internal static bool building;

		public static IEnumerable<GameObject> Objects {
			get { return objects; }
		}

		/// <summary>The file that PlayerPrefs keeps its ints in.</summary>
		public static string PrefsFile {
			get { return _prefsFile; }
			set { _prefsFile = value; PlayerPrefs.values = null; }
		}

		/// <summary>The builder creates the scene's objects and sets their fields; Awake runs after it.</summary>
		public static void Register (string scene, Action build) {
			scenes [scene] = build;
		}

		/// <summary>Keeps the object out of the scene, as a prefab to be instantiated.</summary>
		public static GameObject Prefab (GameObject g) {
			g.isPrefab = true;
			return g;
		}

		public static void Load (string scene, bool additive = false) {
			if (!scenes.TryGetValue (scene, out var build)) {
				Debug.LogError ("Scene '" + scene + "' is not registered.");
				return;
			}
			if (!additive)
				Clear ();
			building = true;
			created = new List<GameObject> ();
			build ();
			building = false;
			Enter (created.Where (g => !g.isPrefab).ToList ());
			onLoad?.Invoke (scene);
		}

		/// <summary>Takes every scene object away, as the engine does when the player quits.</summary>
		public static void Quit () {
			Clear ();
			PlayerPrefs.Save ();
		}

		static void Clear () {
			var all = objects.ToList ();
			objects.Clear ();
			destroyed.Clear ();
			Gone (all);
		}

		internal static void Enter (List<GameObject> list) {
			foreach (var g in list) {
				g.inScene = true;
				objects.Add (g);
			}
			foreach (var c in list.SelectMany (g => g.components).ToList ())
				Wake (c);
		}

		internal static void Wake (Component c) {
			c.Appear ();
			(c as MonoBehaviour)?.Send ("Awake");
		}

		static void Gone (List<GameObject> list) {
			foreach (var g in list)
				g.inScene = false;
			foreach (var b in list.SelectMany (g => g.components).OfType<MonoBehaviour> ())
				b.Send ("OnDestroy");
		}

		static List<MonoBehaviour> Behaviours () {
			return objects.SelectMany (g => g.components).OfType<MonoBehaviour> ().ToList ();
		}

		static bool Live (MonoBehaviour b) {
			return b.enabled && b.gameObject.inScene && b.gameObject.activeInHierarchy;
		}

		/// <summary>One frame: Start, physics, Update, coroutines, then Destroy and scene loads.</summary>
		public static void Step () {
			frame++;
			foreach (var b in Behaviours ())
				if (!b.started && Live (b)) {
					b.started = true;
					b.Send ("Start");
				}
			Physics2D.Step ();
			foreach (var b in Behaviours ())
				if (b.started && Live (b))
					b.Send ("Update");
			foreach (var b in Behaviours ())
				if (b.gameObject.inScene && b.gameObject.activeInHierarchy)
					b.RunCoroutines ();
			var gone = destroyed.SelectMany (g => g.Tree ()).Where (g => g.inScene).Distinct ().ToList ();
			destroyed.Clear ();
			foreach (var g in gone) {
				objects.Remove (g);
				g.transform.parent?.children.Remove (g.transform);
			}
			Gone (gone);
			foreach (var op in pending.Where (op => op.allowSceneActivation).ToList ()) {
				pending.Remove (op);
				loads.Add ((op.scene, false));
			}
			foreach (var (scene, additive) in loads.ToList ()) {
				loads.RemoveAt (0);
				Load (scene, additive);
			}
			Input.EndFrame ();
		}
	}

	public static class Time {
		public static float deltaTime {
			get { return 1.0f / 60; }
		}

		public static float time {
			get { return Engine.frame / 60.0f; }
		}
	}

	public enum KeyCode {
		Space, LeftShift, RightShift, LeftArrow, RightArrow
	}

	/// <summary>The host sets what is held each frame; Down and Up are true on the frame of the change.</summary>
	public static class Input {
		public static readonly HashSet<KeyCode> held = new HashSet<KeyCode> ();
		public static bool mouseHeld;
		public static Vector3 mousePosition;
		static HashSet<KeyCode> _heldBefore = new HashSet<KeyCode> ();
		static bool _mouseBefore;

		internal static void EndFrame () {
			_heldBefore = new HashSet<KeyCode> (held);
			_mouseBefore = mouseHeld;
		}

		public static bool GetKey (KeyCode key) {
			return held.Contains (key);
		}

		public static bool GetKeyDown (KeyCode key) {
			return held.Contains (key) && !_heldBefore.Contains (key);
		}

		public static bool GetMouseButton (int button) {
			return button == 0 && mouseHeld;
		}

		public static bool GetMouseButtonDown (int button) {
			return button == 0 && mouseHeld && !_mouseBefore;
		}

		public static bool GetMouseButtonUp (int button) {
			return button == 0 && !mouseHeld && _mouseBefore;
		}
	}

	public class AsyncOperation {
		public bool allowSceneActivation = true;
		internal string scene;
	}

	/// <summary>Scenes load at the end of the frame, from the builders the host registered.</summary>
	public static class Application {
		public static void LoadLevel (string name) {
			Engine.loads.Add ((name, false));
		}

		public static void LoadLevelAdditive (string name) {
			Engine.loads.Add ((name, true));
		}

		public static AsyncOperation LoadLevelAsync (string name) {
			var op = new AsyncOperation { scene = name };
			Engine.pending.Add (op);
			return op;
		}
	}

	/// <summary>Ints kept in a file of key=value lines.</summary>
	public static class PlayerPrefs {
		internal static Dictionary<string, int> values;

		static Dictionary<string, int> Values {
			get {
				return values ??= File.Exists (Engine.PrefsFile)
					? File.ReadAllLines (Engine.PrefsFile).Select (l => l.Split ('=')).ToDictionary (p => p [0], p => int.Parse (p [1]))
					: new Dictionary<string, int> ();
			}
		}

		public static int GetInt (string key, int defaultValue = 0) {
			return Values.TryGetValue (key, out var v) ? v : defaultValue;
		}

		public static void SetInt (string key, int value) {
			Values [key] = value;
		}

		public static void Save () {
			File.WriteAllLines (Engine.PrefsFile, Values.Select (p => p.Key + "=" + p.Value));
		}
	}

	public static class Screen {
		public static int width = 320;
		public static int height = 240;
	}

	public static class Debug {
		public static void LogError (object message) {
			Console.Error.WriteLine (message);
		}
	}

	public static class Random {
		static System.Random _random = new System.Random (1);

		public static void InitState (int seed) {
			_random = new System.Random (seed);
		}

		/// <summary>The upper bound is excluded.</summary>
		public static int Range (int min, int max) {
			return _random.Next (min, max);
		}

		public static float Range (float min, float max) {
			return min + (float)_random.NextDouble () * (max - min);
		}
	}
}

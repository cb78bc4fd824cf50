// Stand-in for Unity's player loop (not the engine): the scene table, the frames, coroutines and
// delayed destroys, driven by the host and the tests.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Player
	{
		class Routine { public MonoBehaviour owner; public IEnumerator body; }
		class PendingDestroy { public Object target; public float time; }

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly HashSet<GameObject> kept = new HashSet<GameObject>();
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static readonly List<Routine> routines = new List<Routine>();
		static readonly List<PendingDestroy> destroys = new List<PendingDestroy>();
		static string pendingScene;

		public static string sceneName { get; private set; }
		public static bool quit { get; internal set; }

		// Each active object of the scene, parents before their children.
		public static IEnumerable<GameObject> ActiveObjects { get { return objects.Where(o => o.activeInHierarchy).ToList(); } }

		public static void Reset()
		{
			objects.Clear();
			kept.Clear();
			scenes.Clear();
			routines.Clear();
			destroys.Clear();
			pendingScene = null;
			sceneName = null;
			quit = false;
			Time.time = 0f;
		}

		public static void RegisterScene(string name, Action build) { scenes[name] = build; }

		// Swaps the scene now: objects kept by DontDestroyOnLoad stay.
		public static void Load(string name)
		{
			foreach (GameObject go in objects.ToArray())
				if (!kept.Contains(go.transform.root.gameObject))
					Remove(go);
			sceneName = name;
			scenes[name]();
		}

		internal static void LoadLevel(string name) { pendingScene = name; }

		public static void RunSeconds(float seconds)
		{
			int frames = Math.Max(1, (int)Math.Round(seconds / Time.deltaTime));
			for (int i = 0; i < frames && !quit; i++)
				Frame();
		}

		public static void Tap(GameObject target)
		{
			Input.mouseDown = true;
			Input.pointerTarget = target;
			Frame();
		}

		public static void Click(float x, float y)
		{
			Input.mouseDown = true;
			Input.guiPoint = new Vector2(x, y);
			Input.mousePosition = new Vector3(x, Screen.height - y, 0f);
			Frame();
		}

		public static void Key(KeyCode key)
		{
			Input.keyDown = key;
			Frame();
		}

		// One frame: Awake, Start, Update, due coroutines, OnGUI, then delayed destroys.
		public static void Frame()
		{
			List<MonoBehaviour> scripts = Scripts();
			foreach (MonoBehaviour s in scripts)
				if (!s.awoken && s.gameObject.activeInHierarchy) {
					s.awoken = true;
					Invoke(s, "Awake");
				}
			foreach (MonoBehaviour s in scripts)
				if (!s.started && Live(s)) {
					s.started = true;
					Invoke(s, "Start");
				}
			foreach (MonoBehaviour s in scripts)
				if (s.started && Live(s))
					Invoke(s, "Update");
			// Each routine resumes on every frame, whatever it yielded, so a WaitForSeconds would
			// not wait as in Unity; a routine also pauses while its script is disabled or its
			// object inactive, where Unity keeps it running when the script is disabled and stops
			// it for good when the object is deactivated.
			foreach (Routine r in routines.ToArray())
				if (Live(r.owner))
					Step(r);
			GUI.BeginFrame();
			foreach (MonoBehaviour s in scripts)
				if (s.started && Live(s))
					Invoke(s, "OnGUI");
			Input.Clear();
			foreach (PendingDestroy d in destroys.ToArray())
				if (d.time <= Time.time) {
					destroys.Remove(d);
					if (d.target is GameObject)
						Remove((GameObject)d.target);
					else
						d.target.destroyed = true;
				}
			Time.time += Time.deltaTime;
			if (pendingScene != null) {
				string next = pendingScene;
				pendingScene = null;
				Load(next);
			}
		}

		static List<MonoBehaviour> Scripts()
		{
			return objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
		}

		static bool Live(MonoBehaviour s) { return !s.destroyed && s.enabled && s.gameObject.activeInHierarchy; }

		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
		{
			Routine r = new Routine { owner = owner, body = body };
			routines.Add(r);
			Step(r);
		}

		// Runs a coroutine to its next yield; a WWW it yields is already done.
		static void Step(Routine r)
		{
			try {
				if (!r.body.MoveNext())
					routines.Remove(r);
			} catch (Exception e) {
				routines.Remove(r);
				Print(e);
			}
		}

		internal static void Destroy(Object target, float t)
		{
			destroys.Add(new PendingDestroy { target = target, time = Time.time + t });
		}

		static void Remove(GameObject go)
		{
			foreach (Transform child in go.transform.children.ToArray())
				Remove(child.gameObject);
			go.destroyed = true;
			foreach (Component c in go.components)
				c.destroyed = true;
			objects.Remove(go);
			kept.Remove(go);
			routines.RemoveAll(r => r.owner.gameObject == go);
		}

		static void Invoke(MonoBehaviour s, string method)
		{
			MethodInfo m = s.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			if (m != null)
				Call(s, m, new object[0]);
		}

		// An exception in a script is printed, as Unity logs it, and the frame goes on.
		internal static void Call(Component target, MethodInfo m, object[] args)
		{
			try {
				m.Invoke(target, args);
			} catch (TargetInvocationException e) {
				Print(e.InnerException);
			}
		}

		static void Print(Exception e)
		{
			string[] stack = (e.StackTrace ?? string.Empty).Split('\n');
			Console.WriteLine(e.GetType().Name + ": " + e.Message + "\n" + stack[0].TrimEnd());
		}
	}

	public static class Time
	{
		/// <summary>
		/// This is fixed at one thirtieth of a second, where Unity measures each frame, so one
		/// second of waiting is 30 frames.
		/// </summary>
		public static float deltaTime { get { return 1f / 30f; } }
		public static float time { get; internal set; }
	}

	public enum ScreenOrientation { Portrait }

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class Screen
	{
		public static int width { get; set; } = 720;
		public static int height { get; set; } = 1280;
		public static ScreenOrientation orientation { get; set; }
		public static int sleepTimeout { get; set; }
	}

	public enum NetworkReachability { NotReachable, ReachableViaLocalAreaNetwork }

	public enum SystemLanguage { Chinese, ChineseSimplified, ChineseTraditional, English }

	public static class Application
	{
		public static NetworkReachability internetReachability { get; set; }

		// From the LANG variable: zh is Chinese.
		public static SystemLanguage systemLanguage
		{
			get { return (Environment.GetEnvironmentVariable("LANG") ?? string.Empty).StartsWith("zh") ? SystemLanguage.Chinese : SystemLanguage.English; }
		}

		public static void LoadLevel(string name) { Player.LoadLevel(name); }
		public static void Quit() { Player.quit = true; }
		/// <summary>
		/// This only prints the URL; Unity would open it in the browser.
		/// </summary>
		public static void OpenURL(string url) { Console.WriteLine("OpenURL " + url); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
	}

	// Kept in a text file of key=value lines.
	public static class PlayerPrefs
	{
		static Dictionary<string, int> values;
		static string loadedFrom;

		public static string filePath { get; set; } = "PlayerPrefs.txt";

		public static int GetInt(string key)
		{
			int value;
			return Values().TryGetValue(key, out value) ? value : 0;
		}

		public static void SetInt(string key, int value)
		{
			Values()[key] = value;
			// The file is rewritten on every SetInt, where Unity writes prefs to disk only on Save
			// or on quit.
			System.IO.File.WriteAllLines(filePath, values.Select(kv => kv.Key + "=" + kv.Value));
		}

		static Dictionary<string, int> Values()
		{
			if (loadedFrom != filePath) {
				loadedFrom = filePath;
				values = new Dictionary<string, int>();
				if (System.IO.File.Exists(filePath))
					foreach (string line in System.IO.File.ReadAllLines(filePath)) {
						int eq = line.IndexOf('=');
						if (eq > 0)
							values[line.Substring(0, eq)] = int.Parse(line.Substring(eq + 1));
					}
			}
			return values;
		}
	}

	// The art is missing: each asset is a blank placeholder prefab that remembers its path.
	public static class Resources
	{
		public static Object Load(string path)
		{
			// Any path gives a placeholder, a new one on each call, where Unity returns null for a
			// path with no asset.
			GameObject prefab = new GameObject(path.Substring(path.LastIndexOf('/') + 1), false);
			prefab.assetPath = path;
			prefab.AddComponent<Renderer>();
			return prefab;
		}
	}
}

// The host plays Unity's part: it sets up the three scenes as the Inspector would, loads "Start",
// and runs the frames, reading one command a line from standard input.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Main sets the stubbed Screen, PlayerPrefs and network state from the flags, Start registers the
/// three scene builders and loads "Start", and Command turns each input line into one or more
/// Player frames.
/// </summary>
public static class Program
{
	/// <summary>
	/// Set only by --promotion; BuildMenu copies it into MenuScript when it is not null, otherwise
	/// MenuScript keeps its own value.
	/// </summary>
	public static string PromotionUrl;

	public static int Main(string[] args)
	{
		// Flags are read in name-value pairs, so a lone trailing word is skipped without error;
		// for example "--screen 800x600" sets width 800 and height 600.
		for (int i = 0; i + 1 < args.Length; i += 2) {
			switch (args[i]) {
			case "--screen":
				string[] wh = args[i + 1].Split('x');
				Screen.width = int.Parse(wh[0]);
				Screen.height = int.Parse(wh[1]);
				break;
			case "--prefs":
				PlayerPrefs.filePath = args[i + 1];
				break;
			case "--promotion":
				PromotionUrl = args[i + 1];
				// The enum's default is NotReachable, so only with this flag do scripts that check
				// internetReachability see a network.
				Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
				break;
			default:
				Console.Error.WriteLine("usage: Host [--screen WxH] [--prefs FILE] [--promotion URL] < commands");
				return 2;
			}
		}
		// Loading "Start" builds the scene at once, but no script runs until the first command
		// runs a frame.
		Start();
		string line;
		// The loop ends when input runs out or when Application.Quit sets Player.quit, and the
		// exit code is 0 either way.
		while (!Player.quit && (line = Console.ReadLine()) != null)
			Command(line.Trim());
		return 0;
	}

	public static void Start()
	{
		// Reset empties the scene table and all objects first, so calling Start again leaves
		// nothing from an earlier run; the registrations must come before Load, which looks the
		// name up in that table.
		Player.Reset();
		Player.RegisterScene("Start", BuildStart);
		Player.RegisterScene("Menu", BuildMenu);
		Player.RegisterScene("MainGame", BuildMainGame);
		Player.Load("Start");
	}

	// wait S, tap NAME, click X Y, key Escape, show: each runs at least one frame.
	public static void Command(string line)
	{
		string[] w = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		// A blank line runs no frame at all.
		if (w.Length == 0)
			return;
		switch (w[0]) {
		case "wait":
			// Invariant culture keeps "0.5" readable under any locale; RunSeconds rounds to frames
			// of 1/30 s, so "wait 0.5" runs 15 frames and "wait 0" still runs one.
			Player.RunSeconds(float.Parse(w[1], CultureInfo.InvariantCulture));
			break;
		case "tap":
			GameObject target = GameObject.Find(w[1]);
			if (target == null)
				Console.WriteLine("tap: no active object " + w[1]);
			Player.Tap(target);
			break;
		case "click":
			// X and Y are GUI coordinates with the origin top left; Click flips y for
			// mousePosition, so at height 1280 "click 100 200" gives (100, 1080, 0).
			Player.Click(float.Parse(w[1], CultureInfo.InvariantCulture), float.Parse(w[2], CultureInfo.InvariantCulture));
			break;
		case "key":
			// Parsing is case-sensitive, and KeyCode holds only Escape.
			Player.Key((KeyCode)Enum.Parse(typeof(KeyCode), w[1]));
			break;
		case "show":
			// GUI.drawn is emptied during every frame before OnGUI, so running a frame first makes
			// Show print what this frame drew.
			Player.Frame();
			Show();
			break;
		default:
			Console.WriteLine("commands: wait S | tap NAME | click X Y | key Escape | show");
			break;
		}
	}

	static void Show()
	{
		Console.WriteLine("== scene " + Player.sceneName + " at " + UnityEngine.Time.time.ToString("0.00", CultureInfo.InvariantCulture) + " s");
		foreach (GUI.Drawn d in GUI.drawn)
			Console.WriteLine(d);
		foreach (GameObject go in Player.ActiveObjects) {
			string path = go.name;
			// The path is built by walking up the parents, e.g. "LevelMess/Message1", the same
			// form GameObject.Find accepts from a root.
			for (Transform t = go.transform.parent; t != null; t = t.parent)
				path = t.name + "/" + path;
			string text = path + " at " + go.transform.position + " rot " + go.transform.eulerAngles;
			TextMesh mesh = go.GetComponent<TextMesh>();
			if (mesh != null)
				text += " text \"" + mesh.text + "\"";
			if (go.assetPath != null)
				text += " shows " + go.assetPath;
			LineRenderer line = go.GetComponent<LineRenderer>();
			if (line != null && line.enabled)
				text += " line " + string.Join(" ", line.positions);
			Console.WriteLine(text);
		}
	}

	static GameObject Make(string name, GameObject parent)
	{
		GameObject go = new GameObject(name);
		// Setting parent keeps the world position, which is the origin for a new object, so under
		// a moved parent the child's local position would be the parent's position negated; every
		// parent here sits at the origin.
		if (parent != null)
			go.transform.parent = parent.transform;
		return go;
	}

	static void BuildStart()
	{
		// StartScript loads "Menu" itself from its Start, so this scene needs only this one
		// object.
		Make("StartScript", null).AddComponent<StartScript>();
	}

	static void BuildMenu()
	{
		Camera cam = Make("Main Camera", null).AddComponent<Camera>();
		MenuScript menu = Make("Scripts", null).AddComponent<MenuScript>();
		menu._camPlayer = cam;
		if (PromotionUrl != null)
			menu.PromotionUrl = PromotionUrl;
		Make("help", null);
		GameObject dialog = Make("Menu_Dialog_en", null);
		foreach (string child in new[] { "mainmenu_logo_en", "mainmenu_logo_zh", "pb_fun_a0", "pb_fun_a1", "pb_fun_b0", "pb_fun_b1",
			"pb_fun_c0", "pb_fun_c1", "pb_fun_d0", "pb_fun_d1", "pb_fun_p0", "pb_fun_p1", "pb_fun_x0", "pb_fun_x1" })
			Make(child, dialog);
	}

	static void BuildMainGame()
	{
		Camera cam = Make("Main Camera", null).AddComponent<Camera>();
		GameObject scripts = Make("Scripts", null);
		PlayScript play = scripts.AddComponent<PlayScript>();
		play._camPlayer = cam;
		// Every public Texture2D field of PlayScript gets a blank 64x64 texture named after the
		// field, so GUI records show that field name as the background.
		foreach (FieldInfo f in typeof(PlayScript).GetFields().Where(f => f.FieldType == typeof(Texture2D))) {
			Texture2D tex = new Texture2D(64, 64);
			tex.name = f.Name;
			f.SetValue(play, tex);
		}
		// These scripts share the object with PlayScript; SendMessage calls only the scripts on
		// the object it is sent to, private methods included.
		scripts.AddComponent<MakeCube>();
		scripts.AddComponent<DrawLineScript>();
		scripts.AddComponent<DebugMessScript>();
		GameObject mess = Make("LevelMess", null);
		mess.AddComponent<PlayHintLevelMess>();
		Make("Message1", mess).AddComponent<TextMesh>();
		Make("Message2", mess).AddComponent<TextMesh>();
		GameObject final = Make("DialogFinal", null);
		Make("RecordText2", final).AddComponent<TextMesh>();
		Make("pb_again", final);
		// Both dialogs hold a "pb_again": "tap pb_again" finds the first active one in creation
		// order, which is the one under DialogFinal when both are active, while
		// "DialogGameOver/pb_again" picks the other.
		Make("pb_again", Make("DialogGameOver", null));
		Make("BackFrameMast", null);
		Make("MjMastObject", null);
		SpecialEffectsScript effects = Make("SpecialEffects", null).AddComponent<SpecialEffectsScript>();
		// Resources.Load gives a new placeholder prefab outside the scene, so the particle system
		// added to it is copied into any clone made by Instantiate.
		GameObject fire = (GameObject)Resources.Load("Playing/Particle/fire");
		ParticleSystem particles = fire.AddComponent<ParticleSystem>();
		particles.startLifetime = 1.0f;
		effects.fireEffect = particles;
	}
}

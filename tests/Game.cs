// Drives the host's own scenes through the stand-in's player loop, as a player would.
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Game
{
	// Starts the program on a fresh PlayerPrefs file, as --prefs and --promotion set it, and waits
	// for the menu.
	public static void Start(string prefs = "", string promotion = null)
	{
		PlayerPrefs.filePath = Path.GetTempFileName();
		File.WriteAllText(PlayerPrefs.filePath, prefs);
		Program.PromotionUrl = promotion;
		Application.internetReachability = promotion == null ? NetworkReachability.NotReachable : NetworkReachability.ReachableViaLocalAreaNetwork;
		Program.Start();
		Player.RunSeconds(2f);
		Assert.Equal("Menu", Player.sceneName);
	}

	public static void Tap(string name)
	{
		GameObject target = GameObject.Find(name);
		Assert.NotNull(target);
		Player.Tap(target);
	}

	// A new game at the difficulty of that menu button, played until the board is ready.
	public static void NewGame(string button)
	{
		Start();
		Tap("Menu_Dialog_en/" + button);
		Player.RunSeconds(6f);
		Assert.Equal("MainGame", Player.sceneName);
	}

	// Continues the level saved in the PlayerPrefs given.
	public static void Continue(string prefs)
	{
		Start(prefs);
		Tap("Menu_Dialog_en/pb_fun_p0");
		Player.RunSeconds(6f);
		Assert.Equal("MainGame", Player.sceneName);
	}

	// What the program prints while the action runs.
	public static string Output(System.Action action)
	{
		TextWriter console = System.Console.Out;
		StringWriter output = new StringWriter();
		System.Console.SetOut(output);
		try {
			action();
		} finally {
			System.Console.SetOut(console);
		}
		return output.ToString();
	}

	public static MakeCube Cube { get { return GameObject.Find("Scripts").GetComponent<MakeCube>(); } }

	// A private field or method of a script, for what a player sees but the stand-in does not show.
	public static T Field<T>(object script, string name)
	{
		return (T)script.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(script);
	}

	public static object Call(object script, string name, params object[] args)
	{
		return script.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(script, args);
	}

	// What MakeCube's own path rule says of the tiles at cells {x1, y1, x2, y2}: 2 for neighbours, 1
	// for a path of at most two turns, 0 for none. It takes (y, x) pairs, the second tile first.
	public static int CaleMatch(params int[] cells)
	{
		return (int)Call(Cube, "CaleMatch", cells[3], cells[2], cells[1], cells[0]);
	}

	// The tile on layer 0 at cell (x, y), by its MJ:count:x:y name.
	public static GameObject TileAt(int x, int y)
	{
		return Player.ActiveObjects.Single(o => o.name.StartsWith("MJ:") && o.name.EndsWith(":" + x + ":" + y));
	}

	// Taps two tiles as a player would, a moment apart.
	public static void TapTiles(GameObject first, GameObject second)
	{
		Player.Tap(first);
		Player.RunSeconds(0.2f);
		Player.Tap(second);
	}

	// The cells of every pair of equal tiles on layer 0, as the board holds them.
	public static int[][] EqualPairs()
	{
		int[,,] idx = Field<int[,,]>(Cube, "childCubeObjIdx");
		int[,,] type = Field<int[,,]>(Cube, "childCubeObjType");
		var cells = from x in Enumerable.Range(0, MakeCube.DefMaxX + 1) from y in Enumerable.Range(0, MakeCube.DefMaxY + 1)
			where idx[x, y, 0] > 0 && idx[x, y, 0] < 5000 select new[] { x, y };
		return (from a in cells from b in cells
			where (a[0] < b[0] || a[0] == b[0] && a[1] < b[1]) && type[a[0], a[1], 0] == type[b[0], b[1], 0]
			select new[] { a[0], a[1], b[0], b[1] }).ToArray();
	}

	// Leaves only the tiles given as {x, y, face} on layer 0, as if the others had been matched.
	public static void Board(params int[][] tiles)
	{
		int[,,] idx = Field<int[,,]>(Cube, "childCubeObjIdx");
		int[,,] type = Field<int[,,]>(Cube, "childCubeObjType");
		GameObject[] objects = Field<GameObject[]>(Cube, "childCubeObject");
		for (int x = 0; x < 50; x++)
			for (int y = 0; y < 50; y++) {
				if (idx[x, y, 0] <= 0 || idx[x, y, 0] >= 5000)
					continue;
				int[] keep = tiles.FirstOrDefault(t => t[0] == x && t[1] == y);
				if (keep != null) {
					type[x, y, 0] = keep[2];
				} else {
					UnityEngine.Object.Destroy(objects[idx[x, y, 0]]);
					idx[x, y, 0] = -1;
				}
			}
		PlayScript.CardAmount = tiles.Length;
		Player.Frame();
	}

	// The label or button that the last frame drew with this background.
	public static GUI.Drawn Drawn(string background)
	{
		return GUI.drawn.SingleOrDefault(d => d.background == background);
	}

	public static void ClickOn(GUI.Drawn drawn)
	{
		Player.Click(drawn.rect.x + drawn.rect.width / 2, drawn.rect.y + drawn.rect.height / 2);
	}
}

// Drives the host's own scenes through the stand-in's player loop, as a player would.
using System.IO;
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
}

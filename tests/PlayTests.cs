/*
 * Plays levels through the Game and Player helpers by tapping tiles and advancing simulated time,
 * then checks the static state on PlayScript, MakeCube and MenuScript, the GUI labels drawn and
 * the saved PlayerPrefs. Matchable and Match pick an equal pair that Game.CaleMatch scores at
 * least 1 and tap both of its tiles. ClearLevel builds a two-tile board so that one match ends the
 * level. Each test first sets its start through Game.NewGame, Game.Start or Game.Continue.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PlayTests
{
	static int[] Matchable()
	{
		// First throws when no pair qualifies, so callers rely on the board holding at least one
		// matchable pair.
		return Game.EqualPairs().First(p => Game.CaleMatch(p) >= 1);
	}

	static void Match(int[] pair)
	{
		Game.TapTiles(Game.TileAt(pair[0], pair[1]), Game.TileAt(pair[2], pair[3]));
		// The 0.2 s gives the game frames to act on both taps before the caller asserts.
		Player.RunSeconds(0.2f);
	}

	[Fact]
	public void ALevelIsDealtFaceUpWithItsHud()
	{
		Game.Start("RecordMaxScore0=12\nRecordMaxCount0=3\n");
		Game.Tap("Menu_Dialog_en/pb_fun_a0");
		Player.RunSeconds(1.5f);
		Assert.Equal("Level:1", GameObject.Find("LevelMess/Message1").GetComponent<TextMesh>().text);
		float x = GameObject.Find("LevelMess").transform.position.x;
		Player.RunSeconds(4.5f);
		Assert.True(GameObject.Find("LevelMess").transform.position.x < x);
		GameObject[] tiles = Player.ActiveObjects.Where(o => o.name.StartsWith("MJ:")).ToArray();
		Assert.Equal(92, tiles.Length);
		// Every dealt tile must have an x rotation of 270; the face-down check below turns one to
		// 90 instead.
		Assert.All(tiles, t => Assert.Equal(270f, t.transform.eulerAngles.x));
		Assert.True(PlayScript.enPairAmount >= 1);
		// Labels in drawn order with blanks dropped: level 1-1, tiles left with the pair count in
		// brackets, score 0, and the record 12 with count 3 seeded on start.
		Assert.Equal(new[] { "1-1", "92(" + PlayScript.enPairAmount + ")", "0", "12(3)" },
			GUI.drawn.Where(d => d.kind == "label" && d.text != "").Select(d => d.text));
	}

	[Fact]
	public void TwoEqualJoinedTilesGo()
	{
		Game.NewGame("pb_fun_a0");
		int[] pair = Matchable();
		GameObject first = Game.TileAt(pair[0], pair[1]), second = Game.TileAt(pair[2], pair[3]);
		Match(pair);
		// One match scores 2 and removes two of the 92 tiles.
		Assert.Equal(2, PlayScript.CurrentScore);
		Assert.Equal(90, PlayScript.CardAmount);
		// The stored pair count must agree with a fresh count from the cube's CheckEnPairAmount.
		Assert.Equal((int)Game.Call(Game.Cube, "CheckEnPairAmount"), PlayScript.enPairAmount);
		Assert.Contains(GUI.drawn, d => d.text == "90(" + PlayScript.enPairAmount + ")");
		Player.RunSeconds(1f);
		// Unity's overloaded == reports destroyed objects as null, so both tiles are gone after a
		// second.
		Assert.True(first == null && second == null);
		Assert.Equal(0f, PlayScript.DecProgressTime);
	}

	[Fact]
	public void QuickMatchesInARowAddTheComboBonus()
	{
		Game.NewGame("pb_fun_a0");
		for (int i = 0; i < 3; i++)
			Match(Matchable());
		// Three quick matches score 2 each, plus a combo bonus of 5.
		Assert.Equal(2 + 2 + 2 + 5, PlayScript.CurrentScore);
	}

	[Fact]
	public void TilesThatCannotGoStayAndCostTime()
	{
		Game.NewGame("pb_fun_a0");
		// Array references are shared, so writing into this array changes which tiles the game
		// treats as equal.
		int[,,] type = Game.Field<int[,,]>(Game.Cube, "childCubeObjType");
		// An equal tile with no path of two turns: both stay, 5 s off the bar, and the second is
		// the pick now.
		int[] blocked = Game.EqualPairs().First(p => Game.CaleMatch(p) == 0);
		GameObject a = Game.TileAt(blocked[2], blocked[3]);
		Game.TapTiles(Game.TileAt(blocked[0], blocked[1]), a);
		Player.RunSeconds(0.2f);
		Assert.Equal(5f, PlayScript.DecProgressTime);
		Assert.Equal(a.transform.position, GameObject.Find("MJMask0").transform.position);
		// The same tile twice is ignored.
		Player.Tap(a);
		Player.RunSeconds(0.2f);
		Assert.Equal(5f, PlayScript.DecProgressTime);
		Assert.Equal(1, MakeCube.SeledCount);
		// An unequal tile: both stay, 5 s more, and the new one is the pick.
		int[] cell = blocked[2] == 1 && blocked[3] == 1 ? new[] { 12, 1 } : new[] { 1, 1 };
		GameObject b = Game.TileAt(cell[0], cell[1]);
		// Adding 100 to the pick's type makes b unequal to it.
		type[cell[0], cell[1], 0] = type[blocked[2], blocked[3], 0] + 100;
		Player.Tap(b);
		Player.RunSeconds(0.2f);
		Assert.Equal(10f, PlayScript.DecProgressTime);
		// No tile has been removed by any of these taps.
		Assert.Equal(92, PlayScript.CardAmount);
		Assert.Equal(b.transform.position, GameObject.Find("MJMask0").transform.position);
		// A face-down tile is not picked.
		GameObject c = Game.TileAt(12, 11);
		// An x rotation of 90 turns the tile face down.
		c.transform.eulerAngles = new Vector3(90f, 180f, 0f);
		Player.Tap(c);
		Player.RunSeconds(0.2f);
		Assert.NotEqual(c.transform.position, GameObject.Find("MJMask0").transform.position);
	}

	[Fact]
	public void AHintShowsAMatchablePairForAMoment()
	{
		Game.NewGame("pb_fun_d0");
		Game.ClickOn(Game.Drawn("myGUI_Hint"));
		Player.RunSeconds(0.2f);
		GameObject[] hints = Player.ActiveObjects.Where(o => o.assetPath == "MjBox/MjboxHint").ToArray();
		Assert.Equal(2, hints.Length);
		Vector3[] at = { hints[0].transform.position, hints[1].transform.position };
		// Single fails unless exactly one equal pair lies under the two hint markers.
		int[] pair = Game.EqualPairs().Single(p => at.Contains(Game.TileAt(p[0], p[1]).transform.position) && at.Contains(Game.TileAt(p[2], p[3]).transform.position));
		Assert.True(Game.CaleMatch(pair) >= 1);
		// The hint costs 10 s of bar time and leaves a hint count of 0, so the hint button is no
		// longer drawn.
		Assert.Equal(10f, PlayScript.DecProgressTime);
		Assert.Equal(0, MenuScript.HintCount);
		Assert.Null(Game.Drawn("myGUI_Hint"));
		Player.RunSeconds(1.5f);
		Assert.DoesNotContain(Player.ActiveObjects, o => o.assetPath == "MjBox/MjboxHint");
	}

	[Fact]
	public void ABoardWithNoPairLeftIsReshuffled()
	{
		Game.NewGame("pb_fun_a0");
		// A checkerboard square in the corner is stuck once the pair beside it goes.
		Game.Board(new[] { 1, 1, 1 }, new[] { 2, 1, 2 }, new[] { 1, 2, 2 }, new[] { 2, 2, 1 }, new[] { 10, 10, 3 }, new[] { 10, 11, 3 });
		Match(new[] { 10, 10, 10, 11 });
		// The count drops to 0 right after the match, and within 1.5 s the board is reshuffled
		// into one with a matchable pair.
		Assert.Equal(0, PlayScript.enPairAmount);
		Player.RunSeconds(1.5f);
		Assert.True(PlayScript.enPairAmount >= 1);
		Assert.Contains(Game.EqualPairs(), p => Game.CaleMatch(p) >= 1);
	}

	// Clears the level with its last pair and returns the time left when it went.
	static float ClearLevel()
	{
		Game.Board(new[] { 1, 1, 1 }, new[] { 2, 1, 1 });
		Match(new[] { 1, 1, 2, 1 });
		return PlayScript.DefAllRunTime - PlayScript.CurrentRunTime;
	}

	[Fact]
	public void AClearedLevelGivesTheTimeBonusAndTheNextLevel()
	{
		Game.NewGame("pb_fun_a0");
		float left = ClearLevel();
		Player.RunSeconds(5f);
		Assert.NotNull(Player.ActiveObjects.FirstOrDefault(o => o.assetPath == "Playing/Particle/glitter1"));
		// The time bonus rounds the time left to the nearest 10 by integer division: with 37.4 s
		// left, (37 + 5) / 10 = 4, so the score is 2 + 40 = 42.
		int score = 2 + 10 * (((int)left + 5) / 10);
		Assert.Equal(score, PlayScript.CurrentScore);
		Assert.Equal(score, PlayerPrefs.GetInt("CurrentScore"));
		// CurrentLevel counts from 0: after the first level it is 1, and the label then reads 1-2.
		Assert.Equal(1, PlayerPrefs.GetInt("CurrentLevel"));
		Player.RunSeconds(7f);
		Assert.Contains(GUI.drawn, d => d.text == "1-2");
		Assert.Contains(GUI.drawn, d => d.text == score.ToString());
	}

	// The saved level and score are cleared, and the dialog's pb_again deals the first level.
	static void PlaysAgainFromTheFirstLevel(string dialog)
	{
		Assert.Equal(0, PlayerPrefs.GetInt("CurrentLevel"));
		Assert.Equal(0, PlayerPrefs.GetInt("CurrentScore"));
		Game.Tap(dialog + "/pb_again");
		Player.RunSeconds(6f);
		Assert.Contains(GUI.drawn, d => d.text == "1-1");
	}

	[Fact]
	public void TheLastLevelShowsTheFinalDialogAndKeepsTheRecord()
	{
		// Level index 4 of theme 0 is shown as 1-5.
		Game.Continue("CurrentLevel=4\nCurrentThemes=0\nCurrentScore=30\n");
		Assert.Contains(GUI.drawn, d => d.text == "1-5");
		ClearLevel();
		Player.RunSeconds(6f);
		int score = PlayScript.CurrentScore;
		// The score exceeds the 30 saved plus 2 for the match, so a time bonus was added.
		Assert.True(score > 32);
		Assert.Equal(score.ToString(), GameObject.Find("DialogFinal/RecordText2").GetComponent<TextMesh>().text);
		Assert.Equal(score, PlayerPrefs.GetInt("RecordMaxScore0"));
		Assert.Equal(1, PlayerPrefs.GetInt("RecordMaxCount0"));
		PlaysAgainFromTheFirstLevel("DialogFinal");
	}

	[Fact]
	public void WhenTheTimeRunsOutTheGameIsOver()
	{
		Game.Continue("CurrentLevel=2\nCurrentThemes=0\nCurrentScore=20\n");
		Assert.Null(GameObject.Find("DialogGameOver"));
		// 360 s of simulated play runs the time bar out.
		Player.RunSeconds(360f);
		Assert.NotNull(GameObject.Find("DialogGameOver"));
		// The record takes the 20 saved at start, since nothing was scored.
		Assert.Equal(20, PlayerPrefs.GetInt("RecordMaxScore0"));
		PlaysAgainFromTheFirstLevel("DialogGameOver");
		Assert.Equal(0, PlayScript.CurrentScore);
	}

	[Fact]
	public void HomeGoesBackToTheMenu()
	{
		Game.NewGame("pb_fun_a0");
		Game.ClickOn(Game.Drawn("myGUI_Home"));
		Player.RunSeconds(0.2f);
		Assert.Equal("Menu", Player.sceneName);
	}

	[Fact]
	public void AnExplosionIsACopyOfTheFireEffectForItsLifetime()
	{
		Game.NewGame("pb_fun_a0");
		Vector3 at = new Vector3(1f, 2f, 3f);
		SpecialEffectsScript.Instance.Explosion(at);
		GameObject copy = Player.ActiveObjects.Single(o => o.name == "fire(Clone)");
		Assert.Equal(at, copy.transform.position);
		// The copy still exists after 0.9 s and is gone by 1.1 s, so its lifetime falls between
		// these two times.
		Player.RunSeconds(0.9f);
		Assert.False(copy == null);
		Player.RunSeconds(0.2f);
		Assert.True(copy == null);
	}
}

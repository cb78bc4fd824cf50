/*
 * Checks the menu scene as a player meets it. Each test starts the program, most through
 * Game.Start on a fresh temporary PlayerPrefs file. It then taps, clicks or presses keys and runs
 * the player loop for set seconds. Last, it reads the scene name, the objects found, the GUI drawn
 * and the saved prefs.
 */
using System;
using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void TheDialogSlidesDownWithTheLogoOfTheLanguage()
	{
		// LANG is restored in the finally block, so the tests that run after this one see the
		// process's own value.
		string lang = Environment.GetEnvironmentVariable("LANG");
		try {
			Environment.SetEnvironmentVariable("LANG", "zh_CN.UTF-8");
			// Program.Start is called directly because Game.Start would run 2 seconds and pass the
			// mid-slide moment checked at 0.5 seconds.
			Program.Start();
			Player.RunSeconds(0.5f);
			float y = GameObject.Find("Menu_Dialog_en").transform.position.y;
			Assert.InRange(y, 0.5f, 9.5f);
			Player.RunSeconds(1f);
			Assert.Equal(new Vector3(0f, 0f, 0f), GameObject.Find("Menu_Dialog_en").transform.position);
			Assert.NotNull(GameObject.Find("Menu_Dialog_en/mainmenu_logo_zh"));
			Assert.Null(GameObject.Find("Menu_Dialog_en/mainmenu_logo_en"));
			Environment.SetEnvironmentVariable("LANG", "en_US.UTF-8");
			Game.Start();
			Assert.NotNull(GameObject.Find("Menu_Dialog_en/mainmenu_logo_en"));
			Assert.Null(GameObject.Find("Menu_Dialog_en/mainmenu_logo_zh"));
		} finally {
			Environment.SetEnvironmentVariable("LANG", lang);
		}
	}

	[Fact]
	public void ContinueShowsOnlyWithASavedLevel()
	{
		Game.Start();
		Assert.Null(GameObject.Find("Menu_Dialog_en/pb_fun_p0"));
		Game.Start("CurrentLevel=2\n");
		Assert.NotNull(GameObject.Find("Menu_Dialog_en/pb_fun_p0"));
	}

	[Theory]
	[InlineData("pb_fun_a0", "1-1", 5, 360f, 0)]
	[InlineData("pb_fun_b0", "2-1", 4, 300f, 1)]
	[InlineData("pb_fun_c0", "3-1", 3, 240f, 2)]
	[InlineData("pb_fun_d0", "4-1", 1, 210f, 3)]
	public void EachDifficultyStartsAtItsFirstLevel(string button, string label, int hints, float seconds, int themes)
	{
		// The saved level 3 and score 50 let the test show that a new game resets them. For
		// example, pb_fun_b0 gives label "2-1", 4 hints, 300 seconds and theme 1.
		Game.Start("CurrentLevel=3\nCurrentThemes=2\nCurrentScore=50\n");
		Game.Tap("Menu_Dialog_en/" + button);
		Player.RunSeconds(6f);
		Assert.Equal("MainGame", Player.sceneName);
		Assert.Contains(GUI.drawn, d => d.text == label);
		Assert.Contains(GUI.drawn, d => d.text == "0" && d.kind == "label");
		Assert.Equal(hints, MenuScript.HintCount);
		Assert.Equal(seconds, PlayScript.DefAllRunTime);
		Assert.Equal(0, PlayerPrefs.GetInt("CurrentLevel"));
		Assert.Equal(themes, PlayerPrefs.GetInt("CurrentThemes"));
	}

	[Fact]
	public void ContinueLoadsTheSavedLevelWithTheSavedScore()
	{
		Game.Continue("CurrentLevel=2\nCurrentThemes=1\nCurrentScore=40\n");
		// The label reads the theme plus one, then the level plus one: theme 1 with level 2 gives
		// "2-3", as theme 0 with level 0 gives "1-1".
		Assert.Contains(GUI.drawn, d => d.text == "2-3");
		Assert.Contains(GUI.drawn, d => d.text == "40");
		Assert.Equal(4, MenuScript.HintCount);
	}

	[Fact]
	public void HelpShowsAndTheNextTapHidesIt()
	{
		Game.Start();
		Game.Tap("Menu_Dialog_en/pb_fun_x0");
		Player.RunSeconds(0.6f);
		Assert.NotNull(GameObject.Find("help"));
		// Any tap away from a button hides the help without leaving the menu.
		Player.Click(10f, 10f);
		Player.RunSeconds(0.6f);
		Assert.Null(GameObject.Find("help"));
		Assert.Equal("Menu", Player.sceneName);
	}

	[Fact]
	public void EscapeEndsTheProgram()
	{
		Game.Start();
		Player.Key(KeyCode.Escape);
		Assert.True(Player.quit);
	}
}

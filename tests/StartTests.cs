/*
 * Checks that a new game deals 92 tiles with a pair and labels level 1-1.
 */
using UnityEngine;
using Xunit;

public class StartTests
{
	[Fact]
	public void NewGameFromTheMenuDealsTheFirstLayout()
	{
		Game.NewGame("pb_fun_a0");
		Assert.Equal(92, PlayScript.CardAmount);
		Assert.True(PlayScript.enPairAmount >= 1);
		Assert.Contains(GUI.drawn, d => d.text == "1-1");
	}
}

using UnityEngine;
using Xunit;

public class RuleTests
{
	[Fact]
	public void APathMayTurnTwiceThroughEmptyCellsAndTheBorder()
	{
		Game.NewGame("pb_fun_a0");
		Game.Board(new[] { 1, 1, 1 }, new[] { 2, 1, 2 }, new[] { 1, 2, 2 }, new[] { 2, 2, 1 },
			new[] { 8, 1, 3 }, new[] { 9, 1, 3 }, new[] { 12, 1, 3 }, new[] { 5, 9, 4 }, new[] { 8, 11, 4 }, new[] { 4, 10, 5 });
		Assert.Equal(2, Game.CaleMatch(8, 1, 9, 1));
		Assert.Equal(0, Game.Field<int>(Game.Cube, "TrackPosCount"));
		// A straight run along an empty row.
		Assert.Equal(1, Game.CaleMatch(9, 1, 12, 1));
		// Blocked in its row, the pair goes round the tile between, with a corner beside each end.
		Assert.Equal(1, Game.CaleMatch(8, 1, 12, 1));
		Assert.Equal(2, Game.Field<int>(Game.Cube, "TrackPosCount"));
		Vector3 corner0 = Game.Field<Vector3>(Game.Cube, "TrackPos0"), corner1 = Game.Field<Vector3>(Game.Cube, "TrackPos1");
		Assert.Equal(Game.TileAt(8, 1).transform.position.x, corner0.x);
		Assert.Equal(Game.TileAt(12, 1).transform.position.x, corner1.x);
		Assert.Equal(corner0.z, corner1.z);
		Assert.NotEqual(Game.TileAt(8, 1).transform.position.z, corner0.z);
		// One turn and two turns through empty cells.
		Assert.Equal(1, Game.CaleMatch(5, 9, 8, 11));
		Assert.Equal(1, Game.CaleMatch(4, 10, 8, 11));
		// The checkerboard's equal corners need three turns.
		Assert.Equal(0, Game.CaleMatch(1, 1, 2, 2));
		Assert.Equal(0, Game.CaleMatch(2, 1, 1, 2));
	}

	[Fact]
	public void ALowerScoreKeepsTheBestScore()
	{
		Game.Continue("CurrentLevel=2\nCurrentThemes=0\nCurrentScore=20\nRecordMaxScore0=50\n");
		Player.RunSeconds(360f);
		Assert.NotNull(GameObject.Find("DialogGameOver"));
		Assert.Equal(50, PlayerPrefs.GetInt("RecordMaxScore0"));
	}
}

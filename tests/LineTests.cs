using System.Linq;
using UnityEngine;
using Xunit;

public class LineTests
{
	[Fact]
	public void AMatchAroundACornerShowsItsLineFor035Seconds()
	{
		Game.NewGame("pb_fun_a0");
		// Two equal tiles in no common row or column that the board joins: the path has corners.
		int[] pair = Game.EqualPairs().First(p => p[0] != p[2] && p[1] != p[3] && Game.CaleMatch(p) == 1);
		GameObject first = Game.TileAt(pair[0], pair[1]);
		GameObject second = Game.TileAt(pair[2], pair[3]);
		Vector3 from = first.transform.position, to = second.transform.position;
		Game.TapTiles(first, second);

		LineRenderer line = GameObject.Find("Scripts").GetComponent<LineRenderer>();
		Assert.True(line.enabled);
		Vector3[] p4 = line.positions;
		Assert.Equal(from, p4[0]);
		Assert.Equal(to, p4[3]);
		// Each leg of the line runs along a row or a column.
		for (int i = 0; i < 3; i++)
			Assert.True(Near(p4[i].x, p4[i + 1].x) || Near(p4[i].z, p4[i + 1].z));
		Assert.True(p4[1] != from || p4[2] != to);
		Player.RunSeconds(0.4f);
		Assert.False(line.enabled);
	}

	static bool Near(float a, float b) { return System.Math.Abs(a - b) < 1e-4f; }
}

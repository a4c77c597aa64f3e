/*
 * Tests the A* neighbour step, path smoothing, key-node picking, debug drawing and GameManager
 * lookups directly, without scenes. Each test sets the areas, and for AGrid the nodes, of a
 * NodeGeneratorJS created per instance, then calls the static PathSmoothing methods on paths built
 * from x,z pairs.
 */
using UnityEngine;
using Array = UnityScript.Lang.Array;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class PathTests
{
	readonly NodeGeneratorJS generator = new GameObject("NodeGenerator").AddComponent<NodeGeneratorJS>();

	/// <summary>
	/// The numbers are taken as x,z pairs with y 0. An odd count throws at xz[i + 1].
	/// </summary>
	static Array Path(params float[] xz)
	{
		Array path = new Array();
		for (int i = 0; i < xz.Length; i += 2) path.Add(new Vector3(xz[i], 0, xz[i + 1]));
		return path;
	}

	static ANode At(float x, float z, _ListState state)
	{
		return new ANode(0) { pos = new Vector3(x, 0, z), listState = state };
	}

	[Fact]
	public void ProcessNeighbourRelaxesOnlyUnassignedAndCheaperOpenNeighbours()
	{
		ANode node = At(0, 0, _ListState.Close);
		node.scoreG = 3;
		ANode fresh = At(1, 0, _ListState.Unassigned), cheaper = At(0, 2, _ListState.Open), tie = At(0, -2, _ListState.Open), closed = At(-1, 0, _ListState.Close);
		ANode first = At(5, 5, _ListState.Close);
		cheaper.scoreG = 9; cheaper.parent = first;
		tie.scoreG = 5; tie.parent = first;
		node.neighboursList = new[] { fresh, cheaper, tie, closed };

		// The fresh node gets g = 3 + 1 = 4 and h = |(1,0) to (4,4)| = 5, so f = 9. The cheaper
		// node drops from 9 to 3 + 2 = 5 and is re-parented. The tie already costs 5, so it keeps
		// its parent. Closed nodes are left untouched.
		node.ProcessNeighbour(new Vector3(4, 0, 4));

		Assert.Equal((4f, 5f, 9f), (fresh.scoreG, fresh.scoreH, fresh.scoreF));
		Assert.Same(node, fresh.parent);
		Assert.Equal((5f, node), (cheaper.scoreG, cheaper.parent));
		Assert.Equal((5f, first), (tie.scoreG, tie.parent));
		Assert.Equal((0f, null), (closed.scoreG, closed.parent));
	}

	[Fact]
	public void SmoothPathAppliesTheChosenMethodAndLosByDefaultOnAGrid()
	{
		generator.areas = new[] { new Area(0, 0, 10, 10) };
		Assert.Equal(3, PathSmoothing.SmoothPath(Path(0, 0, 5, 0, 5, 5), _PathSmoothing.None).Count);
		Assert.Equal(new Vector3(5, 0, 5), PathSmoothing.SmoothPath(Path(0, 0, 5, 0, 5, 5), _PathSmoothing.LOS)[1]);
		// Mean moves the middle point to the average of all three: (0+5+5)/3 = 3.33 and (0+0+5)/3
		// = 1.67.
		Assert.Equal("(3.33, 0, 1.67)", PathSmoothing.SmoothPath(Path(0, 0, 5, 0, 5, 5), _PathSmoothing.Mean)[1].ToString());

		// On AGrid, a straight run inside node rectangles collapses to 2 points. A path that turns
		// into the second rectangle keeps its corner.
		generator.graphType = _GraphType.AGrid;
		generator.aNodes = new[] { new ANode(0) { pos = new Vector3(5, 0, 1), width = 10, length = 2 }, new ANode(1) { pos = new Vector3(9, 0, 5), width = 2, length = 10 } };
		Assert.Equal(2, PathSmoothing.SmoothPath(Path(1, 1, 5, 1, 9, 1), _PathSmoothing.None).Count);
		Assert.Equal(3, PathSmoothing.SmoothPath(Path(1, 1, 9, 1, 9, 9), _PathSmoothing.None).Count);
	}

	[Fact]
	public void LosKeepsACornerWhoseShortcutLeavesTheWalkableArea()
	{
		// The two areas form an L. The shortcut from (1,1) to (9,9) leaves it, so the corner
		// stays, while the straight run loses its middle point.
		generator.areas = new[] { new Area(0, 0, 10, 2), new Area(8, 0, 2, 10) };
		Assert.Equal(3, PathSmoothing.LOSPathSmoothing(Path(1, 1, 9, 1, 9, 9)).Count);
		Assert.Equal(2, PathSmoothing.LOSPathSmoothing(Path(1, 1, 5, 1, 9, 1)).Count);
	}

	[Fact]
	public void MeanLosPadsLongSegmentsBesideEachCorner()
	{
		generator.areas = new[] { new Area(0, 0, 10, 2), new Area(8, 0, 2, 10) };
		Array path = PathSmoothing.MeanLOSSmoothing(Path(1, 1, 9, 1, 9, 9));
		// the start, 2 pads after it, 2 pads behind the corner, the corner, 2 pads ahead of it, the end
		Assert.Equal(9, path.Count);
		Assert.Equal(new Vector3(1, 0, 1), path[0]);
		Assert.Equal(new Vector3(9, 0, 9), path[8]);
	}

	[Fact]
	public void KeyNodesAreTheTurnsAndTheEnd()
	{
		// Points on a straight stretch are dropped. The turn at (2,0,0) and the end are kept, and
		// the start is not.
		Array keys = PathSmoothing.GetKeyNodes(Path(0, 0, 1, 0, 2, 0, 2, 1, 2, 2));
		Assert.Equal(new object[] { new Vector3(2, 0, 0), new Vector3(2, 0, 2) }, keys.ToArray());
	}

	[Fact]
	public void PathPointSquareDrawsASquareAPointFromGreenToRed()
	{
		// Two points with four sides each give 8 lines. The last line is the top side of the red
		// square around x 4, running from 3 to 5.
		string[] lines = GameTests.Output(() => DebugDraw.PathPointSquare(Path(0, 0, 4, 0), 2, 1)).Trim().Split('\n');
		Assert.Equal(8, lines.Length);
		Assert.Equal("DrawLine (1, 0, -1) (1, 0, 1) RGBA(0.5, 0.5, 0, 1) 1s", lines[0].Trim());
		Assert.Equal("DrawLine (3, 0, 1) (5, 0, 1) RGBA(1, 0, 0, 1) 1s", lines[7].Trim());
	}

	[Fact]
	public void GameManagerReadsLevelNumbersFromOne()
	{
		GameManager.levels = new[] { "unlocked", "locked" };
		GameManager.levelStars = new[] { "2", "0" };
		GameManager gameManager = new GameObject("GameManager").AddComponent<GameManager>();
		// Level 1 reads index 0 of the static arrays, and level 2 reads index 1.
		Assert.Equal(("unlocked", "2"), (gameManager.EstadoNivel(1), gameManager.EstrellasNivel(1)));
		Assert.Equal(("locked", "0"), (gameManager.EstadoNivel(2), gameManager.EstrellasNivel(2)));
	}
}

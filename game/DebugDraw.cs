/*
 * Static helpers draw Scene-view outlines with Debug.DrawLine: flat rectangles in the X–Z plane, a
 * node's rectangle with the grid cells held in its sortedNeighbourNodes, and path points as
 * squares shaded from green toward red.
 */
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class DebugDraw : MonoBehaviour {
	
	public void Start () {

	}
	
	public void Update () {
		
	}
	
	// Methods
	public static void Rect(Vector3 center, float width, float height, Color color, float duration) {
		
		// Halving turns the full sizes into offsets from center; Y never changes, so the rectangle
		// lies at center.y.
		width /= 2;
		height /= 2;
		
		Debug.DrawLine(center + new Vector3(width,0, -height), center + new Vector3(width,0,height), color, duration);
		Debug.DrawLine(center + new Vector3(width,0, -height), center + new Vector3(-width,0, -height), color, duration);
		Debug.DrawLine(center + new Vector3(-width,0, height), center + new Vector3(-width,0,-height), color, duration);
		Debug.DrawLine(center + new Vector3(-width,0, height), center + new Vector3(width,0, height), color, duration);
	}
	
	// total points needed: 4(ordered)
	public static void Rect(Vector3 p1, Vector3 p2, Vector3 p3, Vector3 p4, Color color, float duration) {
		Debug.DrawLine(p1, p2, color, duration);
		Debug.DrawLine(p2, p3, color, duration);
		Debug.DrawLine(p3, p4, color, duration);
		Debug.DrawLine(p4, p1, color, duration);
	}
	
	// Method: given a node will draw it (centered not based on corner);
	public static void ANode(ANode aNode, float duration) {
		ANode(aNode, true, Color.white, duration);
	}
	
	public static void ANode(ANode aNode, Color color, float duration) {
		ANode(aNode, true, color, duration);
	}
	
	public static void ANode(ANode aNode, bool showNeighbour, Color color, float duration) {
		float gridSize = NodeGeneratorJS.GetGridSize();
		
		// The node outline always lasts 3 seconds; only the neighbour cells use duration.
		Rect(aNode.pos, aNode.width, aNode.length, color, 3);	// draw node (until three seconds)
		
		if (showNeighbour == true)	// if true: draw all neighbours to be seen in screen	
		{
			for (int x = 0; x < aNode.sortedNeighbourNodes.length; x++) {
				Color randCol = new Color(Random.Range(0.25f, 1f), Random.Range(0.25f, 1f), Random.Range(0.25f, 1f), 1);
				
				// Each entry is cast to an Array of Node, and null nodes are skipped. Each group
				// gets one random colour with every component at least 0.25.
				Array lst = aNode.sortedNeighbourNodes[x] as Array;
				foreach (Node node in lst) {
					if (node != null) {
						Rect(node.pos, gridSize, gridSize, randCol, duration);
					}
				}
			}
		}
	}

	public static void PathPointSquare(Array p, float width, float duration) {
		float red = 0;
		float green = 1;
		
		// Each point adds 1/Count to red and takes it from green, so with 4 points the shades run
		// (0.25,0.75), (0.5,0.5), (0.75,0.25), (1,0).
		for (int x = 0; x < p.length; x++) {	// loop through path-points
			red += 1f / p.Count;
			green -= 1f / p.Count;
			Color col = new Color(red, green, 0, 1);
			
			Rect((Vector3)p[x], width, width, col, duration);
		}
	}
}

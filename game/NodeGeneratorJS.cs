using UnityEngine;

[System.Serializable]
// the scene's node generator: its grid, graph type and walkable space serve the path smoothing
public class NodeGeneratorJS : MonoBehaviour {
	public static NodeGeneratorJS nodeGenerator;	// the one in the scene
	
	public float agentRadius = 0.5f;
	public float gridSize = 1;
	public _GraphType graphType = _GraphType.Grid;
	
	public Area[] areas = new Area[0];	// walkable areas of a Grid graph
	public ANode[] aNodes = new ANode[0];	// nodes of an A Grid graph
	
	public void Awake () {
		nodeGenerator = this;
	}
	
	public static float GetGridSize () {
		return nodeGenerator.gridSize;
	}
	
	public static _GraphType GetGraphType () {
		return nodeGenerator.graphType;
	}
}

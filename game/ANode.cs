using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
// used by A-Star Grid (formatted like this to make it easier to understand): uses a 3D array (a fount of nodes by it's 'NodeGeneratorJS')
// due to little need of NodeManager & multi-layered structure ( using: Node[,] ) of node-graph
public class ANode {
	public int ID;

	public Vector3 pos;

	// global lists (READ-ONLY)
	public Node[] allNodesList;
	
	
	// personal lists (READ-ONLY)
	public ANode[] neighboursList;	// full list of all neighbours
	
	
	// pathfinding lists (READ & WRITE)
	public Array sortedNeighbourNodes;	// part-list of neighbours that have made it to the closed list: closed nodes are sorted as percents (0%-100%) from target/destination
	
	public int sectionID;
	public float width;
	public float length;
	
	public ANode parent;
	public float scoreG;
	public float scoreH;
	public float scoreF;
	public _ListState listState;

	// temp score  
	public float tempScoreG;
	
	// constructors
	public ANode(int id) {
		allNodesList = new Node[0];
		neighboursList = new ANode[0];
		sortedNeighbourNodes = new Array();		// points placed by visited lasts; no need to sort everytime
		sectionID = -1;
		listState = _ListState.Unassigned;
		this.ID = id;
	}
	
	// additional methods
	
	
	public virtual void ProcessNeighbour(ANode aNode) {
		ProcessNeighbour(aNode.pos);
	}
	
	/// <summary>
	/// A* relaxation over all neighbours. Neighbours in any other list state are skipped.
	/// </summary>
	public virtual void ProcessNeighbour(Vector3 targetPos) {
		
		for (int x = 0; x < neighboursList.Length; x++) {
			// First visit: G is the parent's G plus the step length and H is the straight-line
			// distance to targetPos. For example, G 3 plus a step of 1 gives 4. listState is not
			// changed here.
			if (neighboursList[x].listState == _ListState.Unassigned)
			{
				neighboursList[x].scoreG = scoreG + Vector3.Distance(pos, neighboursList[x].pos);
				neighboursList[x].scoreH = Vector3.Distance(neighboursList[x].pos, targetPos);
				neighboursList[x].UpdateScoreF();
				neighboursList[x].parent = this;
			}
			else if (neighboursList[x].listState == _ListState.Open)
			{
				// tempScoreG is a field of this node and is overwritten on every neighbour.
				tempScoreG = scoreG + Vector3.Distance(pos, neighboursList[x].pos);
				// An open neighbour is re-parented only when the new path is strictly cheaper, so
				// ties keep the first parent.
				if (neighboursList[x].scoreG > tempScoreG) {
					neighboursList[x].parent = this;
					neighboursList[x].scoreG = tempScoreG;
					neighboursList[x].UpdateScoreF();
				}
			}
		}

	}
	
	// updates node's F-Score
	public virtual void UpdateScoreF() {
		scoreF = scoreG + scoreH;
	}
	
}

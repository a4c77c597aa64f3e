/*
 * Holds one path request: a Node or ANode start and end pair, world start and end points, and a
 * callback. Each constructor fills only one node pair.
 */
using UnityEngine;
using Boo.Lang;

[System.Serializable]
public class QueueItem {
	// members
	public Node startNode;
	public Node endNode;
	
	public ANode startANode;	// item for A*
	public ANode endANode;	// item for A*
	
	public ICallable callBackFunc;

	public Vector3 startPoint;
	public Vector3 endPoint;
		
	// constructors
	public QueueItem(Node n1, Node n2, Vector3 p1, Vector3 p2, ICallable func) {
		startNode = n1;
		endNode = n2;
		startPoint = p1;
		endPoint = p2;

		callBackFunc = func;
	}
	
	public QueueItem(ANode n1, ANode n2, Vector3 p1, Vector3 p2, ICallable func) {
		startANode = n1;
		endANode = n2;
		startPoint = p1;
		endPoint = p2;
		
		callBackFunc = func;
	}

	
}

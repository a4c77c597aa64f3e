using UnityEngine;

[System.Serializable]
// a path node: PathSmoothing and DebugDraw read its position
public class Node {
	public Vector3 pos;
}

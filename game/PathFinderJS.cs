using UnityEngine;

[System.Serializable]
public class PathFinderJS {
	
	// true when the point lies in one of the generator's areas (X–Z plane, from start over width)
	public static bool IsWithinWalkableArea (Vector3 point) {
		foreach (Area area in NodeGeneratorJS.nodeGenerator.areas) {
			if (point.x >= area.startX && point.x <= area.startX + area.widthX && point.z >= area.startZ && point.z <= area.startZ + area.widthZ) return true;
		}
		return false;
	}
	
	// true when the point lies in one A Grid node (centred on its pos: width along X, length along Z)
	public static bool IsWithinWalkableAreaA (Vector3 point) {
		foreach (ANode aNode in NodeGeneratorJS.nodeGenerator.aNodes) {
			if (Mathf.Abs(point.x - aNode.pos.x) <= aNode.width / 2 && Mathf.Abs(point.z - aNode.pos.z) <= aNode.length / 2) return true;
		}
		return false;
	}
}

using UnityEngine;

[System.Serializable]
public class Area {
	public float startX, startZ, widthX, widthZ;
	
	/// <summary>
	/// sy is stored as startZ. The area lies in the X–Z plane.
	/// </summary>
	public Area (float sx, float sy, float wx, float wz) {	// constructor
		startX = sx;
		startZ = sy;
		widthX = wx;
		widthZ = wz;
	}
}

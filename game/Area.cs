using UnityEngine;

[System.Serializable]
public class Area {
	public float startX, startZ, widthX, widthZ;
	
	/// <summary>
	/// The area lies in the X–Z plane.
	/// </summary>
	public Area (float sx, float sz, float wx, float wz) {	// constructor
		startX = sx;
		startZ = sz;
		widthX = wx;
		widthZ = wz;
	}
}

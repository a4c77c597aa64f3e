using UnityEngine;

[System.Serializable]
public class SmoothFollow : MonoBehaviour {
	public Transform target;
	
	// set while the truck drives alone; the hitched trailer needs the far view
	public bool closeCamera = true;
	
	public float nearDistance = 10.0f;
	public float nearHeight = 4.0f;
	public float farDistance = 20.0f;
	public float farHeight = 8.0f;
	public float damping = 3.0f;
	
	public void LateUpdate () {
		if (target == null)
			return;
		
		float distance = closeCamera ? nearDistance : farDistance;
		float height = closeCamera ? nearHeight : farHeight;
		
		// behind the target is against the way it faces (its Y rotation)
		float yaw = target.eulerAngles.y * Mathf.Deg2Rad;
		Vector3 behind = new Vector3(Mathf.Sin(yaw), 0, Mathf.Cos(yaw)) * -distance;
		
		transform.position = Vector3.Lerp(transform.position, target.position + behind + Vector3.up * height, damping * Time.deltaTime);
	}
}

/*
 * Attaches or detaches the trailer from a GUI button. A touch that begins on the texture (iPhone
 * or Android), or a left-click on it elsewhere, detaches when engancheAcopladoScript.enganchado is
 * true. Otherwise it attaches, but only if permitirEnganchar is set. Each toggle also updates
 * truckScript.AttachedTrailer and switches smoothFollow between the near and far camera.
 */
using UnityEngine;

[System.Serializable]
public class BotonEngancharDesenganchar : MonoBehaviour {
	public SmoothFollow smoothFollow;
	public CamionManejo truckScript;
	public EngancheCamion engancheAcopladoScript;
	
	private float newCameraPosition;
	private float newCameraPivotPosition;
	
	/// <summary>
	/// Starts on the near camera, the same view a detach gives.
	/// </summary>
	public void Start () {
		NearCamera();
	}
	
	public void Update () {
	
	if ( (Application.platform == RuntimePlatform.IPhonePlayer) || (Application.platform == RuntimePlatform.Android))
	{
		foreach (Touch touch in Input.touches)
		{
			if(guiTexture.HitTest(touch.position) && touch.phase == TouchPhase.Began)
			{						
				// AttachedTrailer changes together with the joint, so CamionManejo's win check
				// sees the real coupling when levelManager.requireTrailerToWin is set.
				if(engancheAcopladoScript.enganchado == true)
				{	
					truckScript.AttachedTrailer = false;
					engancheAcopladoScript.Desenganchar(); 
					NearCamera();
				}
				else if(engancheAcopladoScript.permitirEnganchar == true)
				{
					truckScript.AttachedTrailer = true;
					engancheAcopladoScript.Enganchar();	
					FarCamera();					
				}							
			}	
		}
	} 
	else if(Input.GetMouseButtonDown(0) && guiTexture.HitTest(Input.mousePosition) == true) {
		if(engancheAcopladoScript.enganchado == true)
		{
			truckScript.AttachedTrailer = false;
			engancheAcopladoScript.Desenganchar(); 
			NearCamera();
		}
		else if(engancheAcopladoScript.permitirEnganchar == true)
		{
			truckScript.AttachedTrailer = true;
			engancheAcopladoScript.Enganchar();
			FarCamera();
		}
	}
	
	}
	
	public void FarCamera ()
	{
		smoothFollow.closeCamera = false;
	}
	
	public void NearCamera ()
	{
		smoothFollow.closeCamera = true;
	}
}

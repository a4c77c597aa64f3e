/*
 * Turns cameraTarget about Y while this GUI button is held: any touch over the texture on Android
 * or iPhone, or a held left button over it elsewhere. izquierda turns positive and derecha
 * negative. The texture alpha is reset to 0.2 every frame and raised to 0.35 while pressed.
 */
using UnityEngine;


[System.Serializable]
public class CameraControl : MonoBehaviour {
	
	public Transform cameraTarget;
	public Directions direction;
	public GameObject cameras;
	
	public void Update(){
		Color idleColor = guiTexture.color;
        idleColor.a = 0.2f;
        guiTexture.color = idleColor;
        
			if ( Application.platform == RuntimePlatform.Android ||
				Application.platform == RuntimePlatform.IPhonePlayer)	
		{
				foreach (Touch touch in Input.touches)
				{
					if(guiTexture.HitTest(touch.position))
					{
					
				        Color pressedColor = guiTexture.color;
				        pressedColor.a = 0.35f;
				        guiTexture.color = pressedColor;
					
						if(direction == Directions.izquierda){
						// Scaling by Time.deltaTime gives 90 degrees per second whatever the frame
						// rate; at 60 fps each frame adds 1.5 degrees.
						cameraTarget.Rotate(0, (90 * Time.deltaTime), 0);
						}
						if(direction == Directions.derecha){
						cameraTarget.Rotate(0, (90 * Time.deltaTime) * -1, 0);
						}
						
						// In level_1, any press also deactivates the cameras object.
						if (Application.loadedLevelName == "level_1")
						{
							cameras.SetActive(false);
						}
					}
				}
		}
		else if (Input.GetMouseButton(0) && guiTexture.HitTest(Input.mousePosition))
		{
		
				Color pressedColor = guiTexture.color;
				pressedColor.a = 0.35f;
				guiTexture.color = pressedColor;
			
				if(direction == Directions.izquierda){
					cameraTarget.Rotate(0, (90 * Time.deltaTime), 0);
				}
				if(direction == Directions.derecha){
					cameraTarget.Rotate(0, (90 * Time.deltaTime) * -1, 0);
				}
				
				if (Application.loadedLevelName == "level_1")
				{
					cameras.SetActive(false);
				}
		}
		
	}
}

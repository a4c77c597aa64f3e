/*
 * Turns the pointer position into a steering angle in degrees. Each frame the angle first eases
 * toward 0, or is set close to ±180 when RotableGui reports a trabado side. Then any stationary or
 * moving touch, or any mouse button held, sets the angle from the vector to the pivot at
 * (160,160), measured from straight up.
 */
using UnityEngine;

[System.Serializable()]
public class SteeringWheel : MonoBehaviour 
{
    public RotableGui rotableGUIScript;
	public float angle;
	private Vector2 pivotPoint;
	
	public Touch finger;
	
	public SteeringWheel()
	{
		pivotPoint = new Vector2(160, 160);
	}
	
	public void Update () 
	{

        // The factor 2*deltaTime is about 0.033 at 60 fps, so 90 eases to about 87. A trabado side
        // starts the Lerp from ±180 instead and gives about ∓174 each frame.
        if (string.IsNullOrEmpty(rotableGUIScript.trabado))
            angle = Mathf.Lerp(angle, 0, 2 * Time.deltaTime); 
        else if (rotableGUIScript.trabado == "derecha")
            angle = Mathf.Lerp(-180, 0, 2 * Time.deltaTime);
        else if (rotableGUIScript.trabado == "izquierda")
            angle = Mathf.Lerp(180, 0, 2 * Time.deltaTime);


		 if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer) 
		 {	
			 foreach (Touch touch in Input.touches)
	    		{		
					// Only touches inside the 0–280 box steer. Left of the pivot the angle is
					// negative, and Vector2.Angle gives 0 to 180.
					if(touch.phase == TouchPhase.Stationary || touch.phase == TouchPhase.Moved)
	    			if(!(touch.position.x <= 0))
					if(!(touch.position.x >= 280))
					if(!(touch.position.y <= 0))
					if(!(touch.position.y >= 280))
					if(!(touch.position.x >= pivotPoint.x))
						angle = -Vector2.Angle(new Vector2(0,1), touch.position - pivotPoint);	
					else	
						angle =  Vector2.Angle(new Vector2(0,1), touch.position - pivotPoint);	
	    		}
		 }
		else 
		{	
			// mousePosition is a Vector3, so the pivot is cast to Vector3 before the subtraction;
			// its z is 0.
			if(Input.GetMouseButton(0) || Input.GetMouseButton(1) || Input.GetMouseButton(2))
			if(!(Input.mousePosition.x <= 0))
			if(!(Input.mousePosition.x >= 280))
			if(!(Input.mousePosition.y <= 0))
			if(!(Input.mousePosition.y >= 280))
			if(!(Input.mousePosition.x >= pivotPoint.x))
				angle = -Vector2.Angle(new Vector2(0,1), Input.mousePosition - (Vector3)pivotPoint);
			else
				angle = Vector2.Angle(new Vector2(0,1), Input.mousePosition - (Vector3)pivotPoint);
						
		}
	}
}

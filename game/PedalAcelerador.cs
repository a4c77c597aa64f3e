/*
 * Reports a pressed state in forward. The value is reset to 0 each frame and set to 1 while a
 * touch lies on the GUITexture, while the left button is held over it, or while W is down. Alpha
 * is set to 0.2 when idle and raised to 0.35 while pressed, and this is redone every frame. In
 * level_1 the first press hides gastut, shows frentut and sets the static statusHizlanma, which
 * PedalFreno waits for.
 */
using UnityEngine;

[System.Serializable()]
public class PedalAcelerador : MonoBehaviour 
{
	public int forward;

    public GameObject gastut;

    public GameObject frentut;

    /// <summary>
    /// Static, so it keeps its value across scene loads, and once it is true the hide/show step is
    /// skipped.
    /// </summary>
    public static bool statusHizlanma = false;
	
	public void Update () 
	{
		// Reset first so that a released pedal reads 0; any of the checks below can raise it
		// again.
		forward = 0;

		Color idleColor = guiTexture.color;
		idleColor.a = 0.2f;
		guiTexture.color = idleColor;
		
		 if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer) 
		 {		
			foreach (Touch touch in Input.touches)
	    	{
				if (guiTexture.HitTest(touch.position) )
				{
                    if (Application.loadedLevelName == "level_1" && statusHizlanma == false)
                    {
                        gastut.SetActive(false);
                        frentut.SetActive(true);
                        statusHizlanma = true;
                    }



					Color ptColor = guiTexture.color;
					ptColor.a = 0.35f;
					guiTexture.color = ptColor;
					
					forward = 1;
				}
	    	}
		 }
		else 
		{		
			if (Input.GetMouseButton(0) && guiTexture.HitTest( Input.mousePosition )) 
			{  
                if (Application.loadedLevelName == "level_1" && statusHizlanma == false)
                {
                    gastut.SetActive(false);
                    frentut.SetActive(true);
                    statusHizlanma = true;
                }

				Color ptColor = guiTexture.color;
				ptColor.a = 0.35f;
				guiTexture.color = ptColor;
				
				forward = 1;
			}
			
			if (Input.GetKey (KeyCode.W))
	        {
                if (Application.loadedLevelName == "level_1" && statusHizlanma == false)
                {
                    gastut.SetActive(false);
                    frentut.SetActive(true);
                    statusHizlanma = true;
                }
				Color ptColor = guiTexture.color;
				ptColor.a = 0.35f;
				guiTexture.color = ptColor;
				
                forward = 1;
	        }
		}
	}
}

/*
 * Does for braking what PedalAcelerador does for forward. brake is reset to 0 each frame and
 * becomes 1 while a touch lies on the GUITexture, while the left button is held over it, or while
 * S is down, with the same 0.2 and 0.35 alpha. In level_1, a press after
 * PedalAcelerador.statusHizlanma is set hides frentut, shows ileritut and sets statusBreake.
 */
using UnityEngine;

[System.Serializable()]
public class PedalFreno : MonoBehaviour 
{
	public int brake;

    public GameObject frentut;
	
	public GameObject ileritut;

    /// <summary>
    /// Static and read by PalancaCambios, so it fixes the level_1 order: accelerate first, then
    /// brake, then toggle.
    /// </summary>
    public static bool statusBreake;
	
	public void Update () 
	{
		brake = 0;

		Color idleColor = guiTexture.color;
		idleColor.a = 0.2f;
		guiTexture.color = idleColor;
		
		 if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer) 
		 {	
			foreach (Touch touch in Input.touches)
	    	{
				if (guiTexture.HitTest(touch.position) )
				{
					Color ptColor = guiTexture.color;
					ptColor.a = 0.35f;
					guiTexture.color = ptColor;
					
					brake = 1;
					
                    // This guard does not test statusBreake itself, so every press in level_1
                    // repeats the activation.
                    if (Application.loadedLevelName == "level_1" && PedalAcelerador.statusHizlanma == true)
                    {
                        frentut.SetActive(false);
                        ileritut.SetActive(true);
                        statusBreake = true;
                    }
				}
	    	}
		 }
		else 
		{		
			if (Input.GetMouseButton(0) && guiTexture.HitTest( Input.mousePosition )) 
			{  
				Color ptColor = guiTexture.color;
				ptColor.a = 0.35f;
				guiTexture.color = ptColor;
				
				brake = 1;

                if (Application.loadedLevelName == "level_1" && PedalAcelerador.statusHizlanma == true)
                {
                    frentut.SetActive(false);
                    ileritut.SetActive(true);
                    statusBreake = true;
                }
			}

			if (Input.GetKey (KeyCode.S))
	        {
                if (Application.loadedLevelName == "level_1" && PedalAcelerador.statusHizlanma == true)
                {
                    frentut.SetActive(false);
                    ileritut.SetActive(true);
                    statusBreake = true;
                }
				Color ptColor = guiTexture.color;
				ptColor.a = 0.35f;
				guiTexture.color = ptColor;
				
                brake = 1;
	        }
		}
	}
}

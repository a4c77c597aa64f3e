/*
 * Flips a forward/reverse flag when its GUITexture is clicked or a touch on it ends, and swaps
 * between two textures to show the state. In scene level_1, once PedalFreno.statusBreake is set,
 * each flip also activates cameras and deactivates ileritut. The touch and mouse branches repeat
 * the same toggle logic.
 */
using UnityEngine;

[System.Serializable()]
public class PalancaCambios : MonoBehaviour 
{
	public Texture2D texturaForward;
	
	public Texture2D texturaReverse;
	
	public GUITexture gTexture;
	
	public bool palancaReversa;

    public GameObject cameras;

    public GameObject ileritut;

	
	public void Start () 
	{
		
	}
	
	public void Update () 
	{
		 if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer) 
		 {
			foreach (Touch touch in Input.touches)
	    	{
				 
				 // The toggle runs on TouchPhase.Ended, so a held finger flips the flag once
				 // rather than every frame.
				 if (gTexture.HitTest(touch.position) && touch.phase == TouchPhase.Ended)  
				 {
					if(palancaReversa)
					{
						palancaReversa = false;
						gTexture.texture = texturaForward;
					}
					else 
					{					
						palancaReversa = true;
						gTexture.texture = texturaReverse;
					}

                    if (Application.loadedLevelName == "level_1" && PedalFreno.statusBreake == true)
                    {
                        cameras.SetActive(true);
                        ileritut.SetActive(false);
                    }
				}
	    	}
		 }
		else 
		{
			// GetMouseButtonDown is true only on the frame of the press, which gives the same one
			// toggle per click.
			if (Input.GetMouseButtonDown(0) && gTexture.HitTest( Input.mousePosition )) 
			{  
				if(palancaReversa)
				{
					palancaReversa = false;
					gTexture.texture = texturaForward;
				}
				else 
				{
					palancaReversa = true;
					gTexture.texture = texturaReverse;
				}

                if (Application.loadedLevelName == "level_1" && PedalFreno.statusBreake == true)
                {
                    cameras.SetActive(true);
                    ileritut.SetActive(false);
                }
			}
		}
	}
}

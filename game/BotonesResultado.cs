/*
 * Handles the result-screen buttons. A touch that begins on the texture (iPhone or Android), or a
 * left-click on it elsewhere, triggers the action chosen by tipoBoton. Boton.menu loads
 * levelselection. Boton.repetir clears LevelManager.gameEnded and reloads the current scene.
 * Boton.siguiente clears it, stores "level_" plus LevelManager.nextLevel in
 * GameManager.levelToLoad and loads the loading scene.
 */
using UnityEngine;

[System.Serializable]
public class BotonesResultado : MonoBehaviour {
	
	public Boton tipoBoton;
	
	public void Update () {

	if ( (Application.platform == RuntimePlatform.IPhonePlayer) || (Application.platform == RuntimePlatform.Android))
	{
		foreach (Touch touch in Input.touches)
		{
			if(guiTexture.HitTest(touch.position) && touch.phase == TouchPhase.Began)
			{
				if(tipoBoton == Boton.menu)
				{
					Application.LoadLevel ("levelselection");
				}			
				if(tipoBoton == Boton.repetir)
				{
					// gameEnded is static and keeps its value across scene loads, so it must be
					// cleared here; otherwise CamionManejo keeps full braking and ignores crashes.
					LevelManager.gameEnded = false;
					Application.LoadLevel(Application.loadedLevelName);
				}
				if(tipoBoton == Boton.siguiente)
				{
					LevelManager.gameEnded = false;
					// Opens the next level through the loading scene, as the menu's level buttons do.
					PlayerPrefs.SetString("levelstatus", "load");
					GameManager.levelToLoad = "level_" + LevelManager.nextLevel;
					Application.LoadLevel("loading");
				}
			}	
		}
	} 
	else if(Input.GetMouseButtonDown(0) && guiTexture.HitTest(Input.mousePosition) == true) {
		if(tipoBoton == Boton.menu)
			{
				Application.LoadLevel ("levelselection");
			}			
			if(tipoBoton == Boton.repetir)
			{
				LevelManager.gameEnded = false;
				Application.LoadLevel(Application.loadedLevelName);
			}
			if(tipoBoton == Boton.siguiente)
			{
				LevelManager.gameEnded = false;
				PlayerPrefs.SetString("levelstatus", "load");
				GameManager.levelToLoad = "level_" + LevelManager.nextLevel;
				Application.LoadLevel("loading");
			}
	}
	}
}

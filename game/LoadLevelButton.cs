/*
 * Drives one level button in the menu. Start finds the object tagged GameManager, asks whether
 * this 1-based level is unlocked, and picks the button face and a star texture to match. Update
 * counts a touch beginning on the button, or a left click on other platforms, as a press only when
 * the level is unlocked. CargarNivel stores the scene name and goes through the loading scene.
 */
using UnityEngine;

[System.Serializable()]
public class LoadLevelButton : MonoBehaviour 
{
	public int levelToLoad;
	
	public bool nivelDesbloqueado;
	
	GameManager gameManagerScript;
	
	private GUITexture levelStars;
	
	public void Start()
	{
		gameManagerScript  = GameObject.FindWithTag("GameManager").GetComponent("GameManager") as GameManager;
		
		if(gameManagerScript.EstadoNivel(levelToLoad) == "unlocked")
			nivelDesbloqueado = true;
		else
			nivelDesbloqueado = false;
	
		// Takes the second GUITexture found on this object and its children, and throws if fewer
		// than two exist.
		levelStars = gameObject.GetComponentsInChildren( typeof(GUITexture) )[1] as GUITexture;
		
		if(nivelDesbloqueado)
		{
			guiTexture.texture = Resources.Load("BotonLevel" + levelToLoad) as Texture;
			// A stored count of "2" loads the texture Stars_2.
			levelStars.guiTexture.texture = Resources.Load("Stars_" + gameManagerScript.EstrellasNivel(levelToLoad)) as Texture;
		}
		else
		{
			guiTexture.texture = Resources.Load("BotonLevelCandado") as Texture;
			levelStars.guiTexture.texture = Resources.Load("Stars_0") as Texture;
		}
	}
		
	public void Update () 
	{
		if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer) 
		{
			foreach (Touch touch in Input.touches)
	    	{
				if (guiTexture.HitTest(touch.position) && touch.phase == TouchPhase.Began && nivelDesbloqueado == true)  
				{
					CargarNivel(levelToLoad.ToString());
				}
	    	}
		}
		else 
		{
			if (Input.GetMouseButtonDown(0) && guiTexture.HitTest( Input.mousePosition ) && nivelDesbloqueado == true) 
			{  
				CargarNivel(levelToLoad.ToString());
			}
		}

	}
	
	public void CargarNivel(string levelToLoad)
	{
		// Level 3 becomes "level_3", the form that LevelManager.LevelId splits back into a number.
		string levelName = "level_" + levelToLoad;
		
		GameManager.levelToLoad = levelName;
		
		Application.LoadLevel("loading");

	}
}

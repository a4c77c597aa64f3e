/*
 * On start, opens the scene whose name CargarNivel stored in GameManager.levelToLoad.
 */
using UnityEngine;

[System.Serializable()]
public class LoadLevel : MonoBehaviour 
{
	public string levelToLoad;
	
	
	// Use this for initialization
	public void Start () 
	{
		Application.LoadLevel(GameManager.levelToLoad);
	}
}

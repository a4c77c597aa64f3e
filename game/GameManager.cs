/*
 * Keeps static level progress in two parallel zero-indexed arrays and the next scene name. The
 * lookups take 1-based level numbers, so level 1 reads index 0.
 */
using UnityEngine;

[System.Serializable()]
public class GameManager : MonoBehaviour 
{
	public static string levelToLoad;
	public static int totalLevels;
	public static  string[] levels = new string[] { "unlocked", "locked"};
	public static  string[] levelStars = new string[] { "0", "0"};

	public void Start()
	{
		totalLevels = levels.Length;
	}

	public string EstadoNivel(int level)
	{
		return levels[level -1];
	}

	public string EstrellasNivel(int level)
	{
		return levelStars[level - 1];
	}
}

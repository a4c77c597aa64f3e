/*
 * Runs one level's countdown and result screen. Start begins a once-per-second Clock that
 * decrements time and ends the game through GameOver at zero. Win stops the clock, swaps the
 * control panel for the results panel, unlocks the next level in GameManager's static arrays and
 * grades the run by seconds left. Both endings set the static gameEnded flag, which Trailer checks
 * before reporting a crash.
 */
using UnityEngine;

[System.Serializable()]
public class LevelManager : MonoBehaviour 
{
	public int time;
	
	public int timeFor3Stars;
	
	public int timeFor2Stars;
	
	public bool requireTrailerToWin;

	public GameObject GUIGameControls; 
	
	public GameObject GUIResults;
	
	public GameObject GUIButtonNextLevel;

    public GameObject GUIButtonLeaderBoard;

	public CamionManejo camionManejo;
	
	public GUIText TimerLabel;
	
	public GUIText GUITask;
	
	public GUITexture starsResult;
	
	public GUIText resultLabel;
	
	public static bool gameEnded;
	
	public static int nextLevel;

    private int starttime; 
	
	public LevelManager()
	{
        time = 30;
	}
	
	public void Start () 
	{
		InvokeRepeating("Clock", 1, 1);
		gameEnded = false;
        // Keeps the starting value so Win can store the elapsed seconds as starttime minus time.
        starttime = time;
		
	}
	
	public void Win()
	{
		StopClock();
		GUIGameControls.SetActive(false);
		GUIResults.SetActive(true);
		
		// LevelId takes the text after the first underscore, so scene "level_3" gives 3 and
		// nextLevel 4.
		int nivelActual = int.Parse(LevelId(Application.loadedLevelName));
		nextLevel = nivelActual + 1;
		// The menu reads the levels from 1, so level N is index N-1 and the next one index N.
		if( nivelActual < GameManager.levels.Length )
			GameManager.levels[nivelActual] = "unlocked";

        gameEnded = true;
        PlayerPrefs.SetInt("kalansure", starttime - time);
		
		// Grading uses the seconds left: with timeFor3Stars 20 and timeFor2Stars 10, 15 seconds
		// left gives two stars.
		if( time >= timeFor3Stars )
		{			
			starsResult.texture = Resources.Load("Stars_3") as Texture;
			
			resultLabel.text = "Excellent!";

            PlayerPrefs.SetInt("state", 3);
            GameManager.levelStars[nivelActual - 1] = "3";
		}
		else if( time >= timeFor2Stars )
		{			
			starsResult.texture = Resources.Load("Stars_2") as Texture;
			
			resultLabel.text = "Good job!";

            PlayerPrefs.SetInt("state", 2);
            GameManager.levelStars[nivelActual - 1] = "2";
		}
		else
		{			
			starsResult.texture = Resources.Load("Stars_1") as Texture;
			
			resultLabel.text = "Could be better...";

            PlayerPrefs.SetInt("state", 1);
            GameManager.levelStars[nivelActual - 1] = "1";
		}
	}
	
	public void StartClock()
	{
		InvokeRepeating("Clock", 1, 1);
	}
	
	public void StopClock()
	{
		CancelInvoke("Clock");
	}
	
	public void Update()
	{
		if(requireTrailerToWin && !camionManejo.AttachedTrailer)
			GUITask.text = "Task: Attach the trailer";
		else
			GUITask.text = "Task: Park in the parking zone";
	}
	
	public void GameOver(string reason)
	{	
		StopClock();
		resultLabel.text = reason;
		
		GUIGameControls.SetActive(false);
		GUIResults.SetActive(true);
		
		GUIButtonNextLevel.SetActive(false);

        GUIButtonLeaderBoard.SetActive(false);
		
		gameEnded = true;
	}
	
	/// <summary>
	/// InvokeRepeating calls this once per second, and reaching zero ends the level as a time-out.
	/// </summary>
	public void Clock()
	{
		time--;
		
		TimerLabel.text = time.ToString();

		if(time <= 0)
		{
			StopClock();
			GameOver("Time Out!");			
		}
		
	}
	
	/// <summary>
	/// A name without '_' has no tokens[1] and throws, and Win's int.Parse throws on non-numeric
	/// text.
	/// </summary>
	public string LevelId(string name)
	{
		string[] tokens = name.Split('_');
		return tokens[1];
	}
}

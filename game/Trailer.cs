/*
 * Ends the level as a crash when this object hits anything not named Ground or Acoplado, and plays
 * CrashSound once. The gameEnded check stops repeat reports after the level is over.
 */
using UnityEngine;

[System.Serializable()]
public class Trailer : MonoBehaviour 
{
    private LevelManager levelManager;

    public AudioClip CrashSound;

    public void Start()
    {
        levelManager = GameObject.FindGameObjectWithTag("LevelManager").GetComponent(typeof(LevelManager)) as LevelManager;
    }

    public void OnCollisionEnter(Collision collision)    
    {
        if(collision.collider.name != "Ground" && collision.collider.name != "Acoplado" &&
            !LevelManager.gameEnded)
        {
            audio.PlayOneShot(CrashSound);
            levelManager.GameOver("Oh no, you have crashed!");
        }
    }
}

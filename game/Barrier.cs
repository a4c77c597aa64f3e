using UnityEngine;

[System.Serializable]
public class Barrier : MonoBehaviour
{
    public GameObject barrierTube;
    private bool gameEnded;
    [System.NonSerialized]
    public static bool gameStatu;
    public bool getGameStatu;
    
    public virtual void Start()
    {
        gameStatu = false;
    }
    
    public virtual void Update()
    {
        // The shared flag stays set until a level starts again; each Barrier whose getGameStatu is
        // false raises once when it sees it, and then marks itself raised.
        if(!getGameStatu && gameStatu)
            BarrierUp();
            
        if(getGameStatu && !gameStatu)
            BarrierDown();
            
        // Checked after the up and down calls, so an animation started this frame is stopped once
        // the level has ended.
        if(LevelManager.gameEnded)
            barrierTube.animation.Stop();
    }
    
    public virtual void BarrierUp()
    {
        barrierTube.animation.Play("BarrierUp");
        getGameStatu = true;
    }
    
    public virtual void BarrierDown()
    {
        barrierTube.animation.Play("BarrierDown");
    }
}

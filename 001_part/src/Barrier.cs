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
        
    }
    
    public virtual void Update()
    {
        // Raising clears the shared static flag, so every Barrier whose getGameStatu is false
        // fires BarrierUp only on the frame it sees true.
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
        gameStatu = false;
    }
    
    public virtual void BarrierDown()
    {
        barrierTube.animation.Play("BarrierDown");
    }
    
    public virtual void Main()
    {
        
    }
}

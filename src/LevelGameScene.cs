/*
 * Scene whose creation sets "LevelGameScene" as its resource name and whose Enter starts the level
 * gameplay after the base scene has entered.
 */
using UnityEngine;

public class LevelGameScene : BaseScene {
    
    protected override void OnCreate(params object[] param)
    {
        base.OnCreate(param);
     
        ResName = "LevelGameScene";
       
    }

    protected override void Enter()
    {
        base.Enter();
        AppStart.Instance.StartGameLevel();
        
    }

    public override void Quit()
    {
        base.Quit();
    }
}

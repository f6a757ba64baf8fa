/*
 * StartGame applies app-wide settings, initializes the managers in order, applies the saved
 * background music setting, opens the start screen and pre-creates game screens. Update forwards
 * every frame to the UI and scene managers.
 */
using UnityEngine;
public class Main : UnitySingleton<Main>
{
    public void StartGame()
    {
        Caching.ClearCache();
        Application.targetFrameRate = 30;
        Application.runInBackground = true;
        // -1 equals SleepTimeout.NeverSleep, so the screen never dims.
        Screen.sleepTimeout = -1;
        UnitySingleton<ResourceManager>.Instance.Init();
        UnitySingleton<UIManager>.Instance.Init();//UI管理模块
        UnitySingleton<CSceneManager>.Instance.Init();
        GameModuleManager.Instance.Init();//游戏模块管理器

        
       
        
        GameDataManager.Instance.Init (); //游戏数据管理器
        // Reads playerDate, so it must come after GameDataManager.Init.
        UnitySingleton<GameSoundManager>.Instance.setBgMusic(GameDataManager.Instance.playerDate.mIsGameBGMOpen);
   
        UnitySingleton<UIManager>.Instance.OpenUI<Ui_Start>(); //打开主界面
        UnitySingleton<UIManager>.Instance.InitUi<Ui_Game>();//打开游戏界面---序列帧打开必须要预先创建出来
		UnitySingleton<UIManager>.Instance.InitUi<UI_GameChallenge>();
        UnitySingleton<UIManager>.Instance.InitUi<Ui_Challenge>();
        UnitySingleton<UIManager>.Instance.InitUi<Ui_Lottery>();

    }
   
  

    /// <summary>
    /// 每帧调用
    /// </summary>
    void Update()
    {
        UnitySingleton<UIManager>.Instance.MainUpdate();
        UnitySingleton<CSceneManager>.Instance.MainUpdate();
     

    }


   



}

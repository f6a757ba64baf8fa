/*
 * Keeps one object across scene loads and, whenever the application loses focus, stamps the player
 * record with the current time as offline time and saves it.
 */
using UnityEngine;

/// <summary>
/// 游戏触碰脚本 继承自单例对象
/// </summary>
public class GamePauseManager : UnitySingleton<GamePauseManager>
{

    protected override void Awake()
    {
        DontDestroyOnLoad(this);
    }
    private void OnApplicationFocus(bool focus)
    {
        if (!focus)
        {
            GameDataManager.Instance.playerDate.offlineTime= System.DateTime.Now;
            GameDataManager.Instance.SaveGameData();
        }
    }
}

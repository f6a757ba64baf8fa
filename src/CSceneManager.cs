using UnityEngine;

/// <summary>
/// 场景管理：用 SceneLoader 加载关卡场景，加载完成后进入 LevelGameScene
/// </summary>
public class CSceneManager : UnitySingleton<CSceneManager>
{
    private BaseScene currentScene;
    private int lastPercent = -1;

    public void Init()
    {
        GameObject go = new GameObject("SceneLoader");
        DontDestroyOnLoad(go);
        go.AddComponent<SceneLoader>().LoadScene("LevelGameScene");
    }

    /// <summary>
    /// 加载进度，每 10% 打印一次
    /// </summary>
    public void OnLoadProgress(float progress)
    {
        int percent = Mathf.RoundToInt(progress * 100);
        if (percent / 10 != lastPercent / 10)
        {
            Debug.Log("场景加载进度：" + percent + "%");
        }
        lastPercent = percent;
    }

    public void OnLevelBaseLoaded()
    {
        lastPercent = -1;
        currentScene = new LevelGameScene();
        currentScene.Load();
    }

    public void MainUpdate()
    {
        if (currentScene != null)
        {
            currentScene.MainUpdate();
        }
    }
}

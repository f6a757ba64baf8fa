using UnityEngine;

/// <summary>
/// 场景基类：CSceneManager 在场景加载完后创建并进入
/// </summary>
public class BaseScene
{
    /// <summary>
    /// 场景资源名
    /// </summary>
    public string ResName;

    /// <summary>
    /// 创建并进入场景
    /// </summary>
    public void Load(params object[] param)
    {
        OnCreate(param);
        Enter();
    }

    protected virtual void OnCreate(params object[] param)
    {
    }

    protected virtual void Enter()
    {
        Debug.Log("进入场景：" + ResName);
    }

    public virtual void Quit()
    {
    }

    public virtual void MainUpdate()
    {
    }
}

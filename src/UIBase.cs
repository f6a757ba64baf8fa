using UnityEngine;

/// <summary>
/// 界面基类：每个界面是以自己类型命名的预制体，由 UIManager 创建、显示、隐藏和关闭
/// </summary>
public class UIBase : MonoBehaviour
{
    /// <summary>
    /// 界面所在层级
    /// </summary>
    public LayerMenue Layer;

    /// <summary>
    /// 弹出和关闭动画作用的面板
    /// </summary>
    public GameObject UIPanrt;

    /// <summary>
    /// 创建后只调用一次
    /// </summary>
    public virtual void Init()
    {
    }

    /// <summary>
    /// 每次显示时调用
    /// </summary>
    public virtual void Enter()
    {
    }

    /// <summary>
    /// 隐藏时调用
    /// </summary>
    public virtual void HideClose()
    {
    }

    /// <summary>
    /// 显示期间每帧调用
    /// </summary>
    public virtual void MainUpdate()
    {
    }

    /// <summary>
    /// 关闭销毁前调用
    /// </summary>
    public virtual void Destroy()
    {
    }
}

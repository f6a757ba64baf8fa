using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

/// <summary>
/// 界面管理：创建、显示、隐藏、关闭界面，界面放在本物体下
/// </summary>
public class UIManager : UnitySingleton<UIManager>
{
    /// <summary>
    /// 所有已创建的界面，按类型名
    /// </summary>
    private Dictionary<string, UIBase> uiDic = new Dictionary<string, UIBase>();

    /// <summary>
    /// 用 OpenUI 打开的界面，每层一个
    /// </summary>
    private Dictionary<LayerMenue, UIBase> layerDic = new Dictionary<LayerMenue, UIBase>();

    private int sortingOrder = 10;

    #region 创建与显示
    public void Init()
    {
        uiDic.Clear();
        layerDic.Clear();
        Debug.Log("UI管理器初始化");
    }

    /// <summary>
    /// 预先创建并隐藏，只初始化一次
    /// </summary>
    public void InitUi<T>() where T : UIBase
    {
        GetOrCreate<T>().gameObject.SetActive(false);
    }

    /// <summary>
    /// 打开界面：没有就创建，同层已有别的界面先关掉
    /// </summary>
    public void OpenUI<T>() where T : UIBase
    {
        T ui = GetOrCreate<T>();
        if (layerDic.TryGetValue(ui.Layer, out UIBase old) && old != ui)
        {
            CloseUI(ui.Layer);
        }
        layerDic[ui.Layer] = ui;
        ui.gameObject.SetActive(true);
        ui.transform.SetAsLastSibling();
        ui.Enter();
    }

    public void ShowUI<T>() where T : UIBase
    {
        T ui = GetOrCreate<T>();
        ui.gameObject.SetActive(true);
        ui.transform.SetAsLastSibling();
        ui.Enter();
    }

    /// <summary>
    /// 隐藏界面，保留；和关闭一样先调用 Destroy
    /// </summary>
    public void HideUI<T>() where T : UIBase
    {
        UIBase ui = GetResUI(typeof(T).Name);
        if (ui != null)
        {
            ui.HideClose();
            ui.Destroy();
            ui.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 关闭并销毁该层用 OpenUI 打开的界面
    /// </summary>
    public void CloseUI(LayerMenue layer)
    {
        if (!layerDic.TryGetValue(layer, out UIBase ui))
        {
            return;
        }
        layerDic.Remove(layer);
        uiDic.Remove(ui.GetType().Name);
        if (ui != null)
        {
            ui.Destroy();
            Destroy(ui.gameObject);
        }
    }

    public UIBase GetResUI(string uiName)
    {
        if (uiDic.TryGetValue(uiName, out UIBase ui) && ui != null)
        {
            return ui;
        }
        return null;
    }

    /// <summary>
    /// 先登记再初始化，Enter 里就能用 GetResUI 找到自己
    /// </summary>
    private T GetOrCreate<T>() where T : UIBase
    {
        T ui = (T)GetResUI(typeof(T).Name);
        if (ui == null)
        {
            GameObject go = UnitySingleton<ResourceManager>.Instance.GetResourceInstantiate(typeof(T).Name, transform, ResouceType.UI);
            go.name = typeof(T).Name;
            ui = go.GetComponent<T>();
            uiDic[typeof(T).Name] = ui;
            ui.Init();
        }
        return ui;
    }
    #endregion

    #region 动画与层级
    /// <summary>
    /// 关闭动画：缩小到 0 后回调
    /// </summary>
    public void CleanGameUi(GameObject panel, Callback then)
    {
        panel.transform.DOScale(Vector3.zero, 0.2f).OnComplete(() =>
        {
            if (then != null)
            {
                then();
            }
        });
    }

    /// <summary>
    /// 弹出动画：从 0 放大到 1
    /// </summary>
    public void DoPopUpAnimationWithValue(GameObject panel, Callback then = null)
    {
        panel.transform.localScale = Vector3.zero;
        panel.transform.DOScale(Vector3.one, 0.3f).SetEase(Ease.OutBack).OnComplete(() =>
        {
            if (then != null)
            {
                then();
            }
        });
    }

    /// <summary>
    /// 给出下一个排序值，后打开的画在上面
    /// </summary>
    public void SetUIOrder(ref int order)
    {
        sortingOrder += order;
        order = sortingOrder;
    }

    /// <summary>
    /// 每帧更新显示中的界面
    /// </summary>
    public void MainUpdate()
    {
        foreach (UIBase ui in new List<UIBase>(uiDic.Values))
        {
            if (ui != null && ui.gameObject.activeInHierarchy)
            {
                ui.MainUpdate();
            }
        }
    }
    #endregion
}

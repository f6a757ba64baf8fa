using UnityEngine;

/// <summary>
/// 资源管理：按资源类型到各自的文件夹里加载
/// </summary>
public class ResourceManager : UnitySingleton<ResourceManager>
{
    public void Init()
    {
        Debug.Log("资源管理器初始化");
    }

    public GameObject GetResource(string name, ResouceType type)
    {
        GameObject prefab = Resources.Load<GameObject>(type + "/" + name);
        if (prefab == null)
        {
            Debug.LogError("找不到资源：" + type + "/" + name);
        }
        return prefab;
    }

    public GameObject GetResourceInstantiate(string name, Transform parent, ResouceType type)
    {
        GameObject go = Instantiate(GetResource(name, type), parent);
        go.transform.localScale = Vector3.one;
        return go;
    }

    /// <summary>
    /// 实例化并放到父物体下的指定位置
    /// </summary>
    public GameObject GetResourceInstantiate(string name, Transform parent, ResouceType type, Vector3 localPosition)
    {
        GameObject go = GetResourceInstantiate(name, parent, type);
        go.transform.localPosition = localPosition;
        return go;
    }

    public Sprite GetSpriteResource(string name, ResouceType type)
    {
        return Resources.Load<Sprite>(type + "/" + name);
    }
}

using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 游戏模块管理器：模块第一次取用时创建、初始化并读取数据
/// </summary>
public class GameModuleManager : Singleton<GameModuleManager>
{
    private Dictionary<Type, BaseModule> moduleDic = new Dictionary<Type, BaseModule>();

    public void Init()
    {
        moduleDic.Clear();
        Debug.Log("游戏模块管理器初始化");
    }

    public T GetModule<T>() where T : BaseModule, new()
    {
        if (!moduleDic.TryGetValue(typeof(T), out BaseModule module))
        {
            module = new T();
            moduleDic[typeof(T)] = module;
            module.Init(this);
            module.ReadData();
        }
        return (T)module;
    }
}

namespace Tool.GameEvent
{
    // 模块事件所在的命名空间（BaseModule 引用）
}

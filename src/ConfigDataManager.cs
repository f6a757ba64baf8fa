using System;
using System.Collections.Generic;
using LitJson;
using UnityEngine;

namespace Tool.Database
{
    /// <summary>
    /// 配置表管理类：每种数据库只创建一次，之后都返回同一个实例
    /// </summary>
    public class ConfigDataManager : Singleton<ConfigDataManager>
    {
        //已创建的数据库，按类型缓存
        private Dictionary<Type, object> mDatabaseDic = new Dictionary<Type, object>();

        /// <summary>
        /// 获取数据库，第一次调用时创建
        /// </summary>
        public T GetDatabase<T>() where T : new()
        {
            object database;
            if (!mDatabaseDic.TryGetValue(typeof(T), out database))
            {
                database = new T();
                mDatabaseDic.Add(typeof(T), database);
            }
            return (T)database;
        }
    }

    /// <summary>
    /// 配置表数据库基类：第一次查询时读取 Resources/Config/行类名 的 json 表
    /// </summary>
    public class Database<TData>
    {
        //表中的所有行，按表中顺序
        private List<TData> mDatas;

        /// <summary>
        /// 查找满足条件的所有行；条件为空时返回全部行。每次返回一个新的列表
        /// </summary>
        public List<TData> FindAll(Predicate<TData> match = null)
        {
            if (mDatas == null)
            {
                Load();
            }
            if (match == null)
            {
                return new List<TData>(mDatas);
            }
            return mDatas.FindAll(match);
        }

        /// <summary>
        /// 读取配置表
        /// </summary>
        private void Load()
        {
            string path = "Config/" + typeof(TData).Name;
            TextAsset textAsset = Resources.Load<TextAsset>(path);
            if (textAsset == null)
            {
                Debug.LogError("配置表不存在：" + path);
                mDatas = new List<TData>();
                return;
            }
            mDatas = JsonMapper.ToObject<List<TData>>(textAsset.text);
        }
    }
}

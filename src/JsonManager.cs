/*
 * Parses a built-in JSON array of reward types into AmountDate objects and collects them in
 * useAmountDate. The plain serializable classes that hold the data are defined alongside.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using LitJson;

/// <summary>
/// 管理json类
/// </summary>
public class JsonManager : Singleton<JsonManager>
{
    public UseAmountDate useAmountDate = new UseAmountDate();
    string amountJson = "[{\"amount\":20000, \"id\":2, \"key\":\"global_firstred\", \"count\":1, \"description\":\"新人首包\", \"multiple\":1, \"name\":\"新人首包\"}]";
    public void SetJson()
    {
        // Each field is read by name. The numeric ones are cast to int, so the JSON must store
        // them as whole numbers, and every key must be present in each element.
        JsonData jsonObject = JsonMapper.ToObject(amountJson);
        for (int i = 0; i < jsonObject.Count; i++)
        {
            AmountDate data = new AmountDate();
            data.amount = (int)jsonObject[i]["amount"];
            data.id = (int)jsonObject[i]["id"];
            data.key = jsonObject[i]["key"].ToString();
            data.count = (int)jsonObject[i]["count"];
            data.description = jsonObject[i]["description"].ToString();
            data.multiple = (int)jsonObject[i]["multiple"];
            data.name = jsonObject[i]["name"].ToString();
            // Entries are appended, so calling SetJson twice lists each type twice.
            useAmountDate.amountDates.Add(data);
        }
    }


}


/// <summary>
/// 红包类型类
/// </summary>
[System.Serializable]
public class UseAmountDate
{
    /// <summary>
    /// Filled only by JsonManager.SetJson; starts empty.
    /// </summary>
    public List<AmountDate> amountDates = new List<AmountDate>();
}

/// <summary>
/// 红包类型数据类
/// </summary>
[System.Serializable]
public class AmountDate
{
    /// <summary>
    /// 红包类型金额
    /// </summary>
    public int amount;

    /// <summary>
    /// 红包类型id
    /// </summary>
    public int id;

    /// <summary>
    /// 红包类型
    /// </summary>
    public string key;

    /// <summary>
    /// 数量
    /// </summary>
    public int count;

    /// <summary>
    /// 描述
    /// </summary>
    public string description;

    /// <summary>
    /// 倍数
    /// </summary>
    public int multiple;

    /// <summary>
    /// 名字
    /// </summary>
    public string name;
}

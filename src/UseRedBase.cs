/*
 * Keeps a red-packet history made of dated groups of RedDate entries, plus a separate list of
 * TiXianDate entries. AddRedBase appends a group, stamps lastTime and saves. AddRedDate appends an
 * entry to the newest group. RemoveRedBase drops the oldest group once there are more than seven.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class UseRedBase
{
    public DateTime lastTime;


    public List<RedBase> useReadBaseList = new List<RedBase>();

    public List<TiXianDate> tixianList = new List<TiXianDate>();

    public UseRedBase()
    {

        // A fixed past date as the start value, so lastTime is earlier than any time a real
        // AddRedBase records.
        lastTime = new DateTime(2008, 6, 6, 6, 6, 6);
    }

  


    public void AddRedBase(RedBase redBase)
    {
        useReadBaseList.Add(redBase);
        lastTime = DateTime.Now;
        Singleton<GameDataManager>.Instance.SaveUseRedBase();
    }

    /// <summary>
    /// 删除时间最久远的
    /// </summary>
    public void RemoveRedBase()
    {
        // Removes one group per call: with 9 groups, one call leaves 8.
        if (useReadBaseList.Count>7)
        {
           useReadBaseList.RemoveAt(0);
           Singleton<GameDataManager>.Instance.SaveUseRedBase();
        }
    }
    
    public void AddRedDate(RedDate date)
    {
        // Needs at least one group, and the newest group's redDateList must already exist, since
        // RedBase does not create it.
        useReadBaseList[useReadBaseList.Count-1].redDateList.Add(date);
        Singleton<GameDataManager>.Instance.SaveUseRedBase();
    }
}


[Serializable]
public class RedBase
{
    public string dateName;

    public List<RedDate> redDateList;
}


[Serializable]
public class RedDate
{
    public string dateTimeName;

    public string TipName;

    public string GoidName;
}

[Serializable]
public class TiXianDate
{
    public string TimeName;

    public string GoidName;
}

/*
 * Stores sign-in state: when the player last signed in, three flags, and the day counter
 * SingleInCount. The counter is kept under the key "Single", created as 0 on first read or write,
 * and every assignment saves the game data. A new instance starts as a first sign-in with no
 * double reward and nothing collected.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class SingleBase
{
    public DateTime lastSingleInTime;

    public bool IsFirstSingle;
    
    public bool IsDouble;

    public bool IsFirstGet;

    
    public Dictionary<string, int> OwnItemDic = new Dictionary<string, int>();

      public SingleBase()
    {
        lastSingleInTime = DateTime.Now;
        IsFirstSingle = true;
        IsDouble = false;
        IsFirstGet = false;
    }

    
    
    
    public int SingleInCount
    {
        get
        {
            if (!OwnItemDic.ContainsKey("Single"))
            {
                OwnItemDic["Single"] = 0;
                return OwnItemDic["Single"];
            }
            else
            {
                return OwnItemDic["Single"];
            }
        }
        set
        {
            if (!OwnItemDic.ContainsKey("Single"))
            {
                OwnItemDic["Single"] = 0;
            }

            OwnItemDic["Single"] = value;
            Singleton<GameDataManager>.Instance.SaveGameData();
        }
    }
}

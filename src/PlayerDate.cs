/*
 * Holds the player's saved state. Numeric counters live in two string-keyed dictionaries: long
 * values in OwnItemDic and int values in playDateDic. Each property puts in its own default the
 * first time it is read or written. Every setter except lotteryNum calls
 * GameDataManager.SaveGameData, so each assignment triggers a save. The constructor sets the start
 * values for the settings flags and timestamps.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class PlayerDate
{
    /// <summary>
    /// Backing field for lotteryNum; it is kept outside the dictionaries, and its setter does not
    /// save.
    /// </summary>
    private int _lotteryNum;

    public bool IsSpeciallevel;
    
    public int mGetNum;

    public DateTime offlineTime;

    public DateTime vitOfflineTime;

    public bool mIsGameBGMOpen;

    public bool mIsGameSoundOpen;

    public bool mIsGameVibrator;

    public long mOffLineTime;
    
    public bool IsDayPlayEff;
         
    
    public Dictionary<string, long> OwnItemDic = new Dictionary<string, long>();

    public Dictionary<string, int> playDateDic = new Dictionary<string, int>();

    public PlayerDate()
    {
        offlineTime = DateTime.Now;
        vitOfflineTime = DateTime.Now;
        IsSpeciallevel = false;
        // mGetNum starts at 6 for a new player.
        mGetNum = 6;
        mIsGameBGMOpen = true;
        mIsGameSoundOpen = true;
        mIsGameVibrator = true;
        IsDayPlayEff = false;
    }

    /// <summary>
    /// Stored under the key "Goid". Reading it when the key is missing inserts 0, so even a get can
    /// change the dictionary.
    /// </summary>
    public long Gold
    {
        get
        {
            if (!OwnItemDic.ContainsKey("Goid"))
            {
                OwnItemDic["Goid"] = 0;
                return OwnItemDic["Goid"];
            }
            else
            {
                return OwnItemDic["Goid"];
            }
        }
        set
        {
            if (!OwnItemDic.ContainsKey("Goid"))
            {
                OwnItemDic["Goid"] = 0;
            }

            // A negative value or long.MaxValue stores long.MaxValue, so setting Gold to -5 stores
            // long.MaxValue rather than 0; the default seeded just above is overwritten either
            // way.
            if (value == long.MaxValue || value < 0)
            {
                OwnItemDic["Goid"] = long.MaxValue;
            }
            else
            {
                OwnItemDic["Goid"] = value;
            }

            Singleton<GameDataManager>.Instance.SaveGameData();
        }
    }

    /// <summary>
    /// Same scheme as Gold, under "Vit", with a default of 10.
    /// </summary>
    public long Vit
    {
        get
        {
            if (!OwnItemDic.ContainsKey("Vit"))
            {
                OwnItemDic["Vit"] = 10;
                return OwnItemDic["Vit"];
            }
            else
            {
                return OwnItemDic["Vit"];
            }
        }
        set
        {
            if (!OwnItemDic.ContainsKey("Vit"))
            {
                OwnItemDic["Vit"] = 10;
            }

            if (value == long.MaxValue || value < 0)
            {
                OwnItemDic["Vit"] = long.MaxValue;
            }
            else
            {
                OwnItemDic["Vit"] = value;
            }

            Singleton<GameDataManager>.Instance.SaveGameData();
        }
    }

    /// <summary>
    /// Same scheme under "Level", starting at 1.
    /// </summary>
    public long mLevel
    {
        get
        {
            if (!OwnItemDic.ContainsKey("Level"))
            {
                OwnItemDic["Level"] = 1;
                return OwnItemDic["Level"];
            }
            else
            {
                return OwnItemDic["Level"];
            }
        }
        set
        {
            if (!OwnItemDic.ContainsKey("Level"))
            {
                OwnItemDic["Level"] = 1;
            }

            if (value == long.MaxValue || value < 0)
            {
                OwnItemDic["Level"] = long.MaxValue;
            }
            else
            {
                OwnItemDic["Level"] = value;
            }

            Singleton<GameDataManager>.Instance.SaveGameData();
        }
    }

    /// <summary>
    /// The int properties in playDateDic have no range rule: any value, negative included, is
    /// stored as given before saving.
    /// </summary>
    public int mMonth
    {
        get
        {
            if (!playDateDic.ContainsKey("Month"))
            {
                playDateDic["Month"] = 1;
                return playDateDic["Month"];
            }
            else
            {
                return playDateDic["Month"];
            }
        }
        set
        {
            if (!playDateDic.ContainsKey("Month"))
            {
                playDateDic["Month"] = 1;
            }

            playDateDic["Month"] = value;
            Singleton<GameDataManager>.Instance.SaveGameData();
        }
    }
    
    public int ResurrectionCard
    {
        get
        {
            if (!playDateDic.ContainsKey("ResurrectionCard"))
            {
                playDateDic["ResurrectionCard"] = 0;
                return playDateDic["ResurrectionCard"];
            }
            else
            {
                return playDateDic["ResurrectionCard"];
            }
        }
        set
        {
            if (!playDateDic.ContainsKey("ResurrectionCard"))
            {
                playDateDic["ResurrectionCard"] = 0;
            }

            playDateDic["ResurrectionCard"] = value;
            
            Singleton<GameDataManager>.Instance.SaveGameData();
        }
    }
    
    /// <summary>
    /// Default of 10 when the key is first touched.
    /// </summary>
    public int ChallengeCard
    {
        get
        {
            if (!playDateDic.ContainsKey("ChallengeCard"))
            {
                playDateDic["ChallengeCard"] = 10;
                return playDateDic["ChallengeCard"];
            }
            else
            {
                return playDateDic["ChallengeCard"];
            }
        }
        set
        {
            if (!playDateDic.ContainsKey("ChallengeCard"))
            {
                playDateDic["ChallengeCard"] = 10;
            }

            playDateDic["ChallengeCard"] = value;
            Singleton<GameDataManager>.Instance.SaveGameData();
        }
    }
    
    public int ChallengeLevel
    {
        get
        {
            if (!playDateDic.ContainsKey("ChallengeLevel"))
            {
                playDateDic["ChallengeLevel"] = 1;
                return playDateDic["ChallengeLevel"];
            }
            else
            {
                return playDateDic["ChallengeLevel"];
            }
        }
        set
        {
            if (!playDateDic.ContainsKey("ChallengeLevel"))
            {
                playDateDic["ChallengeLevel"] = 1;
            }

            playDateDic["ChallengeLevel"] = value;
            Singleton<GameDataManager>.Instance.SaveGameData();

        }
    }

    /// <summary>
    /// Default of 4 when the key is first touched.
    /// </summary>
    public int redCount
    {
        get
        {
            if (!playDateDic.ContainsKey("redCount"))
            {
                playDateDic["redCount"] = 4;
                return playDateDic["redCount"];
            }
            else
            {
                return playDateDic["redCount"];
            }
        }
        set
        {
            if (!playDateDic.ContainsKey("redCount"))
            {
                playDateDic["redCount"] = 4;
            }

            playDateDic["redCount"] = value;
            Singleton<GameDataManager>.Instance.SaveGameData();
        }
    }

    public int lotteryNum
    {
        get => _lotteryNum;
        set => _lotteryNum = value;
    }
}

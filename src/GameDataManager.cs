/*
 * Loads, creates and saves six player save records, each kept in a public field and stored through
 * ConfigManager under its own file name. Init has to run before these fields are read, since they
 * stay null until then. For each record, Init reads the file, or builds a fresh object and writes
 * it when the read gives null. It then opens a claim-log entry for today when the stored last time
 * falls on another day, and rolls the daily tasks. Each Save method skips a null field, and
 * SaveGameData writes two files.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
///  游戏（玩家）存档管理类 单例模式
/// </summary>
public class GameDataManager : Singleton<GameDataManager>
{



    #region 游戏存档数据 和 存取方法
    //玩家数据数据
    public PlayerDate playerDate;

    //单机数据
    public SingleBase singleBase;

    //任务数据
    public TaskBase taskBase;

    public OffLineBase offLineBase;

    public AchievementBase achievenebtBase;

    public UseRedBase useRedBase;

    /// <summary>
    /// Runs the load-or-create steps in a fixed order. The day checks at the end need useRedBase
    /// and taskBase already set, so they must stay after the loads. A fresh record is saved at
    /// once, except the single-player record, which stays in memory until SaveGameData or
    /// SaveSingleBase is next called.
    /// </summary>
    public void Init()
    {
        #region 主游戏数据
        if (LoadGameData() == null)
        {
            playerDate = new PlayerDate();
            SaveGameData(); //保存到文件
        }
        else
        {
            // A non-null first read means the file exists, so it is read a second time here to
            // fill the field.
            playerDate = LoadGameData(); //从文件获取
        }
        #endregion
        #region 单机数据
        if (LoadSingleBase() == null)
        {
            singleBase = new SingleBase();
        }
        else
        {
            singleBase = LoadSingleBase();
        }
        #endregion
        #region 任务数据
        if (LoadTaskBase() == null)
        {
            taskBase = new TaskBase();
            SaveTaskBase();
        }
        else
        {
            taskBase = LoadTaskBase();
        }
        #endregion
        #region 离线数据
        if (LoadOffLineBase() == null)
        {
            offLineBase = new OffLineBase();
            SaveOffLineBase(); //保存到文件
        }
        else
        {
            offLineBase = LoadOffLineBase(); //从文件获取
        }
        #endregion
        #region 成就数据
        if (LoadAchievementBase() == null)
        {
            achievenebtBase = new AchievementBase();
            SaveAchievementBase(); //保存到文件
        }
        else
        {
            achievenebtBase = LoadAchievementBase(); //从文件获取
        }
        #endregion
        #region 领取红包记录日期数据
        if (LoadUseRedBase() == null)
        {
            useRedBase = new UseRedBase();
            SaveUseRedBase(); //保存到文件
        }
        else
        {
            useRedBase = LoadUseRedBase(); //从文件获取
        }
        #endregion

        Debug.Log(useRedBase.lastTime + "=====" + System.DateTime.Now);
        // Any mismatch of day, month or year with the clock starts a new day's entry. Checking all
        // three stops the same day number in another month or year from counting as today.
        if (useRedBase.lastTime.Day!=System.DateTime.Now.Day|| useRedBase.lastTime.Year != System.DateTime.Now.Year || useRedBase.lastTime.Month != System.DateTime.Now.Month)
        {
            RedBase redBase = new RedBase();
            // Month and day are padded to two digits, so month 3 and day 7 become 03 and 07 in the
            // key.
            redBase.dateName = string.Format("{0:D2}-{1:D2}-{2:D2}", System.DateTime.Now.Year, System.DateTime.Now.Month, System.DateTime.Now.Day);
            redBase.redDateList = new List<RedDate>();
            useRedBase.AddRedBase(redBase);
          
            Debug.Log("进入");
        }
        // RemoveRedBase runs on every Init, whether or not a new day's entry was added above.
        useRedBase.RemoveRedBase();
        // A task record from an earlier day rolls the day's new tasks and restores the refreshes.
        if (taskBase.taskTime.Date != System.DateTime.Now.Date)
        {
            taskBase.DayUpDateTask();
            SaveTaskBase();
        }
    }

    /// <summary>
    /// 保存游戏数据
    /// </summary>
    public void SaveGameData()
    {
        // A null player record writes nothing, and then the single-player record is not written
        // either.
        if (playerDate == null)
        {
            return;
        }
        ConfigManager.Instance.WriteFile<PlayerDate>(playerDate, "gameData.data");

        // Any call that saves player data also rewrites the single-player file.
        SaveSingleBase();
    }

    /// <summary>
    /// 从文件中获取玩家数据
    /// </summary>
    /// <returns></returns>
    private PlayerDate LoadGameData()
    {
        // Returns whatever ReadFile gives, and Init treats null as no save yet. The file name must
        // match the one used in SaveGameData.
        return ConfigManager.Instance.ReadFile<PlayerDate>("gameData.data");
    }
    /// <summary>
    /// 保存 单机数据存档
    /// </summary>
    public void SaveSingleBase()
    {
        if (singleBase == null)
        {
            return;
        }
        ConfigManager.Instance.WriteFile<SingleBase>(singleBase, "singleData.data");
    }

    /// <summary>
    /// 获取 单机数据存档
    /// </summary>
    /// <returns></returns>
    private SingleBase LoadSingleBase()
    {
        // Init treats null as no save yet; the name must stay equal to the one in SaveSingleBase.
        return ConfigManager.Instance.ReadFile<SingleBase>("singleData.data");
    }


    /// <summary>
    /// 存取 任务存档
    /// </summary>
    public void SaveTaskBase()
    {
        if (taskBase == null)
        {
            return;
        }
        // The whole task record is rewritten each time; GameManager.TaskPlanAdd calls this after
        // every progress change.
        ConfigManager.Instance.WriteFile<TaskBase>(taskBase, "taskBase.data");
    }

    /// <summary>
    /// 获取 任务存档
    /// </summary>
    /// <returns></returns>
    private TaskBase LoadTaskBase()
    {
        return ConfigManager.Instance.ReadFile<TaskBase>("taskBase.data");

    }


    /// <summary>
    /// 保存 玩家离线数据
    /// </summary>
    public void SaveOffLineBase()
    {
        if (offLineBase == null)
        {
            return;
        }
        // Read and write must use the same file name, or Init will build a fresh record on every
        // start.
        ConfigManager.Instance.WriteFile<OffLineBase>(offLineBase, "OffLineBase.data");
    }

    /// <summary>
    /// 获取 玩家离线数据
    /// </summary>
    /// <returns></returns>
    private OffLineBase LoadOffLineBase()
    {
        return ConfigManager.Instance.ReadFile<OffLineBase>("OffLineBase.data");
    }


    /// <summary>
    /// 保存 玩家成就数据
    /// </summary>
    public void SaveAchievementBase()
    {
        if (achievenebtBase == null)
        {
            return;
        }
        ConfigManager.Instance.WriteFile<AchievementBase>(achievenebtBase, "AchievementBase.data");
    }

    /// <summary>
    /// 获取 玩家成就数据
    /// </summary>
    /// <returns></returns>
    private AchievementBase LoadAchievementBase()
    {
        // Null here makes Init create and save an empty achievement record.
        return ConfigManager.Instance.ReadFile<AchievementBase>("AchievementBase.data");
    }

    /// <summary>
    /// 保存 玩家成功领取红包记录数据
    /// </summary>
    public void SaveUseRedBase()
    {
        if (useRedBase == null)
        {
            return;
        }
        // RedEnvelopeManager.AddRecord calls this right after appending a withdrawal record.
        ConfigManager.Instance.WriteFile<UseRedBase>(useRedBase, "RedBase.data");
    }

    /// <summary>
    /// 获取 玩家成功领取红包记录数据
    /// </summary>
    /// <returns></returns>
    private UseRedBase LoadUseRedBase()
    {
        return ConfigManager.Instance.ReadFile<UseRedBase>("RedBase.data");
    }
    #endregion
}

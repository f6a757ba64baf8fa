/*
 * Holds shared gameplay state and helpers used across screens: the chosen level row, game mode and
 * answer item lists. It also holds actions that change the player, task and achievement records
 * kept by GameDataManager. Stamina and task changes are saved at once, while gold changes are not.
 * Small helpers show a floating tip, vibrate on button press, draw distinct random numbers and
 * check whether every answer item was clicked.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Tool.Database;

public class GameManager : Singleton<GameManager>
{
    public LevelData mLevelDate;
    /// <summary>
    /// Scans every level row without stopping, so with duplicate IDs the last match wins. With no
    /// match, mLevelDate keeps its previous value.
    /// </summary>
    public void GetLevelDate(long id)
    {
        for (int i = 0; i < LevelManager.Instance.m_datas.Count; i++)
        {
            if (LevelManager.Instance.m_datas[i].ID == id)
            {
                mLevelDate = LevelManager.Instance.m_datas[i];
            }

        }
    }
    public void Tip(Transform panrt, string tip)
    {
        GameObject go = ResourceManager.Instance.GetResourceInstantiate("tip", panrt, ResouceType.PrefabItem);
        // The tip prefab must have a Text component on its first child.
        go.transform.GetChild(0).GetComponent<Text>().text = tip;
        // Moves the tip up to local Y 300 over one second, then hands it to TimerManager to be
        // destroyed.
        go.transform.DOLocalMoveY(300, 1f).OnComplete(() =>
        {
            TimerManager.Instance.DestroyGame(go);
        });
    }

    public void UpdateDate()
    {
        Ui_Bar bar = (Ui_Bar)UIManager.Instance.GetResUI("Ui_Bar");
        if (bar != null)
            bar.UpdateDate();
    }

    public int Index;
    public int LevelNum;
    public bool IsReturnLevel = false;
    public GameType gameType;
    /// <summary>
    /// Fills sum distinct values drawn from min inclusive to max exclusive, so it can only finish
    /// when sum is at most max minus min. For example, sum 3, min 0, max 3 yields some order of 0,
    /// 1 and 2.
    /// </summary>
    public int[] getRandoms(int sum, int min, int max)
    {
        int[] resultList = new int[sum];
        int index = 0;
        // 保存已生成值，确保唯一（但如果达到所有可能的值的话，程序会崩溃掉）
        System.Collections.Hashtable tempHash = new System.Collections.Hashtable();
        System.Random ran = new System.Random();
        while (tempHash.Count < sum)
        {
            int temp = ran.Next(min, max);
            // 尚未生成过的值才添加
            if (!tempHash.ContainsValue(temp))
            {
                tempHash.Add(temp, temp);
                resultList[index] = temp;
                index++;
            }
        }

        return resultList;
    }

    public Action SignAction;
    public List<CountItem> countItemList = new List<CountItem>();
    public List<AnswerItem> AnswerItemList = new List<AnswerItem>();
    public List<AnswerItem1> AnswerItemList1 = new List<AnswerItem1>();


    #region 任务
    /// <summary>
    /// Only task types already present in TaskPlan are advanced. An unknown type changes nothing,
    /// but the task file is still saved.
    /// </summary>
    public void TaskPlanAdd(TaskType type, int num)
    {
        if (GameDataManager.Instance.taskBase.TaskPlan.ContainsKey((int)type))
        {
            GameDataManager.Instance.taskBase.TaskPlan[(int)type] += num;
        }
        GameDataManager.Instance.SaveTaskBase();
    }

    /// <summary>
    /// Returns true as soon as any task's progress equals its target exactly; progress past the
    /// target does not count. TaskEnd must hold every key that TaskPlan has.
    /// </summary>
    public bool IsTaskShow()
    {
        for (int i = 0; i < GameDataManager.Instance.taskBase.TaskPlan.Count; i++)
        {
            int Key = GameDataManager.Instance.taskBase.TaskPlan.ElementAt(i).Key;
            if (GameDataManager.Instance.taskBase.TaskPlan.ElementAt(i).Value == GameDataManager.Instance.taskBase.TaskEnd[Key])
            {
                return true;
            }
        }
        return false;
    }
    #endregion

    public void RemoveVit()
    {
        GameDataManager.Instance.playerDate.Vit -= 1;
        // The time is stamped only when stamina drops to exactly 9, as from 10 to 9, and not on
        // later drops such as 9 to 8.
        if (GameDataManager.Instance.playerDate.Vit == 9)
        {
            GameDataManager.Instance.playerDate.vitOfflineTime = DateTime.Now;
        }
        UpdateDate();
        // Saves the player and single-player records after the bar is refreshed.
        GameDataManager.Instance.SaveGameData();
    }

    public void AchievementAdd(AchievementTpye tpye, int num)
    {
        GameDataManager.Instance.achievenebtBase.AddAchievement(GetAchievementKey(tpye), num);
    }

    private string GetAchievementKey(AchievementTpye tpye)
    {
        // Uses the enum member name as the key, so renaming a member changes the key its progress
        // is stored under.
        return tpye.ToString();
    }

    /// <summary>
    /// Adds to both the player's gold and the Coins achievement but does not save; persistence
    /// relies on a later SaveGameData call.
    /// </summary>
    public void GoidAdd(int goidNum)
    {
        GameManager.Instance.AchievementAdd(AchievementTpye.Coins, goidNum);
        GameDataManager.Instance.playerDate.Gold += goidNum;
        AnimationCurveManager.Instance.GoidFly();
    }

    public void BttonOnclick()
    {
        // Calls Vibrate with 30 only when the player's vibration setting is on.
        if (GameDataManager.Instance.playerDate.mIsGameVibrator)
        {
            SDKManager.Instance.Vibrate(30);
        }
    }

    /// <summary>
    /// Returns true only if every item in both answer lists has been clicked; two empty lists also
    /// give true.
    /// </summary>
    public bool GameIsClick()
    {
        for (int i = 0; i < AnswerItemList.Count; i++)
        {
            if (!AnswerItemList[i].IsClick)
            {
                return false;
            }
        }
        for (int i = 0; i < AnswerItemList1.Count; i++)
        {
            if (!AnswerItemList1[i].IsClick)
            {
                return false;
            }
        }
        return true;
    }
}

/*
 * Holds the daily task set. For each type in TaskTypeList there is a progress count in TaskPlan, a
 * claimed flag in getPlan and a target in TaskEnd, plus one task ID in TaskIdlist in the same
 * order as the types. The constructor uses the fixed types 0 to 4 and saves. UpDateTask spends one
 * TaskNum and rerolls the types from GameManager.getRandoms. DayUpDateTask restores TaskNum to 3,
 * restamps taskTime and rerolls. All three share the same build step: group config task IDs by
 * type, then pick one at random per type.
 */
using System;
using System.Collections.Generic;
using Tool.Database;
using UnityEngine;
using Random = UnityEngine.Random;


[Serializable]
public class TaskBase
{
    public int[] TaskTypeList;

    public DateTime taskTime;

    /// <summary>
    /// Refreshes remaining: 3 at the start of a day, lowered by one per UpDateTask.
    /// </summary>
    public int TaskNum;

    public List<int> TaskIdlist = new List<int>();

    public Dictionary<int, int> TaskPlan = new Dictionary<int, int>();

    public Dictionary<int, int> TaskEnd = new Dictionary<int, int>();

    public Dictionary<int, bool> getPlan = new Dictionary<int, bool>();

    public TaskBase()
    {
        TaskNum = 3;
        taskTime = DateTime.Now;
        // Five fixed types for a new save; later refreshes replace them.
        TaskTypeList = new[] {0, 1, 2, 3, 4};
        List<TaskData> taskData = Singleton<ConfigDataManager>.Instance.GetDatabase<TaskDatabase>().FindAll();
        List<List<int>> tarskDic = new List<List<int>>();

        for (int i = 0; i < TaskTypeList.Length; i++)
        {
            TaskPlan[TaskTypeList[i]] = 0;
            getPlan[TaskTypeList[i]] = false;
            tarskDic.Add(new List<int>());
        }

        Debug.Log(tarskDic.Count);

        for (int i = 0; i < TaskTypeList.Length; i++)
        {
            int type = TaskTypeList[i];
            for (int j = 0; j < taskData.Count; j++)
            {
                // Buckets config tasks by type; bucket i belongs to TaskTypeList[i].
                if (taskData[j].Type == type)
                {
                    tarskDic[i].Add(taskData[j].TaskID);
                }
            }
        }

        for (int i = 0; i < tarskDic.Count; i++)
        {
            // Random.Range with int arguments excludes the maximum, so the index falls in [0,
            // Count); every listed type needs at least one config task, or the access on the next
            // line throws.
            int index = Random.Range(0, tarskDic[i].Count);
            TaskIdlist.Add(tarskDic[i][index]);
            // Keyed by type, holding the Target of the chosen task; GetTaskDate returning null for
            // an unknown ID would throw here.
            TaskEnd[TaskTypeList[i]] = GetTaskDate(tarskDic[i][index]).Target;
        }

        // Only the constructor calls SaveTaskBase; the two refresh methods below leave saving to
        // their callers.
        Singleton<GameDataManager>.Instance.SaveTaskBase();
    }


    public void UpDateTask()
    {
        // No lower bound is applied to TaskNum here.
        TaskNum -= 1;
        // The types become the list that getRandoms returns for the arguments (5, 0, 7), replacing
        // the previous types.
        TaskTypeList = Singleton<GameManager>.Instance.getRandoms(5, 0, 7);
        // Clearing first keeps keys from the previous types out of the new set.
        TaskPlan.Clear();
        getPlan.Clear();
        TaskIdlist.Clear();
        TaskEnd.Clear();
        List<TaskData> taskData = Singleton<ConfigDataManager>.Instance.GetDatabase<TaskDatabase>().FindAll();
        List<List<int>> tarskDic = new List<List<int>>();

        for (int i = 0; i < TaskTypeList.Length; i++)
        {
            TaskPlan[TaskTypeList[i]] = 0;
            getPlan[TaskTypeList[i]] = false;
            tarskDic.Add(new List<int>());
        }

        for (int i = 0; i < TaskTypeList.Length; i++)
        {
            int type = TaskTypeList[i];
            for (int j = 0; j < taskData.Count; j++)
            {
                if (taskData[j].Type == type)
                {
                    tarskDic[i].Add(taskData[j].TaskID);
                }
            }
        }

        for (int i = 0; i < tarskDic.Count; i++)
        {
            int index = Random.Range(0, tarskDic[i].Count);
            TaskIdlist.Add(tarskDic[i][index]);
            TaskEnd[TaskTypeList[i]] = GetTaskDate(tarskDic[i][index]).Target;
            Debug.Log(tarskDic[i][index] + "===tarskDic[i][index]");
        }
    }

    public void DayUpDateTask()
    {
        TaskNum = 3;
        taskTime = DateTime.Now;
        TaskTypeList = Singleton<GameManager>.Instance.getRandoms(5, 0, 7);
        TaskPlan.Clear();
        getPlan.Clear();
        TaskIdlist.Clear();
        TaskEnd.Clear();
        List<TaskData> taskData = Singleton<ConfigDataManager>.Instance.GetDatabase<TaskDatabase>().FindAll();
        List<List<int>> tarskDic = new List<List<int>>();

        for (int i = 0; i < TaskTypeList.Length; i++)
        {
            TaskPlan[TaskTypeList[i]] = 0;
            getPlan[TaskTypeList[i]] = false;
            tarskDic.Add(new List<int>());
        }

        for (int i = 0; i < TaskTypeList.Length; i++)
        {
            int type = TaskTypeList[i];
            for (int j = 0; j < taskData.Count; j++)
            {
                if (taskData[j].Type == type)
                {
                    tarskDic[i].Add(taskData[j].TaskID);
                }
            }
        }

        for (int i = 0; i < tarskDic.Count; i++)
        {
            int index = Random.Range(0, tarskDic[i].Count);
            TaskIdlist.Add(tarskDic[i][index]);
            TaskEnd[TaskTypeList[i]] = GetTaskDate(tarskDic[i][index]).Target;
        }
    }

    /// <summary>
    /// Linear search of the task config by TaskID; returns null when nothing matches.
    /// </summary>
    TaskData GetTaskDate(int id)
    {
        List<TaskData> taskData = Singleton<ConfigDataManager>.Instance.GetDatabase<TaskDatabase>().FindAll();
        for (int i = 0; i < taskData.Count; i++)
        {
            if (id == taskData[i].TaskID)
            {
                return taskData[i];
            }
        }

        return null;
    }
}

/*
 * Keeps every level row from the level database in m_datas and answers lookups on it: the player's
 * current level and month, the first level of a month, and the last titled level before a point.
 * UpdateEvery lays a month's levels onto a 42-cell calendar grid in mDayItemList, one level per
 * day, using a fixed month-length table. The rows are read once in the constructor, and lookups
 * scan them in stored order, so which match is first or last depends on that order.
 */
using System.Collections.Generic;

public class LevelManager : Singleton<LevelManager>
{
    public List<Tool.Database.LevelData> m_datas;

    //每月天数
    private int[] monthLenth = new int[] { 31, 28, 31, 30, 31, 30, 31, 31, 30, 31, 30, 31 };

    //日历格子
    public List<DayItem> mDayItemList = new List<DayItem>();

    public LevelManager()
    {
        m_datas = Tool.Database.ConfigDataManager.Instance.GetDatabase<Tool.Database.LevelDatabase>().FindAll(null);
        Read();
    }

    public void Save()
    {
    }

    public void Read()
    {
    }

    /// <summary>
    /// Returns 0 when no row matches the player's level.
    /// </summary>
    public int MyMonth()
    {
        for (int i = 0; i < m_datas.Count; i++)
        {
            if (GameDataManager.Instance.playerDate.mLevel == m_datas[i].ID)
            {
                return m_datas[i].Month;
            }
            
        }
        return 0;
    }

    /// <summary>
    /// Needs both the month and Date 1 to match; returns null when the month has no first-day row.
    /// </summary>
    public Tool.Database.LevelData firstMonthLevelDate(int month)
    {
        for (int i = 0; i < m_datas.Count; i++)
        {
            if (month == m_datas[i].Month)
            {
                if (m_datas[i].Date == 1)
                {
                    return m_datas[i];
                }
            }
        }
        return null;
    }

    /// <summary>
    /// 称号达成的那一关
    /// </summary>
    /// <param name="month"></param>
    /// <returns></returns>
    public Tool.Database.LevelData HonorNameLevelDate(int month)
    {
        // For month 1 the result is the first row, or null on an empty list. For later months it
        // is the last row of the previous month with a non-empty HonorName, so month 3 gives the
        // last titled row of month 2, or null if there is none.
        Tool.Database.LevelData LastData = null;
        for (int i = 0; i < m_datas.Count; i++)
        {
            if (month - 1 == 0)
            {
                LastData = m_datas[0];
            }
            else if (month - 1 == m_datas[i].Month)
            {
                if (m_datas[i].HonorName != "")
                {
                    LastData = m_datas[i];
                }
            }
        }
        return LastData;
    }


    /// <summary>
    /// 红包记录的那一关
    /// </summary>
    public Tool.Database.LevelData MyMonthJiRiLevelDate(int month,int levelId)
    {
        // Keeps the last titled row of the given month whose ID is below levelId, or null if there
        // is none.
        Tool.Database.LevelData LastData = null;
        for (int i = 0; i < m_datas.Count; i++)
        {

            if (month == m_datas[i].Month)
            {
                if (m_datas[i].HonorName != ""&&m_datas[i].ID<levelId)
                {
                    LastData = m_datas[i];
                }
            }
        }
        return LastData;
    }

    /// <summary>
    /// 玩家当前所在的那一关
    /// </summary>
    public Tool.Database.LevelData currentLevelDate()
    {
        for (int i = 0; i < m_datas.Count; i++)
        {
            if (m_datas[i].ID == GameDataManager.Instance.playerDate.mLevel)
            {
                return m_datas[i];
            }
        }
        return null;
    }

    /// <summary>
    /// 刷新某个月的日历格子
    /// </summary>
    public void UpdateEvery(int month)
    {
        // Counts the days before the month plus a start offset of 2; the remainder by 7 is the
        // grid column of day 1. Month 1 gives 2, and month 3 gives 2 + 31 + 28 = 61, so 61 % 7 =
        // 5.
        int dayCount = 2;
        for (int i = 0; i < month - 1; i++)
        {
            dayCount += monthLenth[i];
        }
        int startIndex = dayCount % 7;
        for (int i = 0; i < startIndex; i++)
        {
            // Cells before day 1 are cleared and flagged with true.
            mDayItemList[i].SetMessage(0, 0, "", true);
        }
        // Cells after the last day, up to index 41, are cleared the same way. mDayItemList must
        // hold 42 cells, and month must be 1 to 12.
        for (int i = monthLenth[month - 1] + startIndex; i < 42; i++)
        {
            mDayItemList[i].SetMessage(0, 0, "", true);
        }
        List<Tool.Database.LevelData> monthDatas = new List<Tool.Database.LevelData>();
        for (int i = 0; i < m_datas.Count; i++)
        {
            if (m_datas[i].Month == month)
            {
                monthDatas.Add(m_datas[i]);
            }
        }
        // Day cells take month rows by position, so the month needs at least as many rows as days,
        // stored in day order.
        for (int i = startIndex; i < monthLenth[month - 1] + startIndex; i++)
        {
            Tool.Database.LevelData data = monthDatas[i - startIndex];
            mDayItemList[i].SetMessage(data.ID, data.Date, data.HonorIcon, false);
        }
    }
}

using System;
using UnityEngine;

/// <summary>
/// 时间差计算
/// </summary>
public class TimeDifferenceManager : UnitySingleton<TimeDifferenceManager>
{
    /// <summary>
    /// 从 time 到现在过去的时间
    /// </summary>
    public TimeSpan GetTimeSpan(DateTime time)
    {
        return DateTime.Now - time;
    }

    /// <summary>
    /// time 是不是今天
    /// </summary>
    public bool WhetherTheSameDays(DateTime time)
    {
        return time.Date == DateTime.Now.Date;
    }

    /// <summary>
    /// time 是不是昨天
    /// </summary>
    public bool TwoDaySameDays(DateTime time)
    {
        return time.Date == DateTime.Now.Date.AddDays(-1);
    }

    /// <summary>
    /// 倒计时文字，例如 125 秒为 02:05
    /// </summary>
    public string GetTime(int seconds)
    {
        return UnitySingleton<ManageManager>.Instance.FormatIntToStringDate(seconds);
    }
}

using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 计时器管理：按帧计时，到时执行回调
/// </summary>
public class TimerManager : UnitySingleton<TimerManager>
{
    private class Timer
    {
        public string name;
        public int count;
        public float interval;
        public float time;
        public Callback callback;
    }

    private List<Timer> timerList = new List<Timer>();

    /// <summary>
    /// delay 秒后执行一次
    /// </summary>
    public void CreateUnityTimer(float delay, Callback callback)
    {
        timerList.Add(new Timer { count = 1, interval = delay, callback = callback });
    }

    /// <summary>
    /// 按名字创建，每 interval 秒执行一次，共 count 次；同名的计时器被替换
    /// </summary>
    public void CreateTimer(string name, int count, float interval, Callback callback)
    {
        AddToRemove(name);
        timerList.Add(new Timer { name = name, count = count, interval = interval, callback = callback });
    }

    /// <summary>
    /// 按名字移除计时器
    /// </summary>
    public void AddToRemove(string name)
    {
        timerList.RemoveAll(t => t.name == name);
    }

    public void DestroyGame(GameObject go)
    {
        Destroy(go);
    }

    private void Update()
    {
        foreach (Timer timer in timerList.ToArray())
        {
            timer.time += Time.deltaTime;
            if (timer.time < timer.interval || !timerList.Contains(timer))
            {
                continue;
            }
            timer.time = 0;
            timer.count--;
            if (timer.count <= 0)
            {
                timerList.Remove(timer);
            }
            try
            {
                timer.callback();
            }
            catch (System.Exception e)
            {
                Debug.LogException(e);
            }
        }
    }
}

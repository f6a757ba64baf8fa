/*
 * Combines debug keys, a one-second countdown, time-string formatting and DOTween helpers in one
 * Unity singleton. Update counts down time while IsStartDown is set, and the remaining value is
 * written to PlayerPrefs when the application quits. The two format methods turn a count of
 * seconds into either a colon-separated clock string or Chinese text with day, hour, minute and
 * second units.
 */
using DG.Tweening;
using UnityEngine;

public class ManageManager : UnitySingleton<ManageManager>
{
    public int time;
    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.P))
        {
            Debug.Log("点击P");
            // Pressing P clears every PlayerPrefs key, including the saved countdown value.
            PlayerPrefs.DeleteAll();
        }
        if (Input.GetKeyDown(KeyCode.U))
        {
            Debug.Log("点击U");
        }
        if (Input.GetKeyDown(KeyCode.Y))
        {
            Debug.Log("点击U");
        }
        if (Input.GetKeyDown(KeyCode.O))
        {
            Debug.Log("点击O");
        }
        if (IsStartDown)
        {
            timeValue += Time.deltaTime;
            // Each full second takes one from time, which stops at 0. Resetting to 0 drops any
            // fraction past one second.
            if (timeValue >= 1)
            {
                timeValue = 0;
                if (time >= 1)
                {
                    time--;
                }
            }
        }
    }
    public bool IsStartDown = false;
    float timeValue = 0;

    /// <summary>
    /// Pauses the countdown; calling it while already paused does nothing.
    /// </summary>
    public void SetFalseStartDown()
    {
        if (IsStartDown)
        {
            IsStartDown = false;
        }
    }

    /// <summary>
    /// Resumes the countdown from the current time value without resetting it.
    /// </summary>
    public void SetTrueStartDown()
    {
        if (!IsStartDown)
        {
            IsStartDown = true;
        }
    }

    public string FormatIntToStringDate(int time)
    {
        // Splits seconds into days, hours, minutes and seconds by subtracting the larger units.
        // 3725 gives 0, 1, 2, 5 and the string 01:02:05, while 125 gives 02:05 and 90061 gives
        // 01:01:01:01.
        int day = time / 60 / 60 / 24;
        int hour = (time / 60 / 60) - (day * 24);
        int minute = (time / 60) - (hour * 60) - (day * 60 * 24);
        int seconds = time - (minute * 60) - (hour * 60 * 60) - (day * 60 * 60 * 24);

        string Date = "";
        if (day == 0 && hour == 0)
        {
            Date = string.Format("{0:D2}:{1:D2}", minute, seconds);
        }
        else if (day == 0)
        {
            Date = string.Format("{0:D2}:{1:D2}:{2:D2}", hour, minute, seconds);
        }
        else
        {
            Date = string.Format("{0:D2}:{1:D2}:{2:D2}:{3:D2}", day, hour, minute, seconds);
        }
        return Date;
    }
    public string FormatIntToStringDateValueTask(int time)
    {
        int day = time / 60 / 60 / 24;
        int hour = (time / 60 / 60) - (day * 24);
        int minute = (time / 60) - (hour * 60) - (day * 60 * 24);
        int seconds = time - (minute * 60) - (hour * 60 * 60) - (day * 60 * 60 * 24);

        string Date = "";

        // Units that are zero are left out in most cases, so 120 gives 2分钟 and 125 gives 2分钟5秒.
        // With hours set and minutes zero but seconds non-zero, 0分钟 still appears, so 3605 gives
        // 1小时0分钟5秒.
        if (day == 0)
        {
            if (hour == 0)
            {
                if (minute == 0)
                {
                    Date = string.Format("{0:D}秒", seconds);
                }
                else
                {
                    if (seconds == 0)
                    {
                        Date = string.Format("{0:D}分钟", minute);
                    }
                    else
                    {
                        Date = string.Format("{0:D}分钟{1:D}秒", minute, seconds);
                    }

                }

            }
            else
            {
                if (minute == 0)
                {
                    if (seconds == 0)
                    {
                        Date = string.Format("{0:D}小时", hour);
                    }
                    else
                    {
                        Date = string.Format("{0:D}小时{1:D}分钟{2:D}秒", hour, minute, seconds);
                    }
                }
                else
                {
                    if (seconds == 0)
                    {
                        Date = string.Format("{0:D}小时{1:D}分钟", hour, minute);
                    }
                    else
                    {
                        Date = string.Format("{0:D}小时{1:D}分钟{2:D}秒", hour, minute, seconds);
                    }
                }
            }
        }
        else
        {
            // With one or more days, only days, hours and minutes are shown; seconds is passed but
            // has no place in the format.
            Date = string.Format("{0:D}天{1:D}小时{2:D}分钟", day, hour, minute, seconds);
        }
        return Date;
    }

    public void DoTweenPostion(GameObject obj, Vector3 target, float time)
    {
        // Tweens the local position to target over time seconds.
        DOTween.To(() => obj.transform.localPosition, (x) => { obj.transform.localPosition = x; }, target, time);
    }
    public void DoTweenVectPostion(GameObject obj, Vector3 target, float time)
    {
        // Tweens the world position rather than the local one.
        DOTween.To(() => obj.transform.position, (x) => { obj.transform.position = x; }, target, time);
    }

    public void DoTweenAlpha(GameObject obj, float target, float time)
    {
        // Reads and writes the CanvasGroup alpha on every tween step, so obj must carry a
        // CanvasGroup.
        DOTween.To(() => obj.GetComponent<CanvasGroup>().alpha, (x) => { obj.GetComponent<CanvasGroup>().alpha = x; }, target, time);
    }

    public void GetOutLineTime()
    {
    }
    private void OnApplicationQuit()
    {
        Debug.Log("离线");
        SaveSurpulsTime();
    }

    void SaveSurpulsTime()
    {
        // A value of 0 is not written, so a countdown that ran out leaves the previously stored
        // value in PlayerPrefs.
        if (ManageManager.Instance.time != 0)
        {
            PlayerPrefs.SetInt("SurpulsTime", ManageManager.Instance.time);
        }
    }
}

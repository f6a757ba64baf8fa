/*
 * Serializable offline record that starts with the current local time, Fortune 1 and IsOperation
 * false.
 */
using System;

[Serializable]
public class OffLineBase
{
    public int Fortune;
    public DateTime offLinteTime;
    public bool IsOperation;
    public OffLineBase()
    {
        offLinteTime = System.DateTime.Now;
        Fortune = 1;
        IsOperation = false;
    }
}

/*
 * Asset-menu ScriptableObject holding one float: the time to subtract.
 */
using System;
using UnityEngine;

[Serializable]
[CreateAssetMenu(fileName = "NumConfig", menuName = "(ScriptableObject)NumConfig")]
public class NumConfig : ScriptableObject
{
    [Header("减少的时间")]
    public float time;
}

/*
 * Singleton that only creates an empty list of GameObjects; nothing here reads or fills it.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class TipManager : Singleton<TipManager>
{
    private List<GameObject> msgList;
    public TipManager()
    {
        msgList = new List<GameObject>();
    }
}

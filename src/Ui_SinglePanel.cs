/*
 * Drives the sign-in panel. It collects the SigleItem children, reads the sign config and decides
 * which day slot is current, then passes that index to every slot. OnReset runs on Start and is
 * also registered as GameManager.SignAction so other code can rebuild the panel. There are three
 * paths: the very first sign-in shows day 0, a repeat visit on the same day shows the stored
 * counter, and any other day goes through NextSign, which advances or restarts the streak. AddGoid
 * pays mConfig.Num, so OnReset must have run before it.
 */
using System.Collections.Generic;
using Tool.Database;
using UnityEngine;
using UnityEngine.UI;

public class Ui_SinglePanel : MonoBehaviour
{

    private List<SigleItem> mSigleItemList = new List<SigleItem>();

    private List<SignData> singleList = new List<SignData>();

    private SignData mConfig;

    private int singleIndex;

    private int singleDayCount;

    private void Start()
    {
        OnReset();
        Singleton<GameManager>.Instance.SignAction = OnReset;
    }
    
    public bool isHaveSingleInToday()
    {
        return UnitySingleton<TimeDifferenceManager>.Instance.WhetherTheSameDays(Singleton<GameDataManager>.Instance.singleBase.lastSingleInTime);
    }

    void OnReset()
    {
        mConfig = null;
        mSigleItemList.Clear();
        // Child order is day order: slot i receives singleList[i].DateID, so the panel cannot have
        // more children than config rows.
        for (int i = 0; i < transform.childCount; i++)
        {
            mSigleItemList.Add(transform.GetChild(i).GetComponent<SigleItem>());
        }
        
        singleList = Singleton<ConfigDataManager>.Instance.GetDatabase<SignDatabase>().FindAll();

        // A finished cycle restarts at 0, but only when today has not been signed yet, so a cycle
        // completed today still shows as done.
        if (Singleton<GameDataManager>.Instance.singleBase.SingleInCount == singleList.Count && !isHaveSingleInToday())
        {
            Singleton<GameDataManager>.Instance.singleBase.SingleInCount = 0;
        }
        var IsHaveSingle = isHaveSingleInToday();
        
        




        singleDayCount = Singleton<GameDataManager>.Instance.singleBase.SingleInCount;


        // First-ever visit: day 0 is current and its reward is unclaimed, and now is stamped as
        // the last sign-in time.
        if (Singleton<GameDataManager>.Instance.singleBase.IsFirstSingle)
        {
            mConfig = singleList[0];
            singleIndex = 0;
            
            Singleton<GameDataManager>.Instance.singleBase.IsFirstGet = false;
            Singleton<GameDataManager>.Instance.SaveGameData();

            for (int i = 0; i < mSigleItemList.Count; i++)
            {
                mSigleItemList[i].SetMessage(singleIndex,singleList[i].DateID);
            }
            
            Singleton<GameDataManager>.Instance.singleBase.lastSingleInTime = System.DateTime.Now;
            Singleton<GameDataManager>.Instance.SaveGameData();
        }
        else if (IsHaveSingle)
        {
        
            // The counter is used directly as the list index, so it must be below
            // singleList.Count.
            singleIndex = Singleton<GameDataManager>.Instance.singleBase.SingleInCount;
            mConfig = singleList[singleIndex];
            Debug.Log("是当天");

            for (int i = 0; i < mSigleItemList.Count; i++)
            {
                mSigleItemList[i].SetMessage(singleIndex,singleList[i].DateID);
            }
         
        
        }
        else
        {
            NextSign();
        }

        // Cleared after the first run so later resets take the same-day or NextSign path.
        if (Singleton<GameDataManager>.Instance.singleBase.IsFirstSingle)
        {
            Singleton<GameDataManager>.Instance.singleBase.IsFirstSingle = false;
            Singleton<GameDataManager>.Instance.SaveGameData();
        }
    }

 

    public void NextSign()
    {
        Debug.Log("不是当天");
        Singleton<GameDataManager>.Instance.singleBase.IsFirstGet = false;
        // When TimeDifferenceManager.TwoDaySameDays accepts the last sign-in time, the counter
        // advances by one and wraps after 6 (6 becomes 0). Otherwise the streak restarts at 0.
        if (UnitySingleton<TimeDifferenceManager>.Instance.TwoDaySameDays(Singleton<GameDataManager>.Instance.singleBase.lastSingleInTime))
        {
            Singleton<GameDataManager>.Instance.singleBase.SingleInCount += 1;

            if (Singleton<GameDataManager>.Instance.singleBase.SingleInCount > 6)
            {
                Singleton<GameDataManager>.Instance.singleBase.SingleInCount = 0;
            }
        }
        else
        {
            Singleton<GameDataManager>.Instance.singleBase.SingleInCount = 0;
        }

        // The reward config follows the updated counter; with counter 3 it is singleList[3].
        mConfig = singleList[Singleton<GameDataManager>.Instance.singleBase.SingleInCount];
        Singleton<GameDataManager>.Instance.SaveGameData();
        
        singleIndex = Singleton<GameDataManager>.Instance.singleBase.SingleInCount;

        
        

             
        for (int i = 0; i < mSigleItemList.Count; i++)
        {
            mSigleItemList[i].SetMessage(singleIndex,singleList[i].DateID);
        }

        // Stamping now makes later resets on the same day take the same-day path instead of
        // advancing again.
        Singleton<GameDataManager>.Instance.singleBase.lastSingleInTime = System.DateTime.Now;
        Singleton<GameDataManager>.Instance.SaveGameData();
    }

    public void MySingNoDay()
    {
       AddGoid();
    }
    

    public void AddGoid()
    {
        Singleton<GameManager>.Instance.GoidAdd(this.mConfig.Num);
        Singleton<GameManager>.Instance.UpdateDate();
    }
}

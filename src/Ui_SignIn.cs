/*
 * Daily sign-in panel. On Enter it gathers the SigleItem children, loads the sign-in rewards from
 * config, and decides which reward day is current using the saved count and last sign-in time.
 * Every item gets the current index so it can show its state. The flags IsFirstSingle and
 * IsFirstGet in the shared singleBase control the first-ever visit and whether today's reward has
 * been claimed. Claiming adds the current reward's Num as gold.
 */
using System.Collections.Generic;
using Tool.Database;
using UnityEngine;

public class Ui_SignIn : UIBase
{
    /// <summary>
    /// Reward row for the current day. It stays null until OnReset runs, so AddGoid depends on
    /// Enter having run first.
    /// </summary>
    private SignData mConfig;
    /// <summary>
    /// 签到列表
    /// </summary>
    private List<SigleItem> mSigleItemList = new List<SigleItem>();
    private List<SignData> singleList = new List<SignData>();
    private int singleIndex = 0;
    public GameObject m_Panrt;
    private int singleDayCount = 0;
    public override void Init()
    {
        Layer = LayerMenue.SINGIN;
    }
    public override void Enter()
    {
        OnReset();
    }
    /// <summary>
    /// 判断是否是当天
    /// </summary>
    public bool isHaveSingleInToday()
    {
        return UnitySingleton<TimeDifferenceManager>.Instance.WhetherTheSameDays(Singleton<GameDataManager>.Instance.singleBase.lastSingleInTime);
    }
    private void OnReset()
    {
        mConfig = null;
        mSigleItemList.Clear();
        for (int i = 0; i < m_Panrt.transform.childCount; i++)
        {
            mSigleItemList.Add(m_Panrt.transform.GetChild(i).GetComponent<SigleItem>());
        }

        singleList = Singleton<ConfigDataManager>.Instance.GetDatabase<SignDatabase>().FindAll();

        // Once every day has been claimed and a new day has begun, the cycle starts again from day
        // 0.
        if (Singleton<GameDataManager>.Instance.singleBase.SingleInCount == singleList.Count && !isHaveSingleInToday())
        {
            Singleton<GameDataManager>.Instance.singleBase.SingleInCount = 0;
        }
        bool b = isHaveSingleInToday();

        singleDayCount = Singleton<GameDataManager>.Instance.singleBase.SingleInCount;
        // On the very first visit, day 0 is shown and today is stamped as the last sign-in.
        if (Singleton<GameDataManager>.Instance.singleBase.IsFirstSingle)
        {
            mConfig = singleList[0];
            singleIndex = 0;
            Singleton<GameDataManager>.Instance.SaveGameData();
            for (int i = 0; i < mSigleItemList.Count; i++)
            {
                // Item i always shows config row i, so the config must have at least as many rows
                // as the panel has children.
                mSigleItemList[i].SetMessage(singleIndex, singleList[i].DateID);
            }

            Singleton<GameDataManager>.Instance.singleBase.lastSingleInTime = System.DateTime.Now;
            Singleton<GameDataManager>.Instance.SaveGameData();
        }
        else
        {
            if (b)   //判断是否是当天
            {
                singleIndex = Singleton<GameDataManager>.Instance.singleBase.SingleInCount;
                mConfig = singleList[Singleton<GameDataManager>.Instance.singleBase.SingleInCount];
                Debug.Log("是当天");
                for (int i = 0; i < mSigleItemList.Count; i++)
                {
                    mSigleItemList[i].SetMessage(singleIndex, singleList[i].DateID);
                }
            }
            else
            {
                // On a new day the counter moves forward or resets, and today is stamped.
                NextSign();
            }
        }

        // This is cleared after the branch above, so only the first call ever takes the
        // first-visit path.
        if (Singleton<GameDataManager>.Instance.singleBase.IsFirstSingle)
        {
            Singleton<GameDataManager>.Instance.singleBase.IsFirstSingle = false;
            Singleton<GameDataManager>.Instance.SaveGameData();
        }

    }

    public void NextSign()
    {
        Debug.Log("不是当天");

        // Starting a new day makes the reward claimable again.
        Singleton<GameDataManager>.Instance.singleBase.IsFirstGet = false;

        // When the TwoDaySameDays check on the last sign-in passes, the counter goes up and wraps
        // after 6, so days run 0–6. Otherwise it drops back to 0. For example, a count of 6 goes
        // to 7 and then to 0.
        if (UnitySingleton<TimeDifferenceManager>.Instance.TwoDaySameDays(Singleton<GameDataManager>.Instance.singleBase.lastSingleInTime))
        {
            Singleton<GameDataManager>.Instance.singleBase.SingleInCount += 1;
            if (Singleton<GameDataManager>.Instance.singleBase.SingleInCount > 6)
            {
                Singleton<GameDataManager>.Instance.singleBase.SingleInCount = 0;
            }
        }
        else Singleton<GameDataManager>.Instance.singleBase.SingleInCount = 0;

        // Indexing by the counter needs at least 7 config rows.
        mConfig = singleList[Singleton<GameDataManager>.Instance.singleBase.SingleInCount];
        Singleton<GameDataManager>.Instance.SaveGameData();
        singleIndex = Singleton<GameDataManager>.Instance.singleBase.SingleInCount;
        for (int i = 0; i < mSigleItemList.Count; i++)
        {
            mSigleItemList[i].SetMessage(singleIndex, singleList[i].DateID);
        }
        Singleton<GameDataManager>.Instance.singleBase.lastSingleInTime = System.DateTime.Now;
        Singleton<GameDataManager>.Instance.SaveGameData();
    }

    /// <summary>
    /// 领取
    /// </summary>
    public void MySingNoDay()
    {
        AddGoid();
    }
    /// <summary>
    /// 添加金币
    /// </summary>
    public void AddGoid()
    {
        Singleton<GameManager>.Instance.GoidAdd(mConfig.Num);
        Singleton<GameManager>.Instance.UpdateDate();
    }
    public void CloseBtnOnclick()
    {
        UnitySingleton<UIManager>.Instance.CloseUI(Layer);
    }
    public void GetBtnOnClick()
    {

        // IsFirstGet works as an "already claimed today" guard, so repeated taps claim only once.
        if (Singleton<GameDataManager>.Instance.singleBase.IsFirstGet)
        {
            return;
        }
        Singleton<GameDataManager>.Instance.singleBase.IsFirstGet = true;
        // The item at the current day's index handles the claim itself.
        mSigleItemList[Singleton<GameDataManager>.Instance.singleBase.SingleInCount].SingleOnClick();
    }
}

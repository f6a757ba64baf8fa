/*
 * Drives the level-select screen and the fortune cat on it. Enter builds the month view from the
 * player's saved month and links each DayItem and MonthItem child into LevelManager. It also
 * starts the cat countdown, and MainUpdate then reruns timerUpDate about once a second until
 * offLineBase.IsOperation marks the cat ready. Collecting goes from FortuneCatBtn to
 * HaploidBtnOnClick or MultiplicityOnClick, each of which calls OfflineToGet to compute the yield,
 * restart the timer and save. currentMonth is the browsed month shared by the month buttons and
 * LevelImageShow, and dayItem is reopened automatically after returning from a level.
 */
using System.Collections.Generic;
using UnityEngine;
using Spine.Unity;
using UnityEngine.UI;
using DG.Tweening;
using System;
using Tool.Database;
using Spine;

public class Ui_Level : UIBase
{
    public GameObject monthPanrt;
    public Text monthText;
    public Text bgText;
    public Text CatText;
    public GameObject mTipGame;
    public Text mTopic;
    public Text mTimeLimit;
    public Text newMTimeLimit;
    public Text mDate;
    public Text mScheduleText;
    public Text mHolidayScheduleText;
    /// <summary>
    /// Month tabs found under Content, rebuilt on every levelEnter.
    /// </summary>
    List<MonthItem> listMonthItem = new List<MonthItem>();

    private List<LevelData> m_datas;
    /// <summary>
    /// Each Enter starts it at playerDate.mMonth, and the previous and next buttons keep it within
    /// 1 to that month.
    /// </summary>
    private int currentMonth;      //当前关卡月份
    /// <summary>
    /// Set only through SetDayItem and clicked again automatically when GameManager.IsReturnLevel
    /// is set; it stays null until a day has been chosen.
    /// </summary>
    DayItem dayItem;
    public Transform Content;
    public GameObject mTipPanrtTip;
    public GameObject mTipHoliday;
    public Image Shading;
    public Image decorate;
    public GameObject CatGameEff;
    public GameObject NextMonthGame;
    public SkeletonGraphic levelbtn;
    public SkeletonGraphic challengeBtn;

    public override void Init()
    {
        Layer = LayerMenue.LEVEL;

    }
    /// <summary>
    /// levelEnter runs first so the month, day list and images are set before the cat state and the
    /// level button are prepared.
    /// </summary>
    public override void Enter()
    {
        levelEnter();
        OffineEnter();
        // The skin name is the player's redCount as text, e.g. 3 gives skin "3"; Initialize(true)
        // rebuilds the skeleton so the new initial skin takes effect.
        levelbtn.initialSkinName = Singleton<GameDataManager>.Instance.playerDate.redCount + "";
        levelbtn.Initialize(true);

        // The timer registered under the levelbtn name plays the button's "run" animation once,
        // without looping, when it fires.
        UnitySingleton<TimerManager>.Instance.CreateTimer(TimeType.levelbtn.ToString(), 1, 1, delegate
         {
             levelbtn.AnimationState.SetAnimation(0, "run", false);
         });
        Debug.Log("执行======================");
    }
    /// <summary>
    /// Closes the extra-income and level-info popups.
    /// </summary>
    public override void HideClose()
    {
        mIncreaseRevenues.SetActive(false);
        mTipGame.SetActive(false);

    }
    /// <summary>
    /// level界面处理
    /// </summary>
    #region level界面处理
    void levelEnter()
    {
        m_datas = Singleton<LevelManager>.Instance.m_datas;

        //进来为第一关卡月份
        currentMonth = Singleton<GameDataManager>.Instance.playerDate.mMonth;

        // The next-month button is shown only when the player's month is above 1.
        if (currentMonth > 1)
        {
            NextMonthGame.SetActive(true);
        }
        else
        {
            NextMonthGame.SetActive(false);
        }

        monthText.text = currentMonth + "月";
        // LevelManager's day list is cleared and refilled from monthPanrt's children in sibling
        // order, so it always matches the cells currently under monthPanrt.
        Singleton<LevelManager>.Instance.mDayItemList.Clear();
        for (int i = 0; i < monthPanrt.transform.childCount; i++)
        {
            Singleton<LevelManager>.Instance.mDayItemList.Add(monthPanrt.transform.GetChild(i).GetComponent<DayItem>());
        }
        // The month tabs under Content are joined the same way, tab i standing for month i + 1.
        listMonthItem.Clear();
        for (int i = 0; i < Content.childCount; i++)
        {
            listMonthItem.Add(Content.GetChild(i).GetComponent<MonthItem>());
            listMonthItem[i].SetMessage(currentMonth, i + 1);
        }
        // UpdateEvery refreshes the day cells for the browsed month, then LevelImageShow swaps the
        // backdrop and decoration for it.
        Singleton<LevelManager>.Instance.UpdateEvery(currentMonth);
        LevelImageShow();
        //bg上挂牌
        bgText.text = currentMonth + "";
        mTipGame.SetActive(false);

        // Half a second later, if GameManager flags a return from a level and no special-level
        // popup is pending, the last chosen day is reopened and the flag cleared; while
        // IsSpeciallevel is set, YesBtnOnClick does this after the popup closes.
        UnitySingleton<TimerManager>.Instance.CreateUnityTimer(0.5f, delegate
         {
             if (Singleton<GameManager>.Instance.IsReturnLevel && !Singleton<GameDataManager>.Instance.playerDate.IsSpeciallevel)
             {
                 if (dayItem != null)
                 {
                     dayItem.OnClick();
                 }
                 Singleton<GameManager>.Instance.IsReturnLevel = false;
             }
         });
    }

    //点击关卡,设置关卡列表物品
    public void SetDayItem(DayItem _dayItem)
    {
        dayItem = _dayItem;
    }
    /// <summary>
    /// Fills the level-info popup for playerDate.mLevel; GetLevelDate loads GameManager.mLevelDate,
    /// which every field below reads, so that call has to come first.
    /// </summary>
    public void TipGameShow()
    {
        mTipGame.transform.Find("panrt").transform.localScale = Vector3.one;
        mTipGame.SetActive(true);
        Singleton<GameManager>.Instance.GetLevelDate(Singleton<GameDataManager>.Instance.playerDate.mLevel);

        // A non-empty HonorIcon selects the holiday panel, otherwise the normal tip panel; either
        // way the localized Text of the level goes into the visible one.
        if (Singleton<GameManager>.Instance.mLevelDate.HonorIcon != "")
        {
            mTipPanrtTip.SetActive(false);
            mTipHoliday.SetActive(true);
            mHolidayScheduleText.text = MyOwn.Localization.Get(Singleton<GameManager>.Instance.mLevelDate.Text, true);
        }
        else
        {
            mTipPanrtTip.SetActive(true);
            mTipHoliday.SetActive(false);
            mScheduleText.text = MyOwn.Localization.Get(Singleton<GameManager>.Instance.mLevelDate.Text, true);
        }
        UnitySingleton<UIManager>.Instance.DoPopUpAnimationWithValue(mTipGame);
        // Month and day are joined with the month and day characters, e.g. Month 3 and Date 8 give
        // "3月8日".
        mDate.text = Singleton<GameManager>.Instance.mLevelDate.Month + "月" + Singleton<GameManager>.Instance.mLevelDate.Date + "日";

        mTopic.text = Singleton<GameManager>.Instance.mLevelDate.TpNum + "";
        mTimeLimit.text = Singleton<GameManager>.Instance.mLevelDate.Time + "";
        // The same Time value is written to both time-limit labels.
        newMTimeLimit.text = Singleton<GameManager>.Instance.mLevelDate.Time + "";
    }


    /// <summary>
    /// Asks each month tab to refresh its own state.
    /// </summary>
    public void ClickUpDate()
    {

        for (int i = 0; i < listMonthItem.Count; i++)
        {
            listMonthItem[i].UpdateState();
        }
    }
    #endregion

    #region 招财猫界面处理
    public Text TodayTheWelfareBtnText;

    //读取招财猫数据
    private OffLineData GetOffLineDate(int count)
    {
        List<OffLineData> datas = Singleton<Tool.Database.ConfigDataManager>.Instance.GetDatabase<OffLineDatabase>().FindAll();
        for (int i = 0; i < datas.Count; i++)
        {
            if (count == datas[i].FortuneID)
            {
                return datas[i];
            }
        }
        return null;
    }
    /// <summary>
    /// Rebuilds the cat skeleton and runs one countdown update at once, so the cat button text and
    /// animation are right before MainUpdate's first tick.
    /// </summary>
    void OffineEnter()
    {
        catSkeletonGraphic.Initialize(true);
        timerUpDate();

        // Half a second later a pending IsSpeciallevel flag opens the extra-income popup; the flag
        // is cleared and saved straight away so the popup does not show again on the next Enter.
        UnitySingleton<TimerManager>.Instance.CreateUnityTimer(0.5f, delegate
        {
            if (Singleton<GameDataManager>.Instance.playerDate.IsSpeciallevel)
            {
                mIncreaseRevenues.SetActive(true);
                UnitySingleton<UIManager>.Instance.DoPopUpAnimationWithValue(mIncreaseRevenues);
                Singleton<GameDataManager>.Instance.playerDate.IsSpeciallevel = false;
                Singleton<GameDataManager>.Instance.SaveGameData();
            }
        });

        // On the first Enter of a new day relative to offlineTime, a Days achievement is counted,
        // now is stamped, mGetNum goes back to 6 and ChallengeLevel to 1, and the data is saved;
        // within the same day nothing changes.
        if (!UnitySingleton<TimeDifferenceManager>.Instance.WhetherTheSameDays(Singleton<GameDataManager>.Instance.playerDate.offlineTime))
        {
            Singleton<GameManager>.Instance.AchievementAdd(AchievementTpye.Days, 1);
            Singleton<GameDataManager>.Instance.playerDate.offlineTime = DateTime.Now;
            Singleton<GameDataManager>.Instance.playerDate.mGetNum = 6;
            Singleton<GameDataManager>.Instance.playerDate.ChallengeLevel = 1;
            Singleton<GameDataManager>.Instance.SaveGameData();
        }
    }

    /// <summary>
    /// The animation suffix is the fortune level capped at 4, so levels 4 and 5 share animations;
    /// e.g. fortune 5 with time left loops "waiting_4", and once allTime - formerlyTime reaches 0
    /// or below it loops "open_4". Reads the values timerUpDate sets, so it runs after them.
    /// </summary>
    void CatAnimtion()
    {
        int fortune = Singleton<GameDataManager>.Instance.offLineBase.Fortune;
        if (fortune >= 4)
        {
            fortune = 4;
        }
        if ((allTime - formerlyTime) <= 0)
        {
            catSkeletonGraphic.AnimationState.SetAnimation(0, "open_" + fortune, true);
        }
        else
        {
            catSkeletonGraphic.AnimationState.SetAnimation(0, "waiting_" + fortune, true);
        }
    }

    //当前倒计时时间
    int allTime;
    //过去时间
    int formerlyTime;
    /// <summary>
    /// Remaining time is allTime - formerlyTime. E.g. CollectionTime 600 with 650 s elapsed gives
    /// -50, so IsOperation is set and saved and the button shows the row's Yield; with 200 s
    /// elapsed it shows GetTime(400) instead.
    /// </summary>
    void timerUpDate()
    {
        allTime = GetOffLineDate(Singleton<GameDataManager>.Instance.offLineBase.Fortune).CollectionTime;
        formerlyTime = ((int)UnitySingleton<TimeDifferenceManager>.Instance.GetTimeSpan(Singleton<GameDataManager>.Instance.offLineBase.offLinteTime).TotalSeconds);
        if (allTime - formerlyTime <= 0)
        {
            Singleton<GameDataManager>.Instance.offLineBase.IsOperation = true;
            Singleton<GameDataManager>.Instance.SaveOffLineBase();

            int num = GetOffLineDate(Singleton<GameDataManager>.Instance.offLineBase.Fortune).Yield;
            TodayTheWelfareBtnText.text = num + "";
        }
        else
        {
            TodayTheWelfareBtnText.text = UnitySingleton<TimeDifferenceManager>.Instance.GetTime(allTime - formerlyTime);
        }
        CatAnimtion();
    }

    /// <summary>
    /// Frame time accumulated by MainUpdate toward the next one-second tick.
    /// </summary>
    float addTime;

    //数值更新
    void OfflineToGet(ref int goidTip, int multiple = 1)
    {
        int num = GetOffLineDate(Singleton<GameDataManager>.Instance.offLineBase.Fortune).Yield;

        goidTip = multiple * num;

        allTime = GetOffLineDate(Singleton<GameDataManager>.Instance.offLineBase.Fortune).CollectionTime;

        allTime = GetOffLineDate(Singleton<GameDataManager>.Instance.offLineBase.Fortune).CollectionTime;
        Singleton<GameDataManager>.Instance.offLineBase.IsOperation = false;
        Singleton<GameDataManager>.Instance.offLineBase.offLinteTime = DateTime.Now;
        Singleton<GameDataManager>.Instance.SaveOffLineBase();
        Singleton<GameDataManager>.Instance.SaveGameData();
    }

    /// <summary>
    /// 招财猫界面
    /// <summary>
    public override void MainUpdate()
    {
        if (!Singleton<GameDataManager>.Instance.offLineBase.IsOperation)
        {
            addTime += Time.deltaTime;
            if (addTime >= 1)
            {
                timerUpDate();

                addTime = 0;
            }
        }
    }

    /// <summary>
    /// Finds a direct child of panrt by name through Transform.Find.
    /// </summary>
    GameObject GetFindGame(GameObject panrt, string name)
    {
        return panrt.transform.Find(name).gameObject;
    }
    void LevelImageShow()
    {
        // Shading always comes from the BackGround of the first level of the browsed month.
        LevelData tempData = Singleton<LevelManager>.Instance.firstMonthLevelDate(currentMonth);
        Shading.sprite = UnitySingleton<ResourceManager>.Instance.GetSpriteResource(tempData.BackGround, ResouceType.Decorate);

        // The player's own month uses the current level ID from LevelManager and falls back to
        // "Standard" when there is no holiday entry before it; other months before it show the
        // previous month's title, or "Standard" for month 1.
        if (currentMonth == 1)
        {
            if (currentMonth == Singleton<GameDataManager>.Instance.playerDate.mMonth)
            {
                tempData = Singleton<LevelManager>.Instance.MyMonthJiRiLevelDate(currentMonth, Singleton<LevelManager>.Instance.currentLevelDate().ID);

                if (tempData != null)
                {
                    decorate.sprite = UnitySingleton<ResourceManager>.Instance.GetSpriteResource(tempData.HonorName, ResouceType.Decorate);
                }
                else
                {
                    decorate.sprite = UnitySingleton<ResourceManager>.Instance.GetSpriteResource("Standard", ResouceType.Decorate);
                }
            }
            else
            {
                decorate.sprite = UnitySingleton<ResourceManager>.Instance.GetSpriteResource("Standard", ResouceType.Decorate);
            }
        }
        else
        {
            if (currentMonth == Singleton<GameDataManager>.Instance.playerDate.mMonth)
            {
                tempData = Singleton<LevelManager>.Instance.MyMonthJiRiLevelDate(currentMonth, Singleton<LevelManager>.Instance.currentLevelDate().ID);
                decorate.sprite = UnitySingleton<ResourceManager>.Instance.GetSpriteResource(tempData != null ? tempData.HonorName : "Standard", ResouceType.Decorate);
            }
            else
            {
                tempData = Singleton<LevelManager>.Instance.HonorNameLevelDate(currentMonth);
                decorate.sprite = UnitySingleton<ResourceManager>.Instance.GetSpriteResource(tempData.HonorName, ResouceType.Decorate);

            }
        }
    }

    /// <summary>
    /// Steps back one month, stopping at 1, and redraws the label, day cells, images and sign for
    /// it; the month tabs and the next-month button are left as they are.
    /// </summary>
    public void ReviewLastMonthBtnOnClick()
    {
        Singleton<GameManager>.Instance.BttonOnclick();
        if (currentMonth - 1 < 1)
        {
            return;
        }
        currentMonth -= 1;

        monthText.text = currentMonth + "月";
        Singleton<LevelManager>.Instance.UpdateEvery(currentMonth);
        LevelImageShow();
        bgText.text = currentMonth + "";
    }
    public void AddPhysicalPowerBtnOnClick()
    {
        Singleton<GameManager>.Instance.BttonOnclick();
        UnitySingleton<UIManager>.Instance.OpenUI<Ui_Vit>();
    }
    /// <summary>
    /// Steps forward but never past playerDate.mMonth; e.g. browsing month 2 with the player in
    /// month 3 moves to 3, and a further tap returns after BttonOnclick.
    /// </summary>
    public void NextMonthBtnOnClick()
    {
        Singleton<GameManager>.Instance.BttonOnclick();
        if (currentMonth + 1 > Singleton<GameDataManager>.Instance.playerDate.mMonth)
        {
            return;
        }
        currentMonth += 1;
        monthText.text = currentMonth + "月";
        Singleton<LevelManager>.Instance.UpdateEvery(currentMonth);

        LevelImageShow();
        bgText.text = currentMonth + "";
    }
    public void SetBtnOnClick()
    {
        Singleton<GameManager>.Instance.BttonOnclick();
        UnitySingleton<UIManager>.Instance.OpenUI<Ui_Set>();
    }

    public void WishingWellBtnOnClick()
    {
        Singleton<GameManager>.Instance.BttonOnclick();
        UnitySingleton<UIManager>.Instance.ShowUI<Ui_Lottery>();

    }
    public void TodayTheWelfareBtnOnClick()
    {
        Singleton<GameManager>.Instance.BttonOnclick();
        UnitySingleton<UIManager>.Instance.OpenUI<Ui_Task>();
    }
    public void YearbookBtnOnClick()
    {
        UnitySingleton<UIManager>.Instance.OpenUI<Ui_Achievement>();
    }

    #region 看广告招财猫处理
    /// <summary>
    /// Multiplier drawn in FortuneCatBtn and paid out by MultiplicityOnClick.
    /// </summary>
    int RandomMultiple = 1;
    public GameObject mReturnsToReceive;
    public Text ReturnsToReceiveNumText;
    public GameObject mGetTheSuccess;
    public Text GetTheSuccessText;
    public Text TipMultipleText;
    #endregion

    #region 增加收益界面
    public GameObject mIncreaseRevenues;
    #endregion
    public SkeletonGraphic catSkeletonGraphic;
    /// <summary>
    /// Acts only once the cat is ready. The int overload of Random.Range excludes its upper bound,
    /// so the multiplier is 2 to 6; the popup shows the remaining mGetNum, which OffineEnter resets
    /// to 6 each day and MultiplicityOnClick lowers by one.
    /// </summary>
    public void FortuneCatBtn()
    {
        Singleton<GameManager>.Instance.BttonOnclick();
        if (!Singleton<GameDataManager>.Instance.offLineBase.IsOperation)
        {
            return;
        }
        RandomMultiple = UnityEngine.Random.Range(2, 7);
        ReturnsToReceiveNumText.text = Singleton<GameDataManager>.Instance.playerDate.mGetNum + "";
        mReturnsToReceive.SetActive(true);
        UnitySingleton<UIManager>.Instance.DoPopUpAnimationWithValue(mReturnsToReceive);
    }

    #endregion

    #region 开始游戏处理

    //开始游戏
    public void StartBtnOnclick()
    {
        // A Vit of 0 or below shows a tip and keeps the player here; otherwise the level screen is
        // hidden and the game screen shown.
        Singleton<GameManager>.Instance.BttonOnclick();
        if (Singleton<GameDataManager>.Instance.playerDate.Vit <= 0)
        {
            Singleton<GameManager>.Instance.Tip(transform, "体力不足");
            return;
        }
        UnitySingleton<UIManager>.Instance.HideUI<Ui_Level>();
        UnitySingleton<UIManager>.Instance.ShowUI<Ui_Game>();
    }
    #endregion
    #region 关闭游戏列表按钮
    //关闭游戏列表按钮
    public void CloseBtnOnClick()
    {
        Singleton<GameManager>.Instance.BttonOnclick();
        // The whole tip object is deactivated only in CleanGameUi's callback, after its panrt
        // child has been handled.
        UnitySingleton<UIManager>.Instance.CleanGameUi(mTipGame.transform.Find("panrt").gameObject, delegate
        {
            mTipGame.SetActive(false);
        });
    }
    #endregion

    #region 返还按钮
    //返还按钮
    //原来的数值
    private int mGoidTip;
    //返回不翻倍按钮
    public void HaploidBtnOnClick()
    {
        Singleton<GameManager>.Instance.BttonOnclick();
        UnitySingleton<UIManager>.Instance.CleanGameUi(GetFindGame(mReturnsToReceive, "panrt"), delegate
         {
             mReturnsToReceive.SetActive(false);
             OfflineToGet(ref mGoidTip, 1);
             mGetTheSuccess.transform.Find("panrt").localScale = Vector3.one;
             mGetTheSuccess.SetActive(true);
             UnitySingleton<UIManager>.Instance.DoPopUpAnimationWithValue(mGetTheSuccess);
             GetTheSuccessText.text = mGoidTip + "";
             TipMultipleText.text = "金币领取成功";

             Singleton<GameManager>.Instance.GoidAdd(mGoidTip);
             Singleton<GameManager>.Instance.UpdateDate();
             Singleton<GameManager>.Instance.AchievementAdd(AchievementTpye.Cat, 1);
             Singleton<GameManager>.Instance.TaskPlanAdd(TaskType.Cat, 1);
             GetFindGame(mReturnsToReceive, "panrt").transform.localScale = UnityEngine.Vector3.one;
         });
    }

    //广告倍率
    public void MultiplicityOnClick()
    {
        Singleton<GameManager>.Instance.BttonOnclick();
        if (Singleton<GameDataManager>.Instance.playerDate.mGetNum <= 0)
        {
            return;
        }
        UnitySingleton<UIManager>.Instance.CleanGameUi(GetFindGame(mReturnsToReceive, "panrt"), delegate
         {
             OfflineToGet(ref mGoidTip, 1);
             Singleton<GameDataManager>.Instance.playerDate.mGetNum--;
             mReturnsToReceive.SetActive(false);
             mGetTheSuccess.transform.Find("panrt").localScale = Vector3.one;
             mGetTheSuccess.SetActive(true);
             UnitySingleton<UIManager>.Instance.DoPopUpAnimationWithValue(mGetTheSuccess);
             GetTheSuccessText.text = mGoidTip + "";
             TipMultipleText.text = RandomMultiple + "倍" + "金币领取成功";

             int targetNum = RandomMultiple * mGoidTip;
             // The text starts at the base amount and DOTween counts mGoidTip up to targetNum over
             // one second; GoidAdd below gets targetNum directly, not the tweened field.
             DOTween.To(() => mGoidTip, x => mGoidTip = x, targetNum, 1f).OnUpdate(delegate{ GetTheSuccessText.text = mGoidTip + ""; }); 

             Singleton<GameManager>.Instance.GoidAdd(targetNum);
             Singleton<GameManager>.Instance.UpdateDate();
             Singleton<GameManager>.Instance.AchievementAdd(AchievementTpye.Cat, 1);
             Singleton<GameManager>.Instance.TaskPlanAdd(TaskType.Cat, 1);
             GetFindGame(mReturnsToReceive, "panrt").transform.localScale = UnityEngine.Vector3.one;
         });
    }

    //确定按钮
    public void GetSuccessBtnOnClick()
    {
        Singleton<GameManager>.Instance.BttonOnclick();

        UnitySingleton<UIManager>.Instance.CleanGameUi(mGetTheSuccess.transform.Find("panrt").gameObject, delegate
         {
             mGetTheSuccess.SetActive(false);
         });

    }
    #endregion

    #region 增加收益界面确定按钮
    /// <summary>
    /// After the popup closes, Fortune goes up by one and wraps to 1 past 5, e.g. 5 becomes 1, and
    /// the cat cycle restarts as not ready. CatGameEff shows for one second. A pending return to a
    /// level reopens dayItem here, since levelEnter's delayed reopen is skipped while
    /// IsSpeciallevel is set.
    /// </summary>
    public void YesBtnOnClick()
    {
        Singleton<GameManager>.Instance.BttonOnclick();

        UnitySingleton<UIManager>.Instance.CleanGameUi(mIncreaseRevenues.transform.Find("panrt").gameObject, delegate
        {
            Singleton<GameDataManager>.Instance.offLineBase.Fortune++;
            CatGameEff.SetActive(true);

            UnitySingleton<TimerManager>.Instance.CreateUnityTimer(1f, delegate
            {
                CatGameEff.SetActive(false);
            });

            if (Singleton<GameDataManager>.Instance.offLineBase.Fortune > 5)
            {
                Singleton<GameDataManager>.Instance.offLineBase.Fortune = 1;
            }
            Singleton<GameDataManager>.Instance.offLineBase.IsOperation = false;
            Singleton<GameDataManager>.Instance.SaveOffLineBase();

            mIncreaseRevenues.SetActive(false);

            if (Singleton<GameManager>.Instance.IsReturnLevel)
            {
                if (dayItem != null)
                {
                    dayItem.OnClick();
                }
                Singleton<GameManager>.Instance.IsReturnLevel = false;
            }

        });
    }
    #endregion

    #region 返还按钮关闭按钮
    /// <summary>
    /// Closes the return popup without collecting, so the cat stays ready and can be tapped again.
    /// </summary>
    public void ReturnToReceiveCloseBtn()
    {
        UnitySingleton<UIManager>.Instance.CleanGameUi(GetFindGame(mReturnsToReceive, "panrt"), delegate
         {
             mReturnsToReceive.SetActive(false);
             GetFindGame(mReturnsToReceive, "panrt").transform.localScale = UnityEngine.Vector3.one;
         });
    }
    #endregion

    #region 挑战界面
    public void ChallengeBtnOnClick()
    {
        UnitySingleton<UIManager>.Instance.ShowUI<Ui_Challenge>();
    }
    #endregion

    public void RankBtnOnClick()
    {
        UnitySingleton<UIManager>.Instance.OpenUI<Ui_Rank>();
    }
}

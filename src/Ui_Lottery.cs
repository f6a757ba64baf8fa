/*
 * Runs the wishing-well draw panel. Enter loads the draw table into parallel weight and reward
 * lists, and the free or 100-gold button picks a row by weight and plays its Spine animation. When
 * that animation completes, LotteryBegan fills the reward popup and adds 20 to lotteryNum, capped
 * at 100. SureBtnOnClick pays the prize; configData and multiple carry it from the draw to that
 * button. At 100 progress the box button resets progress to 0 and opens the box popup.
 */
using System.Collections.Generic;
using UnityEngine;
using Spine.Unity;
using UnityEngine.UI;
using Tool.Database;

public class Ui_Lottery : UIBase
{
    public Image slider;
    public GameObject tipGame;
    public GameObject panrtGame;
    public Text tipText;
    public GameObject goidGame;
    public GameObject vitGame;
    public Text allGoidText;
    public override void Init()
    {
        Layer = LayerMenue.TASK;
    }

    /// <summary>
    /// Last drawn row; an empty instance until the first draw.
    /// </summary>
    DrawConfigData configData = new DrawConfigData();
    List<int> weight = new List<int>();
    List<int> GoidNum = new List<int>();
    private bool IsBOX;
    List<DrawConfigData> m_datas;
    private int allGoidNum;
    public Button boxBtn;
    public SkeletonGraphic boxSkeletonGraphic;

    public GameObject boxtipGame;
    public GameObject boxtip;
    public SkeletonGraphic boxTipSkeletonGraphic;
    /// <summary>
    /// Sum of every Probability in the table, the upper bound of the weighted roll.
    /// </summary>
    int maxNumProbability;
    int multiple;

    public override void Enter()
    {
        UnitySingleton<UIManager>.Instance.DoPopUpAnimationWithValue(UIPanrt);
        m_datas = Singleton<Tool.Database.ConfigDataManager>.Instance.GetDatabase<DrawConfigDatabase>().FindAll();

        // The panel is only shown and hidden, so each Enter starts the lists afresh.
        maxNumProbability = 0;
        weight.Clear();
        GoidNum.Clear();
        for (int i = 0; i < m_datas.Count; i++)
        {
            maxNumProbability += m_datas[i].Probability;
            weight.Add(m_datas[i].Probability);
            GoidNum.Add(m_datas[i].AwardNumber);
        }
        LotteryEnter();
        IsBOX = false;
        // The box button is enabled only when the progress is full at 100.
        boxBtn.enabled = Singleton<GameDataManager>.Instance.playerDate.lotteryNum >= 100;
        boxSkeletonGraphic.Initialize(true);
        boxSkeletonGraphic.AnimationState.SetAnimation(0, "wating", true);
        // The level screen is hidden while this panel is open; CloseBtnOnClick shows it again.
        UnitySingleton<UIManager>.Instance.HideUI<Ui_Level>();
    }

    /// <summary>
    /// The progress bar is 6 units wide per point at height 33, e.g. 40 gives 240 and 100 gives
    /// 600.
    /// </summary>
    void LotteryEnter()
    {
        tipText.text = Singleton<GameDataManager>.Instance.playerDate.lotteryNum + "/" + 100;
        slider.rectTransform.sizeDelta = new Vector2(6 * Singleton<GameDataManager>.Instance.playerDate.lotteryNum, 33);
    }

    /// <summary>
    /// Rolls 1 to _total inclusive and walks the running sum of weights; e.g. weights 50, 30, 20
    /// with roll 65 pass 50 then reach 80, so the second row is returned. Indices map to m_datas,
    /// so the lists must follow its order. An empty list or a zero total returns null.
    /// </summary>
    DrawConfigData GetRandPersonalityType(List<int> array, int _total)
    {
        int index = Random.Range(1, _total + 1);
        int runningSum = 0;
        for (int i = 0; i < array.Count; i++)
        {
            runningSum += array[i];
            if (index <= runningSum)
            {
                return m_datas[i];
            }
        }
        return null;
    }

    void LotteryBegan()
    {
        Singleton<GameManager>.Instance.BttonOnclick();
        panrtGame.transform.localScale = UnityEngine.Vector3.one;
        // Each draw adds 20, so five draws fill the bar.
        Singleton<GameDataManager>.Instance.playerDate.lotteryNum += 20;

        if (Singleton<GameDataManager>.Instance.playerDate.lotteryNum >= 100)
        {
            Singleton<GameDataManager>.Instance.playerDate.lotteryNum = 100;
        }

        tipGame.SetActive(true);
        UnitySingleton<UIManager>.Instance.DoPopUpAnimationWithValue(tipGame.transform.Find("panrt").gameObject);

        // The prize amount is the row's AwardNumber; AwardType 0 shows it as gold, any other type
        // as Vit.
        multiple = configData.AwardNumber;

        allGoidNum = multiple;

        if (configData.AwardType == 0)
        {
            goidGame.SetActive(true);
            vitGame.SetActive(false);
            allGoidText.text = "金币" + "*" + allGoidNum;
        }
        else
        {
            goidGame.SetActive(false);
            vitGame.SetActive(true);
            allGoidText.text = "体力" + "*" + allGoidNum;
        }
        IsBOX = false;
        LotteryEnter();
    }
    /// <summary>
    /// //关闭按钮
    /// </summary>
    public void CloseBtnOnClick()
    {
        Singleton<GameManager>.Instance.BttonOnclick();
        UnitySingleton<UIManager>.Instance.CleanGameUi(UIPanrt, delegate
        {
            UnitySingleton<UIManager>.Instance.HideUI<Ui_Lottery>();
            UnitySingleton<UIManager>.Instance.ShowUI<Ui_Level>();
        });
    }

    public void freeOfChargeBtnOnClick()
    {
        configData = GetRandPersonalityType(weight, maxNumProbability);

        Debug.Log(configData + "==========configData.SpineType");

        boxSkeletonGraphic.AnimationState.SetAnimation(0, configData.SpineType, false).Complete += delegate
        {
            LotteryBegan();
        };
    }
    /// <summary>
    /// Gold is checked first and 100 is taken and saved before the draw starts.
    /// </summary>
    public void GoidChargeBtnOnClick()
    {
        if (Singleton<GameDataManager>.Instance.playerDate.Gold < 100)
        {
            Singleton<GameManager>.Instance.Tip(transform, "金币不足");
            return;
        }
        Singleton<GameManager>.Instance.BttonOnclick();
        Singleton<GameDataManager>.Instance.playerDate.Gold -= 100;
        Singleton<GameManager>.Instance.UpdateDate();
        Singleton<GameDataManager>.Instance.SaveGameData();

        configData = GetRandPersonalityType(weight, maxNumProbability);

        boxSkeletonGraphic.AnimationState.SetAnimation(0, configData.SpineType, false).Complete += delegate
        {

            LotteryBegan();
        };
    }
    /// <summary>
    /// Needs full progress. Sets multiple to 6 and resets progress to 0; after the "open" animation
    /// completes, a one-second timer swaps the animation for the boxtip popup.
    /// </summary>
    public void BoxbtnOnClick()
    {
        if (Singleton<GameDataManager>.Instance.playerDate.lotteryNum < 100)
        {
            return;
        }

        multiple = 6;

        IsBOX = true;

        Singleton<GameDataManager>.Instance.playerDate.lotteryNum = 0;
        LotteryEnter();
        boxtipGame.SetActive(true);

        boxTipSkeletonGraphic.Initialize(true);
        boxTipSkeletonGraphic.AnimationState.SetAnimation(0, "open", false).Complete += delegate
        {
            UnitySingleton<TimerManager>.Instance.CreateUnityTimer(1, delegate
            {
                boxtip.SetActive(true);
                UnitySingleton<UIManager>.Instance.DoPopUpAnimationWithValue(boxtip.transform.Find("panrt").gameObject);
                boxtipGame.SetActive(false);
            });
        };

        Singleton<GameManager>.Instance.TaskPlanAdd(TaskType.Draw, 1);
        Singleton<GameManager>.Instance.AchievementAdd(AchievementTpye.Darw, 1);
    }
    /// <summary>
    /// 确定按钮
    /// </summary>
    public void SureBtnOnClick()
    {
        Singleton<GameManager>.Instance.BttonOnclick();

        if (configData.AwardType == 0)
        {

            Singleton<GameManager>.Instance.GoidAdd(multiple);
        }
        else
        {
            Singleton<GameDataManager>.Instance.playerDate.Vit += multiple;
        }

        Singleton<GameManager>.Instance.TaskPlanAdd(TaskType.Draw, 1);
        Singleton<GameManager>.Instance.AchievementAdd(AchievementTpye.Darw, 1);

        Singleton<GameManager>.Instance.UpdateDate();
        Singleton<GameDataManager>.Instance.SaveGameData();

        UnitySingleton<UIManager>.Instance.CleanGameUi(panrtGame, delegate
        {
            tipGame.SetActive(false);
        });

        boxBtn.enabled = Singleton<GameDataManager>.Instance.playerDate.lotteryNum >= 100;
        boxSkeletonGraphic.AnimationState.SetAnimation(0, "wating", true);
    }
    public void ClosetipBtnOnclick()
    {
        UnitySingleton<UIManager>.Instance.CleanGameUi(boxtip.transform.Find("panrt").gameObject, delegate
        {
            boxtip.SetActive(false);

            boxtip.transform.Find("panrt").transform.localScale = UnityEngine.Vector3.one;
        });
    }
}

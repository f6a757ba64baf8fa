/*
 * Runs the in-level arithmetic quiz screen: it builds a random equation with one hidden slot,
 * fills the answer buttons with choices, checks a picked value and steps through the level's
 * questions until an end screen opens. Enter and Restart call StartGame, which reads the level
 * config through GameManager, activates the equation slots and answer buttons, and registers them
 * in GameManager's shared lists. UpdateTheTitle then calls Calculate, which writes the hidden slot
 * index and its true value into GameManager and stages the choices in AnswerItemItemNum. IsWin
 * checks a value against the stored equation, while NextQuestion and GameFailed advance or
 * regenerate. Levels with a non-empty HonorIcon are timed instead: MainUpdate counts down while
 * IsStart is true, and reaching zero counts as clearing the level.
 */
using DG.Tweening;
using Spine;
using Spine.Unity;
using System.Collections.Generic;
using Tool.Database;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 游戏界面
/// 有关加减乘除都有在此脚本
/// </summary>
public class Ui_Game : UIBase
{
    /// <summary>
    /// Parent of the AnswerItem choice buttons used when AsType is 0; StartGame registers every
    /// child in GameManager.AnswerItemList.
    /// </summary>
    public GameObject mNumber;
    /// <summary>
    /// Parent of the AnswerItem1 buttons used for any other AsType; each child receives one entry
    /// of AnswerItemItemNum, so it must not have more than two children.
    /// </summary>
    public GameObject mNumber1;
    /// <summary>
    /// Parent of the CountItem equation slots; only the first OpNumMax * 2 + 1 children are
    /// activated and registered each game.
    /// </summary>
    public GameObject mCountPanrt;
    public Slider mSlider;
    public Text mlevelName;
    public Text mlevelNum;
    public Text mTipNumText;
    /// <summary>
    /// Progress row with one marker per question; hidden on special levels, where the slider is
    /// shown instead.
    /// </summary>
    public GameObject mTimuPanrt;
    public Image musicImage;
    public Image audioImage;
    public Image vibratorImage;
    public SkeletonGraphic NaoZhongSkeleton;  //闹钟骨骼动画
    public SkeletonGraphic redPackSkeleTon;  //红包骨骼动画
    [HideInInspector]
    public bool IsStart { get; set; }
    [HideInInspector]
    public bool IsSpine { get; set; }
    //当前关卡信息
    private LevelData levelDate;
    //当前是第几个题
    private int currentNum;
    //本关总共有多少题
    private int levelNum;
    //运算符数量
    private int OpNumMax;
    //最小值
    private int min;
    //最大值
    private int max;
    //游戏类型
    private int AsType;
    /// <summary>
    /// When 1, UpdateTheTitle refills the countdown for every new question instead of once per
    /// level.
    /// </summary>
    private int type;
    //答案数组
    private int[] RandomAddNum = new int[] {-3,-2,-1,1,2,3,4 };
    /// <summary>
    /// Choice values staged by Calculate and handed to the answer buttons by index in
    /// UpdateTheTitle, which then clears the list.
    /// </summary>
    private List<int> AnswerItemItemNum = new List<int>();
    /// <summary>
    /// Same list object as the one Calculate builds for the current question; IsWin writes the
    /// guess into it before evaluating.
    /// </summary>
    private List<int> formulaList = new List<int>();

    //等于符号的位置
    private const int equalSignNum = 1000;
    //客户端玩法  解答题目时使用
    private bool IsNum;
    //关卡倒计时
    private float levelTime;
    //是否是特殊关卡
    private bool IsSpecialLevel;
    /// <summary>
    /// Loaded from NumConfig on Enter.
    /// </summary>
    private float RemoveTime;
    /// <summary>
    /// Accumulates frame time so the warning pulse in MainUpdate fires only once every 0.8 seconds.
    /// </summary>
    private float AddTime;
    /// <summary>
    /// Makes the alarm clock animation start once per question; reset whenever the clock is
    /// reinitialised.
    /// </summary>
    private bool IsFirst = true;
    private int Isjudge;    //正确为1  错误为0

    /// <summary>
    /// 原始的颜色
    /// </summary>
    private Color mTextColor;
    /// <summary>
    /// Equation panel position captured in Init and restored by StartGame for the non-zero AsType
    /// layout.
    /// </summary>
    private Vector3 panrtV3;

    /// <summary>
    /// Seconds counted by spineEnter while IsSpine is set.
    /// </summary>
    private float spineNum;

    /// <summary>
    /// Captures the panel position and text colour that StartGame and later resets restore, so it
    /// has to run before any of them.
    /// </summary>
    public override void Init()
    {
        //设置层级
        Layer = LayerMenue.GAME;
        panrtV3 = mCountPanrt.transform.localPosition;
        mTextColor = mTipNumText.color;
    }
    /// <summary>
    /// 进入
    /// </summary>
    public override void Enter()
    {
        // Order matters here: stamina is deducted before StartGame, and SetEnter only refreshes
        // the icons afterwards.
        Singleton<GameManager>.Instance.gameType = GameType.Game;
        //扣除体力
        Singleton<GameManager>.Instance.RemoveVit();
        //开始游戏
        StartGame();
        //获取消耗多少时间
        RemoveTime = Resources.Load<NumConfig>("NumConfig/NumConfig").time;

        //设置动画
        SetEnter();

        NaoZhongSkeleton.Initialize(true); //初始化
        IsFirst = true;
        IsSpine = false;
        // Registers a named timer whose callback plays the red-pack "run" animation after 1.5
        // seconds; RedPackOnClick removes it by the same name.
        UnitySingleton<TimerManager>.Instance.CreateTimer( TimeType.redPack.ToString(),1,1.5f,() =>
        {
            redPackSkeleTon.AnimationState.SetAnimation(0, "run", false);
        });
    }
    

    /// <summary>
    /// Runs spineEnter every frame, but the countdown below only runs on special levels while
    /// IsStart is true.
    /// </summary>
    public override void MainUpdate()
    {
        spineEnter();
        if (IsStart)
        {
            if (!IsSpecialLevel)
            {
                return;
            }
            // levelTime starts one second above the configured time, so once it drops to 1 it is
            // forced to 0 and the timeout branch below fires in the same frame.
            levelTime -= Time.deltaTime;
            if (levelTime <= 1f)
            {
                levelTime = 0;
            }
            AddTime += Time.deltaTime;
          
            // Every 0.8 seconds, once four or fewer seconds remain, turns the counter red and
            // pulses it to 1.8x over 0.3 seconds, then snaps it back; the clock animation loops
            // from the first pulse.
            if (AddTime >= 0.8f)
            {
                if (levelTime <= 4)
                {
                    if (IsFirst)
                    {
                        NaoZhongSkeleton.AnimationState.SetAnimation(0, "animation", true);
                        IsFirst = false;
                    }


                    mTipNumText.color = Color.red;
                    mTipNumText.transform.DOScale(Vector3.one * 1.8f, 0.3f).OnComplete(() =>
                    {
                        mTipNumText.transform.localScale = Vector3.one;
                    });

                  
                }

                AddTime = 0;
            }
            // Truncated display; with Time = 10, levelTime starts at 11, the text reads 11 and the
            // slider sits at its maximum of 10.
            mTipNumText.text = (int)levelTime + "";
            mSlider.value = levelTime - 1f;
            if (levelTime <= 1f)
            {
                if (!IsSpecialLevel)
                {
                    return;
                }
                // The win work is deferred by 0.1 seconds, and IsStart is cleared right away so
                // later frames don't schedule it again; the lambda rechecks IsSpecialLevel when it
                // fires.
                UnitySingleton<TimerManager>.Instance.CreateUnityTimer(0.1f, () =>
                {
                    if (IsSpecialLevel)
                    {
                        Singleton<GameManager>.Instance.AchievementAdd(AchievementTpye.Level, 1);
                        Singleton<GameManager>.Instance.TaskPlanAdd(TaskType.Level, 1);
                        if (levelDate.HonorIcon == "ui_Cat")
                        {
                            // Clearing the level that carries the "ui_Cat" honour sets a
                            // persistent flag and saves before the end tip opens.
                            Singleton<GameDataManager>.Instance.playerDate.IsSpeciallevel = true;
                            Singleton<GameDataManager>.Instance.SaveGameData();                                 
                        }
                        levelWin(false);
                    }
                    else
                    {
                        UnitySingleton<UIManager>.Instance.OpenUI<Ui_End>();
                    }
                });
                IsStart = false;
            }
           
        }
    }


    //进入的动画
    public  void spineEnter()
    {
        if (IsSpine)
        {
            spineNum += Time.deltaTime;
            if (spineNum >= 3f)
            {
                // Uses GameManager.Index, the hidden slot chosen by PassCondition, to pick which
                // equation item plays.
                Singleton<GameManager>.Instance.countItemList[Singleton<GameManager>.Instance.Index].playSpine(); 
                spineNum = 0;
                IsSpine = false;
            }
        }
    }

    /// <summary>
    /// Restarts the three-second wait used by spineEnter.
    /// </summary>
    public  void  SetSpineNum()
    {
        spineNum = 0;
    }
    /// <summary>
    /// Syncs the music, sound and vibration button icons with the saved player settings; the toggle
    /// handlers call it after flipping a flag.
    /// </summary>
    public void SetEnter()
    {
       //背景音乐
        if (Singleton<GameDataManager>.Instance.playerDate.mIsGameBGMOpen)
        {
            musicImage.sprite = UnitySingleton<ResourceManager>.Instance.GetSpriteResource("ui_music_on",ResouceType.audioIcon);
        }
        else
        {
            musicImage.sprite = UnitySingleton<ResourceManager>.Instance.GetSpriteResource("ui_music_off", ResouceType.audioIcon);
        }
        //音效
        if (Singleton<GameDataManager>.Instance.playerDate.mIsGameSoundOpen)
        {
            audioImage.sprite = UnitySingleton<ResourceManager>.Instance.GetSpriteResource("ui_sound_on", ResouceType.audioIcon);
        }
        else
        {
            audioImage.sprite = UnitySingleton<ResourceManager>.Instance.GetSpriteResource("ui_sound_off", ResouceType.audioIcon);
        }
        //界面动画
        if (Singleton<GameDataManager>.Instance.playerDate.mIsGameVibrator)
        {
            vibratorImage.sprite = UnitySingleton<ResourceManager>.Instance.GetSpriteResource("ui_shake_on", ResouceType.audioIcon);
        }
        else
        {
            vibratorImage.sprite = UnitySingleton<ResourceManager>.Instance.GetSpriteResource("ui_shake_off", ResouceType.audioIcon);
        }
    }


    /// <summary>
    /// 开始游戏
    /// </summary>
    public void StartGame()
    {
        mTipNumText.color = mTextColor;
        //获取我的等级和数据
        Singleton<GameManager>.Instance.GetLevelDate(Singleton<GameDataManager>.Instance.playerDate.mLevel);
        //获取配置
        levelDate = Singleton<GameManager>.Instance.mLevelDate;
        ///是否是特殊关卡    
        IsSpecialLevel = levelDate.HonorIcon != "";
        if (IsSpecialLevel)
        {
            mTimuPanrt.SetActive(false);
            mSlider.gameObject.SetActive(true);
        }
        else
        {
            mSlider.gameObject.SetActive(false);
            mTimuPanrt.SetActive(true);
        }
        Debug.Log("IsSpecialLevel" + IsSpecialLevel);
        //第一个题
        currentNum = 1;
        //获取当前关卡需要解答的习题数量
        levelNum = levelDate.TpNum;
        //获取运算符数量
        OpNumMax = levelDate.OpNumMax;
        //获取最大最小数
        min = levelDate.min;
        max = levelDate.max;
        //获取游戏模式
        AsType = levelDate.AsType;
        type = levelDate.Type;
        //在按钮上显示
        mlevelNum.text = currentNum + "/" + levelNum;
        if (IsSpecialLevel)
        {
            mlevelNum.text = "" + currentNum;
        }
        mlevelName.text = levelDate.Month + "-" + levelDate.Date;
        IsStart = true;
        // The shared lists are cleared before refilling, so calling StartGame again doesn't keep
        // items from the previous run.
        Singleton<GameManager>.Instance.countItemList.Clear();
        Singleton<GameManager>.Instance.AnswerItemList.Clear();
        Singleton<GameManager>.Instance.AnswerItemList1.Clear();
        // Two-operand equations get larger cells (208) than three-operand ones (190), with the
        // same negative spacing so the cells overlap.
        if(OpNumMax == 2)
        {
            mCountPanrt.GetComponent<GridLayoutGroup>().spacing = new Vector2(-45, 0);
            mCountPanrt.GetComponent<GridLayoutGroup>().cellSize = new Vector2(208, 208);
        }
        else
        {
            mCountPanrt.GetComponent<GridLayoutGroup>().spacing = new Vector2(-45, 0);
            mCountPanrt.GetComponent<GridLayoutGroup>().cellSize = new Vector2(190, 190);
        }
        for (int i = 0;i < mCountPanrt.transform.childCount; i ++)
        {
            ///放到待回答中
            if (OpNumMax * 2 + 1 > i)
            {
                Singleton<GameManager>.Instance.countItemList.Add(mCountPanrt.transform.GetChild(i).GetComponent<CountItem>());
                mCountPanrt.transform.GetChild(i).gameObject.SetActive(true);
            }
            else
            {
                mCountPanrt.transform.GetChild(i).gameObject.SetActive(false);
            }
        }
        if (AsType == 0)
        {
            mNumber.SetActive(true);
            mNumber1.SetActive(false);
            for (int i = 0; i < mNumber.transform.childCount; i++)
            {
                ///放到待回答中
                Singleton<GameManager>.Instance.AnswerItemList.Add(mNumber.transform.GetChild(i).GetComponent<AnswerItem>());
                mNumber.transform.GetChild(i).gameObject.SetActive(true);

            }
        }
        else
        {
            // The panel returns to the position captured in Init.
            mCountPanrt.transform.localPosition = panrtV3;
            mNumber.SetActive(false);
            mNumber1.SetActive(true);
            for (int i = 0; i < mNumber1.transform.childCount; i++)
            {
                ///放到待回答中
                Singleton<GameManager>.Instance.AnswerItemList1.Add(mNumber1.transform.GetChild(i).GetComponent<AnswerItem1>());
                mNumber1.transform.GetChild(i).gameObject.SetActive(true);

            }
        }

        //关卡时间
        levelTime = levelDate.Time + 1f;
        mSlider.maxValue = levelTime - 1f;
        mSlider.value = levelTime - 1f;
        ///开始回答

        UpdateTheTitle();

    }
    /// <summary>
    /// 更新题目
    /// </summary>
    /// <param name="IsFailed">是否是答题失败</param>
    public void UpdateTheTitle(bool IsFailed = false)
    {
        // With type 1 every question gets the full configured time again; otherwise the countdown
        // carries on across questions.
        if (type == 1)
        {
            //关卡时间
            levelTime = levelDate.Time + 1f;
            mSlider.maxValue = levelTime - 1f;
            mSlider.value = levelTime - 1f;
        }
        IsStart = true;
        ///计算
        Calculate();
        if (!IsFailed)
        {
            mTimuPanrtShow();
        }
        //设置答案
        if (AsType == 0)
        {
            // Buttons are filled by index from AnswerItemItemNum, which holds four values in this
            // mode, so the loop relies on no more than four buttons being registered.
            for (int i = 0; i < Singleton<GameManager>.Instance.AnswerItemList.Count; i++)
            {
                Singleton<GameManager>.Instance.AnswerItemList[i].SetMessage(AnswerItemItemNum[i],IsNum);
            }
        }
        else
        {
            // In this mode Calculate stages exactly 0 and 1, one per button.
            for (int i = 0; i < Singleton<GameManager>.Instance.AnswerItemList1.Count; i++)
            {
                Singleton<GameManager>.Instance.AnswerItemList1[i].SetMessageAsType(AnswerItemItemNum[i]);
            }

        }
        // Cleared after use so the next Calculate starts from an empty list.
        AnswerItemItemNum.Clear();
        if (IsSpecialLevel)
        {
            mTimuPanrt.SetActive(false);
            return;
        }

    }
    /// <summary>
    /// 刷新时立即把那个recpet替换
    /// </summary>

    private void mTimuPanrtShow()
    {
        // Width grows by 100 per question beyond two; with 5 questions it is 150 + 3 * 100 = 450.
        mTimuPanrt.GetComponent<RectTransform>().sizeDelta = new Vector2(150 + (levelNum - 2) * 100, 13);
        int index = 0;
        //current - 1  是当前题目  当前题目的index 为即将改变的index  currnet - 2是改变的
        int current = currentNum - 1;
        for (int i = 0; i < mTimuPanrt.transform.childCount; i++)
        {
            // On the first question current - 1 is -1, so index stays 0 and the hidden first
            // marker is the one animated.
            if (current - 1 == i)
            {
                index = i;
            }
            if (levelNum - 1 >= i)
            {

                mTimuPanrt.transform.GetChild(i).gameObject.SetActive(true);
                if (current - 1 >= i)
                {
                    mTimuPanrt.transform.GetChild(i).GetChild(0).gameObject.SetActive(true);
                }
                else
                {
                    mTimuPanrt.transform.GetChild(i).GetChild(0).gameObject.SetActive(false);
                }
            }
            else
            {
                mTimuPanrt.transform.GetChild(i).gameObject.SetActive(false);
            }
        }
        //t替换大的那个


        mTimuPanrt.transform.GetChild(index).GetChild(0).transform.localScale = Vector3.zero;
        UnitySingleton<TimerManager>.Instance.CreateUnityTimer(0.1f, () =>
        {
            mTimuPanrt.transform.GetChild(index).GetChild(0).DOScale(new Vector3(1.5f, 1.5f, 1.5f), 0.2f)
                    .OnComplete(() =>
                    {
                        mTimuPanrt.transform.GetChild(index).GetChild(0).transform.localScale = Vector3.one;

                    });
        });

    
    }


    //回答正确
    public void NextQuestion()
    {
        currentNum++;
        mTipNumText.color = mTextColor;

        NaoZhongSkeleton.Initialize(true);

        IsFirst = true;

        //关卡里面习题数完成
        if (!IsSpecialLevel)
        {
            // With TpNum = 5, the fifth call makes currentNum 6, which ends the level; special
            // levels never take this branch and keep generating questions until time runs out.
            if (currentNum > levelNum)
            {
                Debug.Log("胜利");
                // End handling waits 0.4 seconds, and the progress row is refreshed straight away
                // so the last marker shows; no new question is generated.
                UnitySingleton<TimerManager>.Instance.CreateUnityTimer(0.4f, () =>
                {
                    Singleton<GameManager>.Instance.AchievementAdd(AchievementTpye.Level, 1);
                    Singleton<GameManager>.Instance.TaskPlanAdd(TaskType.Level, 1);
                    if (levelDate.HonorIcon == "ui_Cat")
                    {
                        Singleton<GameDataManager>.Instance.playerDate.IsSpeciallevel = true;
                        Singleton<GameDataManager>.Instance.SaveGameData();
                    }

                    // redCount counts wins down to a red-pack attempt; reaching 0 resets it to 1,
                    // so with no other change the next win reaches 0 and takes this path again.
                    Singleton<GameDataManager>.Instance.playerDate.redCount -= 1;
                    if (Singleton<GameDataManager>.Instance.playerDate.redCount <= 0)
                    {
                        Singleton<GameDataManager>.Instance.playerDate.redCount = 1;
                        ShouQiRed();
                    }
                    else
                    {
                        levelWin();
                    }
                    
                    // Saves again after the counter change, since the "ui_Cat" save above happens
                    // before the decrement.
                    Singleton<GameDataManager>.Instance.SaveGameData();
                });
                //赢了
                mTimuPanrtShow();
                return;
            }
        }
        //刷新界面
        UpdateTheTitle();
        mlevelNum.text = currentNum + "/" + levelNum;
        if (IsSpecialLevel)
        {
            mlevelNum.text = "" + currentNum;
        }


    }
    /// <summary>
    /// 回答失败
    /// </summary>
    public void GameFailed()
    {
        if (!IsSpecialLevel)
        {
            mTipNumText.color = mTextColor;
            NaoZhongSkeleton.Initialize(true);

            UpdateTheTitle(true);
            mlevelNum.text = currentNum + "/" + levelNum;
            if (IsSpecialLevel)
            {
                mlevelNum.text = "" + currentNum;
            }
            return;
        }
        IsStart = true;
    }
    /// <summary>
    /// 赢得这个奖励
    /// </summary>
    ///
    public void  levelWin(bool isRed = false)
    {
        IsStart = false;
        if (!isRed)
        {
            UnitySingleton<UIManager>.Instance.OpenUI<Ui_EndTip>();
        }
        else
        {
            UnitySingleton<UIManager>.Instance.OpenUI<Ui_luckRed>();
        }
    }
    /// <summary>
    /// 解锁玩家等级
    /// </summary>
    public void Nextlevel()
    {
        //关卡数增加
        Singleton<GameDataManager>.Instance.playerDate.mLevel += 1;//最大182
        Singleton<GameDataManager>.Instance.playerDate.IsDayPlayEff = true;
        if (Singleton<GameDataManager>.Instance.playerDate.mLevel >= 182)
        {
            Singleton<GameDataManager>.Instance.playerDate.mLevel = 182;
        }
        //解锁月份
        Singleton<GameDataManager>.Instance.playerDate.mMonth = Singleton<LevelManager>.Instance.MyMonth();
        Singleton<GameDataManager>.Instance.SaveGameData();
    }
    /// <summary>
    /// 全局重置
    /// </summary>
    public void Restart()
    {
        NaoZhongSkeleton.Initialize(true);
        IsFirst = true;

        StartGame();
        mTipNumText.color = mTextColor;
        Singleton<GameManager>.Instance.RemoveVit();

    }
    /// <summary>
    /// Resumes after the pause screen: answer buttons shrunk by GameWin go back to full size, and
    /// the countdown refills to the level's full time before it restarts.
    /// </summary>
    public void Return()
    {
        //重置质量为原来的质量
        if(levelDate.AsType == 0)
        {
            for (int i = 0; i < Singleton<GameManager>.Instance.AnswerItemList.Count; i++)
            {
                if(Singleton<GameManager>.Instance.AnswerItemList[i].transform.localScale != Vector3.one)
                {
                    Singleton<GameManager>.Instance.AnswerItemList[i].transform.localScale = Vector3.one;
                }

            }
        }
        else
        {
            for (int i = 0; i < Singleton<GameManager>.Instance.AnswerItemList1.Count; i++)
            {
                //重置质量为原来的质量
                if (Singleton<GameManager>.Instance.AnswerItemList1[i].transform.localScale != Vector3.one)
                {
                    Singleton<GameManager>.Instance.AnswerItemList1[i].transform.localScale = Vector3.one;
                }

            }
        }
        //重置时间
        //关卡时间
        levelTime = levelDate.Time + 1f;
        mSlider.maxValue = levelTime - 1f;
        mSlider.value = levelTime - 1f;
        mTipNumText.color = mTextColor;
        ///开始回答
        IsStart = true;  //恢复读秒
        NaoZhongSkeleton.Initialize(true);

        IsFirst = true;

    }
    //计算
    /// <summary>
    /// 规则   每个题目都会生成 7个  奇数为数字  偶数为运算符   只是显示的数字根据层级来显示
    /// </summary>
    private void Calculate()
    {
        //关卡生成的数字
        int[] numLevelArray;
        //计算后的值
        int Num;
        List<int> numLevelList = new List<int>();
        if (OpNumMax == 2)
        {
            // Unity's int Random.Range excludes the upper bound, so operands fall in [min, max),
            // and the operator is an index into the level's Operation array.
            numLevelArray = new[] { Random.Range(min, max), Random.Range(0, levelDate.Operation.Length), Random.Range(min, max), };
            Num = OperatorTwoNum(numLevelArray[0], numLevelArray[2], levelDate.Operation[numLevelArray[1]]);
            // Redraws the whole equation until the result is not negative, e.g. 3 - 7 = -4 is
            // thrown away; the level config must allow at least one non-negative result.
            while (Num < 0)
            {
                numLevelArray = new[] { Random.Range(min, max), Random.Range(0, levelDate.Operation.Length), Random.Range(min, max), };
                Num = OperatorTwoNum(numLevelArray[0], numLevelArray[2], levelDate.Operation[numLevelArray[1]]);
            }
            for (int i = 0; i < numLevelArray.Length; i++)
            {
                //如果是偶数  那么是运算符
                if (i % 2 != 0)
                {
                    // Odd positions store the operator's code taken from Operation, not the drawn
                    // index.
                    numLevelList.Add(levelDate.Operation[numLevelArray[i]]);
                }
                else
                {
                    numLevelList.Add(numLevelArray[i]);
                }
            }
            //等于号
            numLevelList.Add(equalSignNum);
            numLevelList.Add(Num);
        }
        else
        {
            numLevelArray = new[] { Random.Range(min, max), Random.Range(0, levelDate.Operation.Length), Random.Range(min, max), Random.Range(0, levelDate.Operation.Length), Random.Range(min, max), };
            // Three-operand form, evaluated with multiplication before addition and subtraction by
            // OperatorThreeNum.
            Num = OperatorThreeNum(numLevelArray[0], numLevelArray[2], numLevelArray[4], levelDate.Operation[numLevelArray[1]], levelDate.Operation[numLevelArray[3]]);
            while (Num < 0)
            {
                numLevelArray = new[] { Random.Range(min, max), Random.Range(0, levelDate.Operation.Length), Random.Range(min, max), Random.Range(0, levelDate.Operation.Length), Random.Range(min, max), };
                Num = OperatorThreeNum(numLevelArray[0], numLevelArray[2], numLevelArray[4], levelDate.Operation[numLevelArray[1]], levelDate.Operation[numLevelArray[3]]);
            }
            for (int i = 0; i < numLevelArray.Length; i++)
            {
                //如果是偶数  那么是运算符
                if (i % 2 != 0)
                {
                    numLevelList.Add(levelDate.Operation[numLevelArray[i]]);
                }
                else
                {
                    numLevelList.Add(numLevelArray[i]);
                }
            }
            numLevelList.Add(equalSignNum);
            numLevelList.Add(Num);
        }
        formulaList = new List<int>();
        // formulaList now refers to the same list the slots display, so IsWin sees the generated
        // values.
        formulaList = numLevelList;
        if (AsType == 0)
        {
            //判断什么地方开始是计算不确定数
            PassCondition(numLevelList, out IsNum, out Singleton<GameManager>.Instance.Index, out Singleton<GameManager>.Instance.LevelNum);
            // An even index hides a number and gets four numeric choices; an odd one hides an
            // operator and gets four operator codes.
            if (IsNum)
            {
                RandomNum();

            }
            else
            {
                RandomSymbol();

            }
            for (int i = 0; i < numLevelList.Count; i++)
            {
                if (i % 2 != 0)
                {
                    // The bool tells the slot whether its value is an operator code (odd index) or
                    // a number.
                    Singleton<GameManager>.Instance.countItemList[i].SetMessage(numLevelList[i],true);
                }
                else
                {
                    Singleton<GameManager>.Instance.countItemList[i].SetMessage(numLevelList[i], false);
                }
            }
        }
        else      //听音模式
        {
            // True/false mode: the hidden slot is still chosen, but the player judges whether the
            // shown result is correct.
            PassCondition(numLevelList, out IsNum, out Singleton<GameManager>.Instance.Index, out Singleton<GameManager>.Instance.LevelNum);
            // Proportion ranges over 0 to 99, so values 51 to 99 (49 in 100) replace the result
            // with a wrong one.
            int Proportion = Random.Range(0, 100);
            int realResult = numLevelList[numLevelList.Count - 1];
            AnswerItemItemNum.Add(0);
            AnswerItemItemNum.Add(1);
            if (Proportion > 50)
            {
                // A non-zero offset makes the result wrong and is redrawn until non-negative; e.g.
                // a true result of 7 with offset -2 shows 5 and Isjudge becomes 0.
                numLevelList[numLevelList.Count - 1] = realResult + RandomAddNum[Random.Range(0, RandomAddNum.Length)];
                while (numLevelList[numLevelList.Count - 1] < 0)
                {
                    numLevelList[numLevelList.Count - 1] = realResult + RandomAddNum[Random.Range(0, RandomAddNum.Length)];
                }
            }
            Isjudge = realResult == numLevelList[numLevelList.Count - 1] ? 1 : 0;

            for (int i = 0; i < numLevelList.Count; i++)
            {
                if (i % 2 != 0)
                {
                    Singleton<GameManager>.Instance.countItemList[i].SetMessageAsType(numLevelList[i],true);
                }
                else
                {
                    Singleton<GameManager>.Instance.countItemList[i].SetMessageAsType(numLevelList[i], false);
                }
            }
        }
    }
    /// <summary>
    /// Evaluates a single operation; any code other than add, subtract or multiply yields 0.
    /// </summary>
    private int OperatorTwoNum(int one, int two, int opertor)
    {
        switch (opertor)
        {
            case (int)GameOptType.ADD:
                return one + two;
            case (int)GameOptType.SUB:
                return one - two;
            case (int)GameOptType.MUL:
                return one * two;
            default:
                return 0;
        }
    }
    /// <summary>
    /// Evaluates a op1 b op2 c with multiplication taking precedence, e.g. 2 - 3 * 4 = -10, which
    /// Calculate then rejects; unmatched operator codes fall through to 0.
    /// </summary>
    private int OperatorThreeNum(int one, int two, int three, int opertorOne, int opertotTwo)
    {
        switch (opertotTwo)
        {
            case (int)GameOptType.ADD:
                switch (opertorOne)
                {
                    case (int)GameOptType.ADD:
                        return one + two + three;
                    case (int)GameOptType.SUB:
                        return one - two + three;
                    case (int)GameOptType.MUL:
                        return one * two + three;
                }
                break;
            case (int)GameOptType.SUB:
                switch (opertorOne)
                {
                    case (int)GameOptType.ADD:
                        return one + two - three;
                    case (int)GameOptType.SUB:
                        return one - two - three;
                    case (int)GameOptType.MUL:
                        return one * two - three;
                }
                break;
            case (int)GameOptType.MUL:
                switch (opertorOne)
                {
                    case (int)GameOptType.ADD:
                        return one + two * three;
                    case (int)GameOptType.SUB:
                        return one - two * three;
                    case (int)GameOptType.MUL:
                        return one * two * three;
                }
                break;

        }
        return 0;
    }
    /// <summary>
    /// 计算出幻数 的那个条件
    /// </summary>
    /// <param name="numLevelList">数字数组</param>
    /// <param name="IsNum">是否是求解数字还是运算符</param>
    /// <param name="index">那个index为幻数</param>
    /// <param name="levelNum">空白数的值</param>
    private void PassCondition(List<int> numLevelList, out bool IsNum, out int index, out int levelNum)
    {
        index = Random.Range(0, numLevelList.Count);
        while (index == numLevelList.Count - 2)
        {
            index = Random.Range(0, numLevelList.Count);
        }
        //判断奇数还是偶数  偶数为数字   奇数为运算
        IsNum = index % 2 == 0;
        if (index % 2 == 0)
        {
            levelNum = numLevelList[index];
        }
        else
        {
            levelNum = numLevelList[index];
        }
    }
    //随机数字
    private void RandomNum()
    {
        ///那个是回答正确的值
        List<int> numLevelList = new List<int>();
        // 回签数
        numLevelList.Add(Singleton<GameManager>.Instance.LevelNum);
        ///3个答案
        int RandomNum = Random.Range(0, RandomAddNum.Length);
        int RandomNum1 = Random.Range(0, RandomAddNum.Length);

        // The three offset indices are drawn to be distinct; combined with no zero offset, this
        // makes all four choices different.
        while (RandomNum == RandomNum1)
        {
            RandomNum1 = Random.Range(0, RandomAddNum.Length);
        }

        int RandomNum2 = Random.Range(0, RandomAddNum.Length);
        while (RandomNum == RandomNum2 || RandomNum2 == RandomNum1)
        {
            RandomNum2 = Random.Range(0, RandomAddNum.Length);
        }
        // If any wrong choice would be negative, all three are redrawn. With a correct value of 2,
        // offset -3 gives -1 and forces a redraw; the four positive offsets guarantee a valid set
        // exists.
        while (RandomAddNum[RandomNum] + Singleton<GameManager>.Instance.LevelNum < 0
            || RandomAddNum[RandomNum1] + Singleton<GameManager>.Instance.LevelNum < 0
             || RandomAddNum[RandomNum2] + Singleton<GameManager>.Instance.LevelNum < 0)
        {
            RandomNum = Random.Range(0, RandomAddNum.Length);
            RandomNum1 = Random.Range(0, RandomAddNum.Length);

            while (RandomNum == RandomNum1)
            {
                RandomNum1 = Random.Range(0, RandomAddNum.Length);
            }

            RandomNum2 = Random.Range(0, RandomAddNum.Length);
            while (RandomNum == RandomNum2 || RandomNum2 == RandomNum1)
            {
                RandomNum2 = Random.Range(0, RandomAddNum.Length);
            }

        }
        numLevelList.Add(RandomAddNum[RandomNum] + Singleton<GameManager>.Instance.LevelNum);
        numLevelList.Add(RandomAddNum[RandomNum1] + Singleton<GameManager>.Instance.LevelNum);
        numLevelList.Add(RandomAddNum[RandomNum2] + Singleton<GameManager>.Instance.LevelNum);


        // Four distinct indices from 0 to 3 form a random ordering of the four values, so the
        // correct one lands on a random button.
        int RandomAnswer = Random.Range(0, numLevelList.Count);
        int RandomAnswer1 = Random.Range(0, numLevelList.Count);
        while (RandomAnswer == RandomAnswer1)
        {
            RandomAnswer1 = Random.Range(0, numLevelList.Count);
        }

        int RandomAnswer2 = Random.Range(0, numLevelList.Count);
        while (RandomAnswer == RandomAnswer2 || RandomAnswer2 == RandomAnswer1)
        {
            RandomAnswer2 = Random.Range(0, numLevelList.Count);
        }
        int RandomAnswer3 = Random.Range(0, numLevelList.Count);
        while (RandomAnswer == RandomAnswer3 || RandomAnswer3 == RandomAnswer2 || RandomAnswer3 == RandomAnswer1)
        {
            RandomAnswer3 = Random.Range(0, numLevelList.Count);
        }
        AnswerItemItemNum.Add(numLevelList[RandomAnswer]);
        AnswerItemItemNum.Add(numLevelList[RandomAnswer1]);
        AnswerItemItemNum.Add(numLevelList[RandomAnswer2]);
        AnswerItemItemNum.Add(numLevelList[RandomAnswer3]);
    }
    //随机运算符  随机
    private void RandomSymbol()
    {
        //随机出运算符   
        int RandomNum = Random.Range(1, 5);
        int RandomNum1 = Random.Range(1, 5);
        while (RandomNum == RandomNum1)
        {
            RandomNum1 = Random.Range(1, 5);
        }

        int RandomNum2 = Random.Range(1, 5);
        while (RandomNum == RandomNum2 || RandomNum2 == RandomNum1)
        {
            RandomNum2 = Random.Range(1, 5);
        }

        int RandomNum3 = Random.Range(1, 5);
        while (RandomNum == RandomNum3 || RandomNum3 == RandomNum2 || RandomNum3 == RandomNum1)
        {
            RandomNum3 = Random.Range(1, 5);
        }
        AnswerItemItemNum.Add(RandomNum);
        AnswerItemItemNum.Add(RandomNum1);
        AnswerItemItemNum.Add(RandomNum2);
        AnswerItemItemNum.Add(RandomNum3);
    }
    /// <summary>
    /// In true/false mode the pressed button's 0 or 1 is compared with Isjudge; otherwise the guess
    /// is written into the hidden slot and the whole equation is re-evaluated.
    /// </summary>
    public bool IsWin(int num)
    {

        if (AsType == 1)
        {

            if(Isjudge == num)
            {
                return true;
            }
            return false;
        }
        //是否回答正确
        formulaList[Singleton<GameManager>.Instance.Index] = num;
        //普通
        if (OpNumMax == 2)
        {
            // In the five-slot list index 3 holds "=", so the result is read from index 4.
            switch (formulaList[1])
            {
                case (int)GameOptType.ADD:
                    return formulaList[0] + formulaList[2] == formulaList[4];
                case (int)GameOptType.SUB:
                    return formulaList[0] - formulaList[2] == formulaList[4];
                case (int)GameOptType.MUL:
                    return formulaList[0] * formulaList[2] == formulaList[4];
                default:
                    return false;
            }
        }      ///复合
        else
        {
            // Seven-slot list: operators at 1 and 3, result at 6, with the same precedence as
            // OperatorThreeNum; unknown codes fall through to false.
            switch (formulaList[1])
            {
                case (int)GameOptType.ADD:
                    switch (formulaList[3])
                    {
                        case (int)GameOptType.ADD:
                            return formulaList[0] + formulaList[2] + formulaList[4] == formulaList[6];
                        case (int)GameOptType.SUB:
                            return formulaList[0] + formulaList[2] - formulaList[4] == formulaList[6];
                        case (int)GameOptType.MUL:
                            return formulaList[0] + formulaList[2] * formulaList[4] == formulaList[6];
                    }
                    break;
                case (int)GameOptType.SUB:
                    switch (formulaList[3])
                    {
                        case (int)GameOptType.ADD:
                            return formulaList[0] - formulaList[2] + formulaList[4] == formulaList[6];
                        case (int)GameOptType.SUB:
                            return formulaList[0] - formulaList[2] - formulaList[4] == formulaList[6];
                        case (int)GameOptType.MUL:
                            return formulaList[0] - formulaList[2] * formulaList[4] == formulaList[6];
                    }
                    break;
                case (int)GameOptType.MUL:
                    switch (formulaList[3])
                    {
                        case (int)GameOptType.ADD:
                            return formulaList[0] * formulaList[2] + formulaList[4] == formulaList[6];
                        case (int)GameOptType.SUB:
                            return formulaList[0] * formulaList[2] - formulaList[4] == formulaList[6];
                        case (int)GameOptType.MUL:
                            return formulaList[0] * formulaList[2] * formulaList[4] == formulaList[6];
                    }
                    break;
            }
        }
        return false;
    }
    /// <summary>
    /// Shrinks the answer buttons to nothing over 0.2 seconds, the numeric set when IsAnswer is
    /// true and the other set otherwise; Return restores their scale.
    /// </summary>
    public void GameWin(bool IsAnswer =true)
    {
        if (IsAnswer)
        {
            for (int i = 0; i < mNumber.transform.childCount; i++)
            {
                mNumber.transform.GetChild(i).DOScale(Vector3.zero, 0.2f);
            }
        }
        else
        {
            for (int i = 0; i < mNumber1.transform.childCount; i++)
            {
                mNumber1.transform.GetChild(i).DOScale(Vector3.zero, 0.2f);
            }
        }

    }
    /// <summary>
    /// Hands back to GameManager.UpdateDate when the screen is destroyed.
    /// </summary>
    public override void Destroy()
    {
        Singleton<GameManager>.Instance.UpdateDate();
    }

    public void RemoveLevelTime()
    {
    }

    ///是否分享红包
    [HideInInspector]
    public void ShouQiRed()
    {
        if (UnitySingleton<SDKManager>.Instance.isEnabled(""))
        {
            UnitySingleton<RedEnvelopeManager>.Instance.ClaimRedPacket((hasRe, amount, multiple, directOpen, remaining) =>
            {
                if (hasRe)//有红包
                {
                    // The granted amount is stored on RedEnvelopeManager before Ui_luckRed opens.
                    UnitySingleton<RedEnvelopeManager>.Instance.claimGoid = amount;
                    levelWin(true);

                }
                else
                {
                    levelWin(false);
                }

            },
            () =>
            {
                levelWin(false);
            });
           
        }
        else
        {
            levelWin(false);
        }

    }

    /// <summary>
    /// Pauses the countdown before opening the pause tip; Return resumes it.
    /// </summary>
    public void CloseBtnOnClick()
    {
        Singleton<GameManager>.Instance.BttonOnclick();
        IsStart = false;
        UnitySingleton<UIManager>.Instance.OpenUI<Ui_GameTip>();
    }
    public void Audio1BtnOnClick()
    {
        Singleton<GameManager>.Instance.BttonOnclick();
        // Flips the saved music flag and applies it to the sound manager at once, then refreshes
        // the icons and saves.
        Singleton<GameDataManager>.Instance.playerDate.mIsGameBGMOpen = !Singleton<GameDataManager>.Instance.playerDate.mIsGameBGMOpen;
        UnitySingleton<GameSoundManager>.Instance.setBgMusic(Singleton<GameDataManager>.Instance.playerDate.mIsGameBGMOpen);
        SetEnter();
        Singleton<GameDataManager>.Instance.SaveGameData();
    }
    public void Audio2BtnOnClick()
    {
        Singleton<GameManager>.Instance.BttonOnclick();
        // Only the saved flag and its icon change here; nothing is sent to the sound manager.
        Singleton<GameDataManager>.Instance.playerDate.mIsGameSoundOpen = !Singleton<GameDataManager>.Instance.playerDate.mIsGameSoundOpen;
        SetEnter();
        Singleton<GameDataManager>.Instance.SaveGameData();

    }
    public void ShakeBtnOnClick()
    {
        Singleton<GameManager>.Instance.BttonOnclick();
        // Flips the saved vibration flag, refreshes the icons and saves.
        Singleton<GameDataManager>.Instance.playerDate.mIsGameVibrator = !Singleton<GameDataManager>.Instance.playerDate.mIsGameVibrator;
        SetEnter();
        Singleton<GameDataManager>.Instance.SaveGameData();
    }
    //红包骨骼动画点击
    public  void RedPackOnClick()
    {
        // Removes the pending named timer from Enter so its "run" animation can't fire after the
        // packet opens.
        UnitySingleton<TimerManager>.Instance.AddToRemove(TimeType.redPack.ToString());
        // Plays "open" once, and when it completes switches to a single "stand" pose.
        redPackSkeleTon.AnimationState.SetAnimation(0, "open", false).Complete += delegate (TrackEntry a)
            {
                Debug.Log("打开红包");
                redPackSkeleTon.AnimationState.SetAnimation(0, "stand", false);
            };
    }
}

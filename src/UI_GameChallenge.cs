/*
 * Runs a timed arithmetic challenge screen. On entry it picks a level config by weighted random
 * choice from the entries up to the player's challenge level, builds an equation of two or three
 * operands, and shows it on a row of count cells. When AsType is 0, one slot of the equation is
 * blanked and four answer buttons offer choices; for any other AsType the shown result may be
 * altered and the player judges it as right or wrong. MainUpdate counts the timer down each frame
 * and fails the level when time runs out. Enter must run first, since it loads the config table
 * and the time penalty the other methods rely on, and GameManager's lists and Index are shared
 * with the cell and answer components.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using LitJson;
using Tool.Database;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class UI_GameChallenge : UIBase
{
    public GameObject mNumber;
    public GameObject mNumber1;
    public GameObject mCountPanrt;
    public Slider mSlider;
    public Text mlevelName;
    public Text mlevelNum;
    public Text mTipNumText;
    public Spine.Unity.SkeletonGraphic NaoZhongSkeleton;

    /// <summary>
    /// Offsets added to a correct value to make wrong choices; the array holds no zero, so each
    /// offset result differs from the value it was added to.
    /// </summary>
    private int[] RandomAddNum = new[] { -3, -2, -1, 1, 2, 3, 4 };
    private int levelNum;
    private int OpNumMax;
    private int min;
    private int max;
    private int min1;
    private int max1;
    private int min2;
    private int max2;
    /// <summary>
    /// 0 means filling a blank from the answer buttons; any other value means judging a shown
    /// result. StartGame copies it from the level config.
    /// </summary>
    private int AsType = 0;
    private int type;
    private const int equalSignNum = 1000;

    /// <summary>
    /// Values handed to the answer buttons by index in UpdateTheTitle; Calculate fills it and
    /// UpdateTheTitle clears it after each question.
    /// </summary>
    private List<int> AnswerItemItemNum = new List<int>();

    /// <summary>
    /// Refers to the equation list built in Calculate; IsWin writes the player's pick into it.
    /// </summary>
    private List<int> formulaList = new List<int>();

    /// <summary>
    /// True while the clock animation should start on the next low-time warning tick.
    /// </summary>
    private bool IsFirst = true;
    /// <summary>
    /// True when the blank is an operand or result slot, false when it is an operator slot.
    /// </summary>
    private bool IsNum = false;

    /// <summary>
    /// Seconds left, kept one above the config Time; MainUpdate treats a value of one or less as
    /// running out.
    /// </summary>
    private float levelTime;
    public bool IsStart { get; set; }

    public bool IsSpine { get; set; }
    private bool IsSpecialLevel;
    private ChallengeLevelConfigData challengeLevelConfigData = new ChallengeLevelConfigData();
    // 移除秒数
    private float RemoveTime;

    /// <summary>
    /// Accumulates frame time so the low-time warning pulse runs once every 0.8 seconds rather than
    /// every frame.
    /// </summary>
    private float AddTime;
    /// <summary>
    /// 1 when the result shown in judge mode equals the real result, 0 when it was altered; IsWin
    /// compares the player's answer with it.
    /// </summary>
    private int Isjudge;
    /// <summary>
    /// Original tip text color, saved in Init and restored wherever the warning red must be
    /// cleared.
    /// </summary>
    private Color mTextColor;

    /// <summary>
    /// Starting position of the cell row, restored when a judge-mode round is set up.
    /// </summary>
    private Vector3 panrtV3;

    public override void Init()
    {
        Layer = LayerMenue.Challenge;
        panrtV3 = mCountPanrt.transform.localPosition;
        mTextColor = mTipNumText.color;
    }

    /// <summary>
    /// All challenge configs, loaded in Enter; SetIndex and ChallengeStart read them in list order.
    /// </summary>
    private List<ChallengeLevelConfigData> m_challengeLevelDateList;

    /// <summary>
    /// Candidates and their weights for the current pick. ChallengeStart clears and refills both
    /// lists together, so their indices match.
    /// </summary>
    private List<ChallengeLevelConfigData> startChallengeList =
        new List<ChallengeLevelConfigData>();

    private List<int> weightList = new List<int>();

    /// <summary>
    /// Picks an index with odds that follow the weights. val is drawn from 1 to _total inclusive,
    /// and the first index whose running sum exceeds val wins; 0 is returned when none does. For
    /// weights [2, 3] and total 5, val 1 gives index 0 and val 3 gives index 1.
    /// </summary>
    private int GetRandPersonalityType(List<int> array, int _total)
    {
        var val = UnityEngine.Random.Range(1, _total + 1);
        var cur = 0;
        for (var i = 0; i < array.Count; i++)
        {
            cur += array[i];
            if (val < cur)
                return i;
        }

        return 0;
    }

    /// <summary>
    /// Index into startChallengeList of the config picked most recently.
    /// </summary>
    private int challengeLevel = 0;

    /// <summary>
    /// Builds the candidate pool from entry 0 up to SetIndex's result inclusive, then takes one by
    /// weight into challengeLevelConfigData. Example: Range values [5, 10, 20] and player level 7
    /// give SetIndex 1, so entries 0 and 1 compete by their Weight.
    /// </summary>
    private void ChallengeStart()
    {
        startChallengeList.Clear();
        weightList.Clear();
        var totalWeight = 0;
        var GetIndex = SetIndex();
        for (int i = 0; i < GetIndex + 1; i++)
        {
            startChallengeList.Add(m_challengeLevelDateList[i]);
            weightList.Add(m_challengeLevelDateList[i].Weight);
            totalWeight += m_challengeLevelDateList[i].Weight;
        }

        challengeLevel = GetRandPersonalityType(weightList, totalWeight);

        challengeLevelConfigData = startChallengeList[challengeLevel];
    }

    /// <summary>
    /// Returns the first entry, in list order, whose Range is at least the player's ChallengeLevel,
    /// or the last entry when the level is above all of them.
    /// </summary>
    private int SetIndex()
    {
        for (int i = 0; i < m_challengeLevelDateList.Count; i++)
        {
            if (m_challengeLevelDateList[i].Range >=
                GameDataManager.Instance.playerDate.ChallengeLevel)
            {
                return i;
            }
        }

        return m_challengeLevelDateList.Count - 1;
    }

    /// <summary>
    /// Loads the config table before StartGame because ChallengeStart reads it. Enter also calls
    /// RemoveVit and loads the penalty that RemoveLevelTime subtracts.
    /// </summary>
    public override void Enter()
    {
        Debug.Log(challengeLevel + "===============challengeLevel");
        GameManager.Instance.gameType = GameType.GameChallenge;
        m_challengeLevelDateList =
            ConfigDataManager.Instance.GetDatabase<ChallengeLevelConfigDatabase>().FindAll();
        GameManager.Instance.RemoveVit();
        this.StartGame();
        RemoveTime = Resources.Load<NumConfig>("NumConfig/NumConfig").time;
        NaoZhongSkeleton.Initialize(true);
        IsFirst = true;
        IsSpine = false;
    }

    /// <summary>
    /// Runs each frame: first the spine delay, then, while IsStart is true, the countdown, the
    /// warning pulse and the failure check.
    /// </summary>
    public override void MainUpdate()
    {
        spineEnter();
        if (IsStart)
        {
            levelTime -= Time.deltaTime;

            // Clamps to zero once one second or less is left, so the text shows 0 and the failure
            // check below fires on this same frame.
            if (levelTime <= 1)
            {
                levelTime = 0;
            }

            AddTime += Time.deltaTime;
            // Every 0.8 seconds, when four seconds or fewer remain, the clock animation starts
            // once and the count text turns red and pulses to 1.8 scale, snapping back when the
            // tween completes.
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
                        return;
                    });
                }

                AddTime = 0;
            }


            mTipNumText.text = (int) levelTime + "";
            // The slider tracks the time minus the one-second offset, matching the maxValue of
            // Time - 1 set in StartGame.
            mSlider.value = levelTime - 1;

            // Failure is scheduled 0.1 seconds later and IsStart is cleared at once, so this
            // branch runs only once per timeout and the countdown stops.
            if (levelTime <= 1f)
            {
                UnitySingleton<TimerManager>.Instance.CreateUnityTimer(0.1f, () =>
                    {
                        // 关卡失败回到 主页
                        GameFailed();
                    }
                );
                IsStart = false;
            }
        }
    }

    /// <summary>
    /// Once IsSpine is set, waits three seconds of frame time, then calls playSpine on the count
    /// cell at GameManager's Index (the blanked slot). It then clears the flag so the spine plays
    /// only once.
    /// </summary>
    public void spineEnter()
    {
        if (IsSpine)
        {
            spineNum += Time.deltaTime;

            if (spineNum >= 3)
            {
                GameManager.Instance.countItemList[GameManager.Instance.Index].playSpine();
                spineNum = 0;
                IsSpine = false;
            }
        }
    }

    private float spineNum;

    /// <summary>
    /// Restarts the three-second wait used by spineEnter.
    /// </summary>
    public void SetSpineNum()
    {
        spineNum = 0;
    }

    /// <summary>
    /// Sets up a round for the current ChallengeLevel. It picks a config, copies its ranges and
    /// timer, and shows the right number of cells and the matching answer panel. It then generates
    /// the first question through UpdateTheTitle.
    /// </summary>
    public void StartGame()
    {
        mlevelName.text = "第" + GameDataManager.Instance.playerDate.ChallengeLevel + "题";

        ChallengeStart();
        mTipNumText.color = mTextColor;

        levelNum = 10;
        // 最大题合操作数
        OpNumMax = challengeLevelConfigData.OpNum;
        //获取第一个数开始值
        min = challengeLevelConfigData.FirstItem[0];
        // Unity's integer Random.Range excludes its upper bound, so a pair of [1, 10] yields
        // operands 1 through 9 in Calculate.
        max = challengeLevelConfigData.FirstItem[1];
        //获取第二个数开始值
        min1 = challengeLevelConfigData.SecondItem[0];
        max1 = challengeLevelConfigData.SecondItem[1];
        //获取第三个数开始值
        if (OpNumMax == 3)
        {
            min2 = challengeLevelConfigData.ThirdItem[0];
            max2 = challengeLevelConfigData.ThirdItem[1];
        }
        else
        {
            // With only two operands Calculate never reads min2 and max2.
            min2 = 0;
            max2 = 0;
        }

        AsType = challengeLevelConfigData.AsType;
        type = challengeLevelConfigData.Type;
        // The timer starts one above the config Time. For example, Time 10 gives levelTime 11 and
        // a slider at 9 out of 9.
        levelTime = challengeLevelConfigData.Time + 1;
        mSlider.maxValue = challengeLevelConfigData.Time - 1;
        mSlider.value = challengeLevelConfigData.Time - 1;

        IsStart = true;

        // The lists are cleared before refilling, so each StartGame registers cells and buttons
        // afresh without duplicates.
        GameManager.Instance.countItemList.Clear();
        GameManager.Instance.AnswerItemList.Clear();
        GameManager.Instance.AnswerItemList1.Clear();
        // Longer equations get smaller cells so that seven cells fit in place of five.
        if (OpNumMax == 2)
        {
            mCountPanrt.GetComponent<GridLayoutGroup>().spacing = new Vector2(-45, 0);
            mCountPanrt.GetComponent<GridLayoutGroup>().cellSize = new Vector2(208, 208);
        }
        else
        {
            mCountPanrt.GetComponent<GridLayoutGroup>().spacing = new Vector2(-45, 0);
            mCountPanrt.GetComponent<GridLayoutGroup>().cellSize = new Vector2(190, 190);
        }

        // Activates the first OpNumMax*2+1 cells: 5 for two operands (a, op, b, =, result) and 7
        // for three. They enter countItemList in child order, which matches the equation positions
        // Calculate writes.
        for (int j = 0; j < mCountPanrt.transform.childCount; j++)
        {
            if (OpNumMax * 2 + 1 > j)
            {
                GameManager.Instance.countItemList
                    .Add(mCountPanrt.transform.GetChild(j).GetComponent<CountItem>());
                mCountPanrt.transform.GetChild(j).gameObject
                    .SetActive(true);
            }
            else
            {
                mCountPanrt.transform.GetChild(j).gameObject.SetActive(false);
            }
        }

        // Mode 0 uses the mNumber panel of AnswerItem buttons. Other modes use the mNumber1 panel
        // of AnswerItem1 buttons and reset the cell row position.
        if (AsType == 0)
        {
            mNumber.SetActive(true);
            mNumber1.SetActive(false);
            for (int i = 0; i < mNumber.transform.childCount; i++)
            {
                GameManager.Instance.AnswerItemList.Add(mNumber.transform.GetChild(i)
                    .GetComponent<AnswerItem>());
                mNumber.transform.GetChild(i).gameObject.SetActive(true);
            }
        }
        else
        {
            mCountPanrt.transform.localPosition = panrtV3;
            mNumber.SetActive(false);
            mNumber1.SetActive(true);
            for (int i = 0; i < mNumber1.transform.childCount; i++)
            {
                GameManager.Instance.AnswerItemList1.Add(mNumber1.transform.GetChild(i)
                    .GetComponent<AnswerItem1>());
                mNumber1.transform.GetChild(i).gameObject.SetActive(true);
            }
        }

        levelTime = challengeLevelConfigData.Time + 1;
        UpdateTheTitle();
    }


    /// <summary>
    /// Generates one question and fills the answer buttons; with Type 1 the timer also resets per
    /// question. The buttons read AnswerItemItemNum by index, so a panel must not have more
    /// children than Calculate adds: four in mode 0, two in the other modes.
    /// </summary>
    public void UpdateTheTitle(bool IsFailed = false)
    {
        if (type == 1)
        {
            levelTime = challengeLevelConfigData.Time + 1;
        }

        IsStart = true;
        Calculate();
        if (AsType == 0)
        {
            for (int i = 0; i < GameManager.Instance.AnswerItemList.Count; i++)
            {
                GameManager.Instance.AnswerItemList[i]
                    .SetMessage(AnswerItemItemNum[i], IsNum);
            }
        }
        else
        {
            for (int i = 0; i < GameManager.Instance.AnswerItemList1.Count; i++)
            {
                GameManager.Instance.AnswerItemList1[i]
                    .SetMessageAsType(AnswerItemItemNum[i]);
            }
        }

        // Cleared so the next Calculate starts from an empty list.
        AnswerItemItemNum.Clear();
    }


    /// <summary>
    /// Advances the player's ChallengeLevel before StartGame, so the title and the candidate pool
    /// reflect the new level.
    /// </summary>
    public void NextQuestion()
    {
        mTipNumText.color = mTextColor;
        NaoZhongSkeleton.Initialize(true);
        IsFirst = true;
        GameDataManager.Instance.playerDate.ChallengeLevel += 1;
        this.StartGame();
    }


    /// <summary>
    /// Opens the end screen and stops the countdown.
    /// </summary>
    public void GameFailed()
    {
        UnitySingleton<UIManager>.Instance.OpenUI<Ui_EndChallenge>();
        IsStart = false;
    }

    /// <summary>
    /// Stops the countdown and opens the end tip screen.
    /// </summary>
    public void levelWin()
    {
        IsStart = false;
        UnitySingleton<UIManager>.Instance.OpenUI<Ui_EndTip>();
    }


    /// <summary>
    /// Starts a fresh round at the same level, resets the clock animation and calls RemoveVit
    /// again.
    /// </summary>
    public void Restart()
    {
        NaoZhongSkeleton.Initialize(true);
        IsFirst = true;
        this.StartGame();
        mTipNumText.color = mTextColor;
        GameManager.Instance.RemoveVit();
    }

    /// <summary>
    /// Resumes with a full timer and the same question. It resets the slider and clock animation
    /// without generating a new equation.
    /// </summary>
    public void Return()
    {
        levelTime = challengeLevelConfigData.Time + 1;
        mSlider.maxValue = levelTime - 1;
        mSlider.value = levelTime - 1;
        mTipNumText.color = mTextColor;
        IsStart = true;
        NaoZhongSkeleton.Initialize(true);
        IsFirst = true;
    }

    /// <summary>
    /// Builds the equation as a flat list: operands at even positions, operator codes from the
    /// config's Operation array at odd positions, then the equalSignNum marker and the result. With
    /// two operands the list is [a, op, b, 1000, r]; with three it is [a, op1, b, op2, c, 1000, r].
    /// Any OpNumMax other than 2 takes the three-operand path.
    /// </summary>
    public void Calculate()
    {
        List<int> numLevelList = new List<int>();
        if (OpNumMax == 2)
        {
            // Slots 0 and 2 hold operands. Slot 1 holds an index into Operation, which is swapped
            // for the operator code when the list is built.
            int[] testNumList = new[]
            {
                UnityEngine.Random.Range(min, max),
                UnityEngine.Random.Range(0, challengeLevelConfigData.Operation.Length),
                UnityEngine.Random.Range(min1, max1)
            };

            int sumCountNum = OperatorTwoNum(testNumList[0], testNumList[2],
                challengeLevelConfigData.Operation[testNumList[1]]);

            // Redraws every part until the result is not negative; for example, SUB with b greater
            // than a is rejected. The loop ends only if the config ranges allow a non-negative
            // result.
            while (sumCountNum < 0)
            {
                testNumList = new[]
                {
                    UnityEngine.Random.Range(min, max),
                    UnityEngine.Random.Range(0, challengeLevelConfigData.Operation.Length),
                    UnityEngine.Random.Range(min1, max1)
                };

                sumCountNum = OperatorTwoNum(testNumList[0], testNumList[2],
                    challengeLevelConfigData.Operation[testNumList[1]]);
            }

            //判断结果是（-）负数

            for (int i = 0; i < testNumList.Length; i++)
            {
                if (i % 2 == 0 || i == 0)
                {
                    numLevelList.Add(testNumList[i]);
                }
                else
                {
                    numLevelList.Add(challengeLevelConfigData.Operation[testNumList[i]]);
                }
            }

            numLevelList.Add(equalSignNum);
            numLevelList.Add(sumCountNum);
        }
        else
        {
            int[] testNumList = new[]
            {
                UnityEngine.Random.Range(min, max),
                UnityEngine.Random.Range(0, challengeLevelConfigData.Operation.Length),
                UnityEngine.Random.Range(min1, max1),
                UnityEngine.Random.Range(0, challengeLevelConfigData.Operation.Length),
                UnityEngine.Random.Range(min2, max2)
            };
            //判断结果是（-）负数
            int sumCountNum = OperatorThreeNum(testNumList[0], testNumList[2], testNumList[4],
                challengeLevelConfigData.Operation[testNumList[1]],
                challengeLevelConfigData.Operation[testNumList[3]]);
            // The same rejection loop for three operands; the result follows normal precedence, as
            // computed by OperatorThreeNum.
            while (sumCountNum < 0)
            {
                testNumList = new[]
                {
                    UnityEngine.Random.Range(min, max),
                    UnityEngine.Random.Range(0, challengeLevelConfigData.Operation.Length),
                    UnityEngine.Random.Range(min1, max1),
                    UnityEngine.Random.Range(0, challengeLevelConfigData.Operation.Length),
                    UnityEngine.Random.Range(min2, max2)
                };

                sumCountNum = OperatorThreeNum(testNumList[0], testNumList[2], testNumList[4],
                    challengeLevelConfigData.Operation[testNumList[1]],
                    challengeLevelConfigData.Operation[testNumList[3]]);
            }

            for (int i = 0; i < testNumList.Length; i++)
            {
                if (i % 2 == 0 || i == 0)
                {
                    numLevelList.Add(testNumList[i]);
                }
                else
                {
                    numLevelList.Add(challengeLevelConfigData.Operation[testNumList[i]]);
                }
            }

            numLevelList.Add(equalSignNum);
            numLevelList.Add(sumCountNum);
        }

        // formulaList ends up referring to numLevelList itself, so changes made through either
        // name affect both.
        this.formulaList = new List<int>();
        this.formulaList = numLevelList;
        if (AsType == 0)
        {
            // Chooses the blank slot; IsNum decides whether the buttons offer numbers or operator
            // codes.
            PassCondition(numLevelList, out IsNum, out GameManager.Instance.Index,
                out GameManager.Instance.LevelNum);
            if (IsNum)
            {
                RandomNum();
            }
            else
            {
                RandomSymbol();
            }

            // Odd positions (the operators and the equals marker) are passed with true, even
            // positions with false.
            for (int i = 0; i < numLevelList.Count; i++)
            {
                if (i % 2 != 0)
                {
                    GameManager.Instance.countItemList[i].SetMessage(numLevelList[i], true);
                }
                else
                {
                    GameManager.Instance.countItemList[i].SetMessage(numLevelList[i], false);
                }
            }
        }
        else
        {
            PassCondition(numLevelList, out IsNum, out GameManager.Instance.Index,
                out GameManager.Instance.LevelNum);
            // In judge mode, rolls from 51 to 99 (49 of 100) replace the shown result with the
            // real one plus a nonzero offset, redrawn until it is non-negative; otherwise the
            // result is shown unchanged. Example: result 7 with offset -2 shows 5 and sets Isjudge
            // to 0.
            var roll = UnityEngine.Random.Range(0, 100);
            var TheResult = numLevelList[numLevelList.Count - 1];
            // The two judge buttons receive the values 0 and 1.
            AnswerItemItemNum.Add(0);
            AnswerItemItemNum.Add(1);
            if (roll > 50)
            {
                //随机生成 倍数加减几的答案
                numLevelList[numLevelList.Count - 1] =
                    TheResult + RandomAddNum[UnityEngine.Random.Range(0, RandomAddNum.Length)];
                while (numLevelList[numLevelList.Count - 1] < 0)
                {
                    numLevelList[numLevelList.Count - 1] = TheResult +
                                                           RandomAddNum[
                                                               UnityEngine.Random.Range(0,
                                                                   RandomAddNum.Length)];
                }
            }

            Isjudge = TheResult == numLevelList[numLevelList.Count - 1] ? 1 : 0;
            for (int i = 0; i < numLevelList.Count; i++)
            {
                if (i % 2 != 0)
                {
                    GameManager.Instance.countItemList[i].SetMessageAsType(numLevelList[i], true);
                }
                else
                {
                    GameManager.Instance.countItemList[i]
                        .SetMessageAsType(numLevelList[i], false);
                }
            }
        }
    }


    /// <summary>
    /// Applies one operator code. An unknown code returns 0, which passes the non-negative check in
    /// Calculate.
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
        }

        return 0;
    }

    /// <summary>
    /// Applies two operators with multiplication first, as C# precedence does: 4 + 2 * 3 gives 10,
    /// not 18. Unknown codes fall through to 0.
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
    /// Picks the blank position uniformly among all slots except Count - 2, which holds the equals
    /// marker. For five entries this is 0, 1, 2 or 4. Even indices are numbers and odd indices are
    /// operators. levelNum receives the value at that slot, which is the correct answer.
    /// </summary>
    private void PassCondition(List<int> numLevelList, out bool IsNum, out int index,
        out int levelNum)
    {
        var Index = UnityEngine.Random.Range(0, numLevelList.Count);

        while (Index == numLevelList.Count - 2)
        {
            Index = UnityEngine.Random.Range(0, numLevelList.Count);
        }

        index = Index;
        IsNum = Index % 2 == 0;

        if (Index % 2 == 0)
        {
            levelNum = numLevelList[Index];
        }
        else
        {
            levelNum = numLevelList[Index];
        }
    }

    /// <summary>
    /// Builds four number choices: the correct value plus three distinct RandomAddNum offsets,
    /// redrawn until none is negative, then placed in random order. Because the offsets are
    /// distinct and nonzero, the four values differ. Example: LevelNum 1 rejects -3 and -2, so the
    /// choices might be 1, 0, 3 and 5.
    /// </summary>
    private void RandomNum()
    {
        List<int> RandomList = new List<int>();

        RandomList.Add(GameManager.Instance.LevelNum);

        int RandomIndex = UnityEngine.Random.Range(0, RandomAddNum.Length);
        int RandomIndex1 = UnityEngine.Random.Range(0, RandomAddNum.Length);
        while (RandomIndex == RandomIndex1)
        {
            RandomIndex1 = UnityEngine.Random.Range(0, RandomAddNum.Length);
        }

        int RandomIndex2 = UnityEngine.Random.Range(0, RandomAddNum.Length);
        while (RandomIndex == RandomIndex2 || RandomIndex2 == RandomIndex1)
        {
            RandomIndex2 = UnityEngine.Random.Range(0, RandomAddNum.Length);
        }

        // Redraws all three offsets together while any of them would give a negative choice.
        while (RandomAddNum[RandomIndex] + GameManager.Instance.LevelNum < 0 ||
               RandomAddNum[RandomIndex1] + GameManager.Instance.LevelNum < 0 ||
               RandomAddNum[RandomIndex2] + GameManager.Instance.LevelNum < 0)
        {
            RandomIndex = UnityEngine.Random.Range(0, RandomAddNum.Length);
            RandomIndex1 = UnityEngine.Random.Range(0, RandomAddNum.Length);
            while (RandomIndex == RandomIndex1)
            {
                RandomIndex1 = UnityEngine.Random.Range(0, RandomAddNum.Length);
            }

            RandomIndex2 = UnityEngine.Random.Range(0, RandomAddNum.Length);
            while (RandomIndex == RandomIndex2 || RandomIndex2 == RandomIndex1)
            {
                RandomIndex2 = UnityEngine.Random.Range(0, RandomAddNum.Length);
            }
        }

        RandomList.Add(RandomAddNum[RandomIndex] + GameManager.Instance.LevelNum);
        RandomList.Add(RandomAddNum[RandomIndex1] + GameManager.Instance.LevelNum);
        RandomList.Add(RandomAddNum[RandomIndex2] + GameManager.Instance.LevelNum);

        // Four distinct indices into the four-element list form a random permutation of it.
        int RandomIndex3 = UnityEngine.Random.Range(0, RandomList.Count);
        int RandomIndex4 = UnityEngine.Random.Range(0, RandomList.Count);
        while (RandomIndex3 == RandomIndex4)
        {
            RandomIndex4 = UnityEngine.Random.Range(0, RandomList.Count);
        }

        int RandomIndex5 = UnityEngine.Random.Range(0, RandomList.Count);
        while (RandomIndex3 == RandomIndex5 || RandomIndex5 == RandomIndex4)
        {
            RandomIndex5 = UnityEngine.Random.Range(0, RandomList.Count);
        }

        int RandomIndex6 = UnityEngine.Random.Range(0, RandomList.Count);
        while (RandomIndex3 == RandomIndex6 || RandomIndex6 == RandomIndex4 ||
               RandomIndex6 == RandomIndex5)
        {
            RandomIndex6 = UnityEngine.Random.Range(0, RandomList.Count);
        }

        AnswerItemItemNum.Add(RandomList[RandomIndex3]);
        AnswerItemItemNum.Add(RandomList[RandomIndex4]);
        AnswerItemItemNum.Add(RandomList[RandomIndex5]);
        AnswerItemItemNum.Add(RandomList[RandomIndex6]);
    }

    /// <summary>
    /// Picks four distinct values from 1 to 4 (Random.Range's upper bound is exclusive), so the
    /// result is always 1, 2, 3 and 4 in shuffled order.
    /// </summary>
    private void RandomSymbol()
    {
        var RandomIndex = UnityEngine.Random.Range(1, 5);
        var RandomIndex1 = UnityEngine.Random.Range(1, 5);
        while (RandomIndex == RandomIndex1)
        {
            RandomIndex1 = UnityEngine.Random.Range(1, 5);
        }

        var RandomIndex2 = UnityEngine.Random.Range(1, 5);
        while (RandomIndex == RandomIndex2 || RandomIndex2 == RandomIndex1)
        {
            RandomIndex2 = UnityEngine.Random.Range(1, 5);
        }

        var RandomIndex3 = UnityEngine.Random.Range(1, 5);
        while (RandomIndex == RandomIndex3 || RandomIndex2 == RandomIndex3 ||
               RandomIndex3 == RandomIndex1)
        {
            RandomIndex3 = UnityEngine.Random.Range(1, 5);
        }

        AnswerItemItemNum.Add(RandomIndex);
        AnswerItemItemNum.Add(RandomIndex1);
        AnswerItemItemNum.Add(RandomIndex2);
        AnswerItemItemNum.Add(RandomIndex3);
    }


    /// <summary>
    /// In judge mode, compares the pick with Isjudge. Otherwise it writes the pick into the blank
    /// slot of formulaList and re-evaluates the equation, reading the result from position 4 or 6
    /// with the same precedence as Calculate. Example: [3, ADD, blank, =, 8] with pick 5 gives 3 +
    /// 5 == 8, which is true. The list keeps the pick afterwards.
    /// </summary>
    public bool IsWin(int num)
    {
        if (AsType == 1)
        {
            if (Isjudge == num)
            {
                return true;
            }

            return false;
        }

        formulaList[GameManager.Instance.Index] = num;
        if (OpNumMax == 2)
        {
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
        }

        // Reached for three operands; codes other than ADD, SUB and MUL fall through to false.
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

        return false;
    }

    /// <summary>
    /// Shrinks every answer button to zero scale over 0.2 seconds; true targets the mNumber panel,
    /// false the mNumber1 panel.
    /// </summary>
    public void GameWin(bool IsAnswer = true)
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
    /// Calls GameManager.UpdateDate when the screen is torn down.
    /// </summary>
    public override void Destroy()
    {
        GameManager.Instance.UpdateDate();
    }

    /// <summary>
    /// Takes RemoveTime off the remaining time; RemoveTime is set only in Enter.
    /// </summary>
    public void RemoveLevelTime()
    {
        levelTime -= RemoveTime;
    }

    /// <summary>
    /// Pauses by clearing IsStart and opens Ui_GameTip, whose continue button sets IsStart back to
    /// true.
    /// </summary>
    public void CloseBtnOnClick()
    {
        GameManager.Instance.BttonOnclick();
        IsStart = false;
        UnitySingleton<UIManager>.Instance.OpenUI<Ui_GameTip>();
    }
}

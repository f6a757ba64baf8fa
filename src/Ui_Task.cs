/*
 * Task panel. It shows the player's current tasks with their progress and a refresh counter, and
 * hosts several small sub-popups. Each Enter collects the TaskItem children, then matches the task
 * IDs saved in taskBase against the task config. Each item receives its config row and the
 * progress stored for its task type. Refreshing asks taskBase to roll new tasks, redraws and
 * saves.
 */
using System.Collections.Generic;
using DG.Tweening;
using Tool.Database;
using UnityEngine;
using UnityEngine.UI;

public class Ui_Task : UIBase
{
    private List<TaskItem> taskItemList=new List<TaskItem>();
    private List<TaskData> taskDatelList=new List<TaskData>();
    public GameObject TaskPanrt;

    public Text TipNumText;
    
    public GameObject tipGame;
    public GameObject NoSenven, YesSenven;
    public GameObject GetTheSuccess;

    public Text NumText;
    public Text TipGoidNumText;

    /// <summary>
    /// A one-shot callback fired by ShowTipGame and then cleared, so it runs at most once per
    /// assignment.
    /// </summary>
    public System.Action siginAction;

    public override void Init()
    {
        Layer = LayerMenue.TASK;
    }
    public override void Enter()
    {
        UnitySingleton<UIManager>.Instance.DoPopUpAnimationWithValue(UIPanrt);
        OnReset();
    }
    private void OnReset()
    {
        taskItemList.Clear();
        for (int i = 0; i < TaskPanrt.transform.childCount; i++)
        {
            taskItemList.Add(TaskPanrt.transform.GetChild(i).GetComponent<TaskItem>());
        }
        UpDateTask();
    }
    private void UpDateTask()
    {
        var dataList = Singleton<ConfigDataManager>.Instance.GetDatabase<TaskDatabase>().FindAll();
        taskDatelList.Clear();
        // Rows are kept in the order of the saved IDs. An ID with no config match adds nothing,
        // which shifts later rows down.
        for(int i = 0; i < Singleton<GameDataManager>.Instance.taskBase.TaskIdlist.Count; i++)
        {
            int newtaskid = Singleton<GameDataManager>.Instance.taskBase.TaskIdlist[i];
            for (int j=0;j< dataList.Count; j++)
            {
                if(newtaskid== dataList[j].TaskID)
                {
                    taskDatelList.Add(dataList[j]);
                }
            }
        }

        for(int i=0;i< taskItemList.Count; i++)
        {
            // TaskTypeList and taskDatelList are indexed by item position. Each must be at least
            // as long as the number of child items.
            int taskNotype = Singleton<GameDataManager>.Instance.taskBase.TaskTypeList[i];
            taskItemList[i].SetMessage(taskDatelList[i], Singleton<GameDataManager>.Instance.taskBase.TaskPlan[taskNotype]);
        }
        // The counter is shown against a fixed total of 3, for example "2/3".
        TipNumText.text = Singleton<GameDataManager>.Instance.taskBase.TaskNum + "/" + 3;
    }
    public void ShowTipGame(string gameName)
    {
        // The popup is found by child name under this panel, activated and then animated in.
        var obj= this.transform.Find(gameName).gameObject;
             obj.SetActive(true);
        UnitySingleton<UIManager>.Instance.DoPopUpAnimationWithValue(obj);
        if(siginAction!=null)
        {
            siginAction();
            siginAction = null;
        }
    }
    /// <summary>
    /// 是否是周日
    /// </summary>
    public void IsSevenGameShow(bool IsSeven=false)
    {
        if(IsSeven)
        {
            YesSenven.SetActive(true);
            NoSenven.SetActive(false);
        }
        else
        {
            YesSenven.SetActive(false);
            NoSenven.SetActive(true);

        }
    }
    /// <summary>
    /// 数据UI变化
    /// </summary>
    /// <param name="num"></param>
    /// <param name="text"></param>
    public void NumTextUp(int num, Text text)
    {
        int mGoidTip = 0;
        // The number counts up from 0 to num over 1 second, and the text is rewritten on each
        // tween update. For example, num 300 shows rising values that end at 300.
        DOTween.To(() => mGoidTip, x => mGoidTip = x, num, 1).OnUpdate(() =>
        {
            text.text = mGoidTip + "";
        });
    }
    /// <summary>
    /// 刷新按钮点击
    /// </summary>
    public void RefreshBtnOnclick()
    {
        Singleton<GameManager>.Instance.BttonOnclick();
        // Refreshing does nothing once TaskNum reaches 0. The button sound still plays.
        if (Singleton<GameDataManager>.Instance.taskBase.TaskNum <= 0) return;
        Singleton<GameDataManager>.Instance.taskBase.UpDateTask();
        UpDateTask();
        // Only the task data is saved here, not the full game data.
        Singleton<GameDataManager>.Instance.SaveTaskBase();
    }

    /// <summary>
    /// 关闭按钮点击
    /// </summary>
    public void CloseBtnOnclick()
    {

        Singleton<GameManager>.Instance.BttonOnclick();
        UnitySingleton<UIManager>.Instance.CleanGameUi(UIPanrt, () =>
        {
            UnitySingleton<UIManager>.Instance.CloseUI(Layer);
        });
    }
    public void StartBtnOnClick()
    {
        Singleton<GameManager>.Instance.BttonOnclick();
        // The child named "panrt" animates out, and the whole tip object is hidden only after that
        // finishes.
        UnitySingleton<UIManager>.Instance.CleanGameUi(tipGame.transform.Find("panrt").gameObject, () =>
        {
            tipGame.SetActive(false);
        });
    }
    /// <summary>
    /// 完成任务提示
    /// </summary>
    public void GetSuccessBtnOnClick()
    {

        Singleton<GameManager>.Instance.BttonOnclick();
        UnitySingleton<UIManager>.Instance.CleanGameUi(GetTheSuccess.transform.Find("panrt").gameObject, () =>
        {
            GetTheSuccess.SetActive(false);
        });
    }
}

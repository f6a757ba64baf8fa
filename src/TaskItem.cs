using Tool.Database;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One row of the daily task list; shows progress toward the task target and lets the reward be
/// claimed once.
/// </summary>
public class TaskItem : MonoBehaviour {
    public Text TaskTipItemText;
    public Slider mSlider;
    public Text planText;
    public Text TipText;
    public Text GoidText;
    public Button CleamBtn;
    public GameObject AfterReceiving;

    private TaskData taskDate;

    /// <summary>
    /// progress is the player's current progress; it is clamped to the target so the label never
    /// reads past it, e.g. 7 of 5 shows "5/5".
    /// </summary>
    public void SetMessage(TaskData _taskData,int progress) {
        taskDate = _taskData;
        TaskTipItemText.text = string.Format(MyOwn.Localization.Get(taskDate.Des),taskDate.Target);
        GoidText.text = taskDate.RewardNum+"";
        if (progress >= taskDate.Target) {
            progress = taskDate.Target;
        }
        planText.text = progress + "/"+taskDate.Target;
        
        // The claim button is enabled only when clamped progress equals the target exactly, so a
        // target of zero or less would fall into the unfinished branch.
        if (progress == taskDate.Target) {
           
            TipText.text = "可领取";
            TipText.color = Utils.ParseHtmlColor("#1c7953");
            CleamBtn.GetComponent<Image>().sprite = UnitySingleton<ResourceManager>.Instance.GetSpriteResource("icon_mrrw_15",ResouceType.Icon);
            CleamBtn.enabled = true;
            
        } else {
           
            TipText.text = "未完成";
            TipText.color = Utils.ParseHtmlColor("#535655");
            CleamBtn.GetComponent<Image>().sprite = UnitySingleton<ResourceManager>.Instance.GetSpriteResource("icon_mrrw_16",ResouceType.Icon);
            CleamBtn.enabled = false;
        }
        mSlider.value =(float) progress / taskDate.Target;
        // A claimed flag keyed by task type overrides the button state, so a claimed task shows as
        // received even when progress is complete.
        if (Singleton<GameDataManager>.Instance.taskBase.getPlan[taskDate.Type]) {
            AfterReceiving.SetActive(true);
            CleamBtn.gameObject.SetActive(false);
        } else {
            AfterReceiving.SetActive(false);
            CleamBtn.gameObject.SetActive(true);
        }
    }
    /// <summary>
    /// Coins are granted and saved before the claimed flag is set and saved, so a failure between
    /// the two saves could grant coins without marking the task.
    /// </summary>
    public void CleamBtnOnClick() {
        Singleton<GameManager>.Instance.GoidAdd(taskDate.RewardNum);
        Singleton<GameManager>.Instance.UpdateDate();
        Singleton<GameDataManager>.Instance.SaveGameData();
        Singleton<GameDataManager>.Instance.taskBase.getPlan[taskDate.Type] = true;
        Singleton<GameDataManager>.Instance.SaveTaskBase();
        AfterReceiving.SetActive(true);
        CleamBtn.gameObject.SetActive(false);
        // Claiming a task itself counts as progress for the task-type task.
        Singleton<GameManager>.Instance.TaskPlanAdd(TaskType.Task, 1);
    }
}

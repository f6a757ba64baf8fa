using System.Collections.Generic;
using Tool.Database;
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Achievement list; rows are the existing children of Panrt, matched by index to the saved key
/// list.
/// </summary>
public class Ui_Achievement : UIBase
{
    public Transform Panrt;
    public override void Init() {
        Layer = LayerMenue.TASK;
    }
    public override void Enter() {
        int index = 1;
        // SetUIOrder hands back the next sorting order through index, so this canvas draws above
        // earlier screens.
        UnitySingleton<UIManager>.Instance.SetUIOrder(ref index);
        this.GetComponent<Canvas>().worldCamera = Camera.main;
        this.GetComponent<Canvas>().sortingOrder = index;
        UnitySingleton<UIManager>.Instance.DoPopUpAnimationWithValue(UIPanrt);
        AchievementEnter();
    }
    private List<AchievementItem> achievementList=new List<AchievementItem>();
    public void AchievementEnter() {
        achievementList.Clear();
        for (int i= 0; i < Panrt.childCount; i++) {
            achievementList.Add(Panrt.transform.GetChild(i).GetComponent<AchievementItem>());
        }
        // Assumes keyList has at least as many entries as there are child rows; otherwise indexing
        // throws.
        for (int i = 0; i < achievementList.Count; i++) {
            string key = Singleton<GameDataManager>.Instance.achievenebtBase.keyList[i];
            achievementList[i].SetMessage(GetAchievementData(key));
        }
    }
    /// <summary>
    /// Finds the config entry whose type is the key and whose group equals the saved stage for that
    /// key; returns null if none matches.
    /// </summary>
    AchievementData GetAchievementData(string key) {
        List<AchievementData> taskData = Singleton<ConfigDataManager>.Instance.GetDatabase<AchievementDatabase>().FindAll();
        for (int i = 0; i < taskData.Count; i++) {
            AchievementData achievementData = taskData[i];
            // The dictionary indexer throws if the key was never saved.
            if (Singleton<GameDataManager>.Instance.achievenebtBase.AchievementCountDic[key] == achievementData.GroupId && key == achievementData.Type) {
                return achievementData;
            }
        }
        return null;
    }
    public void CloseBtn()
    {
        Singleton<GameManager>.Instance.BttonOnclick();
        UnitySingleton<UIManager>.Instance.CleanGameUi(UIPanrt, () =>
        {
            UnitySingleton<UIManager>.Instance.CloseUI(Layer);
        });
    }

}

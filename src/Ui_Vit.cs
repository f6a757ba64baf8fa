/*
 * Stamina popup that grants stamina after a rewarded video.
 */
using UnityEngine;
using UnityEngine.UI;

public class Ui_Vit : UIBase
{
    public override void Init()
    {
        Layer = LayerMenue.TIP;
    }
    public override void Enter()
    {
        UnitySingleton<UIManager>.Instance.DoPopUpAnimationWithValue(UIPanrt);
    }
    private void videoSuccer()
    {
        // Each video adds 3 stamina, capped at 12. For example, 9 becomes 12 rather than 12, and
        // counts 1 toward the Strength task.
        Singleton<GameDataManager>.Instance.playerDate.Vit += 3;
        if (Singleton<GameDataManager>.Instance.playerDate.Vit >= 12)
        {
            Singleton<GameDataManager>.Instance.playerDate.Vit = 12;
        }
        Singleton<GameManager>.Instance.TaskPlanAdd(TaskType.Strength, 1);
        // The top bar is refreshed only if it is currently loaded.
        Ui_Bar bar= (Ui_Bar)UnitySingleton<UIManager>.Instance.GetResUI("Ui_Bar");
        if(bar!=null)
        {
            bar.UpdateDate();
        }
    }
    public void VideoBtnOnClick()
    {
        Singleton<GameManager>.Instance.BttonOnclick();
        // From 10 stamina upward a tip is shown and no video plays, so at most 9 + 3 = 12 can be
        // reached.
        if (Singleton<GameDataManager>.Instance.playerDate.Vit >= 10)
        {
            Singleton<GameManager>.Instance.Tip(transform, "体力已达上限");
            return;
        }

        // Only the success callback does anything. The other two callbacks are empty.
        UnitySingleton<SDKManager>.Instance.showVideo(videoSuccer, () => { }, () => { });
    }
    public void CloseBtnOnClick()
    {
        Singleton<GameManager>.Instance.BttonOnclick();
        UnitySingleton<UIManager>.Instance.CleanGameUi(UIPanrt, () =>
        {
            UnitySingleton<UIManager>.Instance.CloseUI(Layer);
        });
    }
}

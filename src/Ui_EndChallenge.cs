using Tool.Database;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Lose dialog for challenge mode; it offers revive with a card or a video, or quitting.
/// </summary>
public class Ui_EndChallenge : UIBase
{
    public GameObject ResurgenceGame;
    public GameObject QuitGame;

    public Text TopicNumText;

    
    public Text ResurgenceCardText;
    public Text StartText;
    public Text GotItText;
    public override void Init()
    {
        Layer = LayerMenue.END;
    }

    public override void Enter()
    {
        Debug.Log(Singleton<GameDataManager>.Instance.playerDate.ChallengeLevel);
        TopicNumText.text = $"您已答对{Singleton<GameDataManager>.Instance.playerDate.ChallengeLevel - 1}道题";
        ResurgenceCardText.text = Singleton<GameDataManager>.Instance.playerDate.ResurrectionCard+"";
        // Today's restart point is the current question.
        StartText.text = $"今日还可以从第{Singleton<GameDataManager>.Instance.playerDate.ChallengeLevel}题开始";
        GotItText.text = $"剩余入场此数：{Singleton<GameDataManager>.Instance.playerDate.ChallengeCard}";
    }
    public void ResurgrnceCloseOnClick() {
        ResurgenceGame.SetActive(false);
        QuitGame.SetActive(true);
    }
    /// <summary>
    /// Without a revive card it does nothing; otherwise it spends one card and resumes the
    /// challenge.
    /// </summary>
    public void ResurgrnceOnClick()
    {
        if (Singleton<GameDataManager>.Instance.playerDate.ResurrectionCard < 1) {
            return;
        }
        Singleton<GameDataManager>.Instance.playerDate.ResurrectionCard -= 1;
        ResurgenceCardText.text = Singleton<GameDataManager>.Instance.playerDate.ResurrectionCard + "";
        UnitySingleton<UIManager>.Instance.CleanGameUi(UIPanrt, () => {

            UnitySingleton<UIManager>.Instance.CloseUI(Layer);
            ((UI_GameChallenge)UnitySingleton<UIManager>.Instance.GetResUI("UI_GameChallenge")).Return();
        });
    }
    /// <summary>
    /// Resumes the same way as a revive but spends no card.
    /// </summary>
    public void VideoRestartBtnOnClick()
    {
        UnitySingleton<UIManager>.Instance.CleanGameUi(UIPanrt, () => {

            UnitySingleton<UIManager>.Instance.CloseUI(Layer);
            ((UI_GameChallenge)UnitySingleton<UIManager>.Instance.GetResUI("UI_GameChallenge")).Return();
        });
    }
    public void QuitCloseBtnOnClick()
    {
        Singleton<GameManager>.Instance.BttonOnclick();
        UnitySingleton<UIManager>.Instance.CleanGameUi(UIPanrt, () =>
        {
            UnitySingleton<UIManager>.Instance.CloseUI(Layer);
            UnitySingleton<UIManager>.Instance.HideUI<UI_GameChallenge>();
            UnitySingleton<UIManager>.Instance.ShowUI<Ui_Level>();
        });
    }
    /// <summary>
    /// Same result as the close button on the quit panel.
    /// </summary>
    public void QuitBtnOnClick()
    {
        Singleton<GameManager>.Instance.BttonOnclick();
        UnitySingleton<UIManager>.Instance.CleanGameUi(UIPanrt, () =>
        {
            UnitySingleton<UIManager>.Instance.CloseUI(Layer);
            UnitySingleton<UIManager>.Instance.HideUI<UI_GameChallenge>();
            UnitySingleton<UIManager>.Instance.ShowUI<Ui_Level>();
        });

    }
    /// <summary>
    /// Goes back from the quit panel to the revive panel.
    /// </summary>
    public void QuitReturnOnclick()
    {
        ResurgenceGame.SetActive(true);
        QuitGame.SetActive(false);
    }

}

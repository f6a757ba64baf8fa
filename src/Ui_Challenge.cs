using Tool.Database;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Challenge entry screen; each start costs one challenge card.
/// </summary>
public class Ui_Challenge : UIBase
{
    public Text BgNumText;
    public Text numText;

    public Text RankingText;
    public Text GoidText;
    public Text tipText;

    public GameObject TipGame;
    public override void Init()
    {
        Layer = LayerMenue.CHALLENGETIP;
    }

    public override void Enter()
    {
        GoidText.text = "1000";
        UIPanrt.transform.localScale = Vector3.one;
        BgNumText.text = Singleton<GameDataManager>.Instance.playerDate.ResurrectionCard+"";
        tipText.text = $"x1，现有{Singleton<GameDataManager>.Instance.playerDate.ChallengeCard}个";

        UnitySingleton<UIManager>.Instance.HideUI<Ui_Level>();
    }

    /// <summary>
    /// Each press adds one revive card with no limit and no save here.
    /// </summary>
    public void GetCardBtnOnClick()
    {
        TipGame.SetActive(true);
        UnitySingleton<UIManager>.Instance.DoPopUpAnimationWithValue(TipGame.transform.Find("panrt").gameObject);
        Singleton<GameDataManager>.Instance.playerDate.ResurrectionCard += 1;
        BgNumText.text = Singleton<GameDataManager>.Instance.playerDate.ResurrectionCard + "";
    }
    public void YesterdayTheListBtnOnClick() {
        UnitySingleton<UIManager>.Instance.OpenUI<Ui_Rank>();
    }
    public void PrizeBtnOnClick()
    {
        
    }
    /// <summary>
    /// With no challenge card it shows a tip and leaves everything unchanged.
    /// </summary>
    public void StartBtnOnClick()
    {
        if (Singleton<GameDataManager>.Instance.playerDate.ChallengeCard < 1) {
            
            Singleton<GameManager>.Instance.Tip(transform,"挑战卷不足");
            return;
        }

        // The card is taken before the exit animation, so it is spent even if the screen changes
        // are interrupted.
        Singleton<GameDataManager>.Instance.playerDate.ChallengeCard -= 1;
        Singleton<GameManager>.Instance.BttonOnclick();
        UnitySingleton<UIManager>.Instance.CleanGameUi(UIPanrt, () => {
            UnitySingleton<UIManager>.Instance.HideUI<Ui_Challenge>();
            UnitySingleton<UIManager>.Instance.HideUI<Ui_Level>();
            UnitySingleton<UIManager>.Instance.ShowUI<UI_GameChallenge>();
        });
    }
    public void CloseBtn()
    {
        Singleton<GameManager>.Instance.BttonOnclick();
        UnitySingleton<UIManager>.Instance.CleanGameUi(UIPanrt, () =>
        {
            UnitySingleton<UIManager>.Instance.HideUI<Ui_Challenge>();
            UnitySingleton<UIManager>.Instance.ShowUI<Ui_Level>();
        });
    }
    /// <summary>
    /// The panel scale is reset to zero after closing so the next pop-up animation starts from
    /// zero.
    /// </summary>
    public void SureBtn()
    {
        UnitySingleton<UIManager>.Instance.CleanGameUi(TipGame.transform.Find("panrt").gameObject, () =>
        {
            TipGame.SetActive(false);
            TipGame.transform.Find("panrt").localScale =Vector3.zero;
        });
    }
}

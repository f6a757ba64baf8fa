/*
 * Pause popup for a running game. On entry it passes UIPanrt to the UIManager pop-up call. Its
 * buttons either leave for the level list or resume the game that opened it, chosen by
 * GameManager's gameType.
 */
using UnityEngine;
using UnityEngine.Events;

public class Ui_GameTip : UIBase
{
    public override void Init()
    {
        Layer = LayerMenue.TIP;
    }

    public override void Enter()
    {
        UnitySingleton<UIManager>.Instance.DoPopUpAnimationWithValue(UIPanrt);
    }


    /// <summary>
    /// When CleanGameUi calls back, closes this layer, hides the game screen matching gameType and
    /// shows the level list.
    /// </summary>
    public void ReturnOnclick()
    {
        GameManager.Instance.BttonOnclick();
        UnitySingleton<UIManager>.Instance.CleanGameUi(UIPanrt, () =>
        {
            UnitySingleton<UIManager>.Instance.CloseUI(Layer);
            switch (GameManager.Instance.gameType)
            {
                case GameType.Game:
                    UnitySingleton<UIManager>.Instance.HideUI<Ui_Game>();
                    break;
                case GameType.GameChallenge:
                    UnitySingleton<UIManager>.Instance.HideUI<UI_GameChallenge>();
                    break;
            }

            UnitySingleton<UIManager>.Instance.ShowUI<Ui_Level>();
        });
    }

    /// <summary>
    /// When CleanGameUi calls back, closes this layer and sets IsStart on the screen GetResUI
    /// returns, if any, so its countdown resumes.
    /// </summary>
    public void GoOnBtnOnclick()
    {
        GameManager.Instance.BttonOnclick();
        UnitySingleton<UIManager>.Instance.CleanGameUi(UIPanrt, () =>
        {
            UnitySingleton<UIManager>.Instance.CloseUI(Layer);
            switch (GameManager.Instance.gameType)
            {
                case GameType.Game:
                    var UIGame = (Ui_Game) UnitySingleton<UIManager>.Instance.GetResUI("Ui_Game");
                    if (UIGame != null)
                    {
                        UIGame.IsStart = true;
                    }

                    break;
                case GameType.GameChallenge:
                    var UIGameChallenge =
                        (UI_GameChallenge) UnitySingleton<UIManager>.Instance.GetResUI(
                            "UI_GameChallenge");
                    if (UIGameChallenge != null)
                    {
                        UIGameChallenge.IsStart = true;
                    }

                    break;
            }
        });
    }
}

using Tool.Database;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Lose dialog for both game modes; it plays the fail sound when it opens.
/// </summary>
public class Ui_End : UIBase
{
    public Text mGoidText;
    public override void Init()
    {
        Layer = LayerMenue.END;
    }

    public override void Enter()
    {
        UnitySingleton<UIManager>.Instance.DoPopUpAnimationWithValue(UIPanrt);
        UnitySingleton<GameSoundManager>.Instance.PlaySound("Fail");
    }
    /// <summary>
    /// Restart and return both act on Ui_Game only, and do nothing when it is not loaded.
    /// </summary>
    public void RestartBtnOnClick()
    {
       
        Singleton<GameManager>.Instance.BttonOnclick();
        UnitySingleton<UIManager>.Instance.CleanGameUi(UIPanrt, () =>
        {
            var ui = (Ui_Game)UnitySingleton<UIManager>.Instance.GetResUI("Ui_Game");
            if (ui != null)
            {
                ui.Restart();
            }
            UnitySingleton<UIManager>.Instance.CloseUI(Layer);
        });
    }
    public void ReturnBtnOnClick()
    {
        
        Singleton<GameManager>.Instance.BttonOnclick();

        UnitySingleton<UIManager>.Instance.CleanGameUi(UIPanrt, () =>
        {
            var ui = (Ui_Game)UnitySingleton<UIManager>.Instance.GetResUI("Ui_Game");
            if (ui != null) {
                ui.Return();
            }
            UnitySingleton<UIManager>.Instance.CloseUI(Layer);
        });
    }

    /// <summary>
    /// Hides whichever game screen matches the current mode before showing level select; other
    /// modes only close this dialog.
    /// </summary>
    public void CloseOnClick()
    {
        Singleton<GameManager>.Instance.BttonOnclick();

        UnitySingleton<UIManager>.Instance.CleanGameUi(UIPanrt, () => {
            UnitySingleton<UIManager>.Instance.CloseUI(Layer);
            switch (Singleton<GameManager>.Instance.gameType) {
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
    
}

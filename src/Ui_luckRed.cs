using Tool.Database;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Red-envelope reward screen; the amount is read from the envelope manager when it opens.
/// </summary>
public class Ui_luckRed : UIBase
{
    public Text NumText;
    public override void Init() {
        Layer = LayerMenue.RED;
    }
    public override void Enter()
    {
        
        NumText.text = $"{UnitySingleton<RedEnvelopeManager>.Instance.claimGoid}";
    }
    public void VideoBtnOnClick()
    {
      
        // The first envelope opens without a video; later ones open only after a video finishes.
        if (UnitySingleton<RedEnvelopeManager>.Instance.isFirstGetRedPacket)
        {
            UnitySingleton<RedEnvelopeManager>.Instance.openRedEnvelope(
                (amount, balance) =>
                {
                    // redCount is reset to 4 only when the envelope opens successfully; failure
                    // only logs and keeps this screen open.
                    Singleton<GameDataManager>.Instance.playerDate.redCount = 4;
                    CloseBtn();
                    UnitySingleton<RedEnvelopeManager>.Instance.ShowMoney(amount, balance);
                },
                () => { Debug.Log($"打开失败"); });
        }
        else
        {
            // The third callback is empty, so closing the video by that path leaves the screen as
            // it is.
            UnitySingleton<SDKManager>.Instance.showVideo(() =>
                {
                    UnitySingleton<RedEnvelopeManager>.Instance.openRedEnvelope(
                        (amount, balance) =>
                        {
                            Singleton<GameDataManager>.Instance.playerDate.redCount = 4;
                            CloseBtn();
                            UnitySingleton<RedEnvelopeManager>.Instance.ShowMoney(amount, balance);
                        },
                        () => { Debug.Log($"打开失败"); });
                },
                () => { Debug.Log($"领取失败"); }, () => { });
        }
    }
    /// <summary>
    /// Closes after the exit animation, advancing the game to its next level and then returning to
    /// the level select screen.
    /// </summary>
    public void CloseBtn()
    {
        Singleton<GameManager>.Instance.BttonOnclick();
        UnitySingleton<UIManager>.Instance.CleanGameUi(UIPanrt, () =>
        {
            var ui = (Ui_Game) UnitySingleton<UIManager>.Instance.GetResUI("Ui_Game");
            // Ui_Game may not be loaded, so Nextlevel is skipped when it is absent.
            if (ui != null)
            {
                ui.Nextlevel();
            }
            UnitySingleton<UIManager>.Instance.CloseUI(Layer);
            UnitySingleton<UIManager>.Instance.HideUI<Ui_Game>();
            Singleton<GameManager>.Instance.IsReturnLevel = true;
            UnitySingleton<UIManager>.Instance.ShowUI<Ui_Level>();
        });
    }
}

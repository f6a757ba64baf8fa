using Tool.Database;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Wallet entry screen showing coins and their converted value.
/// </summary>
public class Ui_EnterTiXian : UIBase
{
    public Text GoidText;
    public Text RedText;
    public Text CallText;
    public override void Init() {
        Layer = LayerMenue.EnterTiXian;
    }

    public override void Enter()
    {
        
        GoidText.text = Singleton<GameDataManager>.Instance.playerDate.Gold+"";
        // Converts coins at 1000 per unit, e.g. 2500 coins shows 2.5.
        RedText.text = (Singleton<GameDataManager>.Instance.playerDate.Gold / 1000f)+"";
        CallText.text = "123456789";

    }
    public void CloseBtnOnClick()
    {
        UnitySingleton<UIManager>.Instance.CloseUI(Layer);
    }
    public void redBtnOnClick()
    {

        UnitySingleton<UIManager>.Instance.OpenUI<Ui_tixian>();
    }
    public void moneyBtnOnClick()
    {

        UnitySingleton<UIManager>.Instance.OpenUI<Ui_Money>();
    }
    public void copyBtnOnClick()
    {

    }
    public void SetBtnOnClick()
    {

        UnitySingleton<UIManager>.Instance.OpenUI<Ui_Set>();
    }
}
